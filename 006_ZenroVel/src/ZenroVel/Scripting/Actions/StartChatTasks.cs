/*
 * Script action configured with a chat task manager ID and a start group; this class defines only
 * its action type, summary and verbose parameter text, and doesn't override Execute.
 */
using pellaNo;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategories(GameScript.Categories.Quest)]
    public class StartChatTasks : GameScript.ScriptAction
    {
        public string chatTaskManagerID = null;
        /// <summary>
        /// Defaults to "A"; neither the summary nor the verbose string includes it.
        /// </summary>
        public string forceGroupToStart = "A";

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartChatTasks;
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
