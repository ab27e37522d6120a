/*
 * Holds camera move settings: a target position, a zoom, a duration in milliseconds, an optional
 * trigger and a flag for blocking later actions. Execute is inherited from ScriptAction. This
 * class reports its action type and formats the settings for display.
 */
using UnityEngine;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
	[ScriptAction]
    [ScriptCategories( Categories.Camera )]
	public class EditCamera : ScriptAction
	{
		public Vector2 TargetPosition;
		public float Zoom;
		public float TimeInMilliseconds;

		public bool SendTrigger;
		public string TriggerId;

		public bool BlockFollowingActions;
		
		public EditCamera()
		{
		}
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.EditCamera;
		}
		
		public override string GetSummary()
		{
			return string.Format("Target: {0}, Zoom: {1}, Time: {2}", TargetPosition, Zoom, TimeInMilliseconds);
		}

        /// <summary>
        /// Joins five fields with '-', with no separator after the last one.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
			var newLine = string.Empty;
			newLine += FormatParameter("Target Position", TargetPosition, UseMarkup) + '-';
			newLine += FormatParameter("Zoom", Zoom, UseMarkup) + '-';
			newLine += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + '-';
			newLine += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + '-';
			newLine += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return (newLine);
        }

	}
}
