/*
 * Script action that describes an animation to play on a character: the character ID, an
 * AnimationSelector, a loop flag, and an optional trigger. This class defines only the action
 * type, the summary and the verbose string; it does not override Execute.
 */
using ZenroVel.Scripting.Types;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Play specified animation on a character.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Utility)]
	public class PlayAnimation : GameScript.ScriptAction
	{
		public string CharacterID = string.Empty;
		/// <summary>
		/// Starts with an empty animation name; the selector's name and facing both appear in the
		/// verbose string.
		/// </summary>
		public AnimationSelector Animation = new AnimationSelector(string.Empty, false);
		public string OverrideAnimName;
		public bool Loop = false;
		
		/// <summary>
		/// SendTrigger and TriggerId are listed together in the verbose string.
		/// </summary>
		public bool SendTrigger = false;
		public string TriggerId = string.Empty;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.PlayAnimation;
		}

		public override string GetSummary()
		{
			return string.Format("Character: {0}, Animation:{1}", CharacterID, Animation.animationName);
		}

        /// <summary>
        /// Builds Character ID, Animation Name, Animation For Back, Loop, Send Trigger and Trigger
        /// ID entries, in that order and joined by hyphens.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Character ID", CharacterID, UseMarkup) + "-";
            ToReturn += FormatParameter("Animation Name", Animation.animationName, UseMarkup) + "-";
            ToReturn += FormatParameter("Animation For Back", Animation.animationFacing, UseMarkup) + "-";
            ToReturn += FormatParameter("Loop", Loop, UseMarkup) + "-";
            ToReturn += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            ToReturn += FormatParameter("Trigger ID", TriggerId, UseMarkup);

            return ToReturn;
        }
    }
}
