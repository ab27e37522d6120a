/*
 * Script action that removes the script timer named by timerID through ScriptManager, and always
 * returns false.
 */
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
	/// <summary>
	/// Removes the specified script timer
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Utility)]
	public class RemoveTimer : GameScript.ScriptAction
	{
		public string timerID = string.Empty;
		
		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.Timer;
		}
		
		public override string GetSummary()
		{
			return string.Format("timerID: {0}", timerID);
		}
		
		public override bool Execute(ScriptManager.ScriptInstance instance)
		{
			// The Unity object truth test means a missing or destroyed ScriptManager skips the
			// removal instead of throwing.
			if (ScriptManager.Instance)
			{
				ScriptManager.Instance.RemoveScriptTimer(timerID);
			}

			return false;
		}

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Timer ID", timerID, UseMarkup) + string.Empty;

            return ToReturn;
        }
    }
}
