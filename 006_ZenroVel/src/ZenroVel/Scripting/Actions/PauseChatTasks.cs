/*
 * Script action that identifies a chat task manager by chatTaskManagerID for pausing. This class
 * only supplies the action type, a summary and a verbose parameter string; it does not override
 * Execute.
 */
using ZenroVel.Scripting.Types;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
	using ZenroVel.Scripting.Types;

	/// <summary>
	/// Pause the chat tasks of the specified chat task manager.
	/// </summary>
	[ScriptAction]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class PauseChatTasks : GameScript.ScriptAction
	{
		/// <summary>
		/// Identifier of the chat task manager; it appears in both the summary and the verbose
		/// string.
		/// </summary>
		public string chatTaskManagerID;

		public override ScriptManager.ActionType GetActionType()
		{
			return ScriptManager.ActionType.PauseChatTasks;
		}

		public override string GetSummary()
		{
			return string.Format("Chat task manager id: {0}", chatTaskManagerID);
		}
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string ToReturn = string.Empty;
            ToReturn += FormatParameter("Chat Task Manager ID", chatTaskManagerID, UseMarkup);

            return ToReturn;
        }
    }
}
