/*
 * Script action configured with a chat task manager ID; this class only supplies its action type,
 * summary and verbose parameter text, without overriding Execute.
 */
using pellaNo;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategories(GameScript.Categories.Quest)]
    public class StopChatTasks : GameScript.ScriptAction
    {
        /// <summary>
        /// Null by default; shown as is in both the summary and the verbose string.
        /// </summary>
        public string chatTaskManagerID = null;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StopChatTasks;
        }

        public override string GetSummary()
        {
            return String.Format("Chat task manager id: {0}", chatTaskManagerID);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Chat Task Manager ID", chatTaskManagerID, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
