/*
 * Script action that starts a quest by ID through the quest manager, remapping the ID for
 * procedural scripts first, and returns false.
 */
using pellaNo;
using pellaNo.Objects;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Quest)]
    public class StartQuest : GameScript.ScriptAction
    {
        public int QuestID = 0;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartQuest;
        }

        public override string GetSummary()
        {
            return String.Format("Quest: {0}", QuestID.ToString());
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            int questID = QuestID;
            // For a procedural script, GetQuestID maps the configured ID using the first quest
            // package's name; a null instance skips the mapping.
            if (instance != null && instance.script.IsForProcedural)
            {
                questID = ProceduralsManager.GetQuestID(instance.script.questPackages[0].name, questID);
            }

            gtSingleton<TelrotecQuestManager>.Instance.StartQuest(questID);

            return false;
        }

        /// <summary>
        /// Shows the configured QuestID, not any remapped value.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Quest ID", QuestID, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
