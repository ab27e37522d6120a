/*
 * Fires on a completed quest objective when param reads "<quest>-<objective>", so quest 12 with
 * objective 3 is "12-3".
 */
namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class QuestObjectiveCompleted : GameScript.ScriptTrigger
	{
        public int QuestId;
        public int ObjectiveId;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnQuestObjectiveCompleted; }

        public override string GetSummary() { return string.Format("Quest: {0}, Objective: {1}", QuestId, ObjectiveId); }

        public override bool CheckParameters(string param)
        {
            int id = QuestId;
            if (script != null && script.IsForProcedural)
            {
                // Only the quest ID goes through the procedural mapping. ObjectiveId is compared
                // as stored, and the first quest package must exist.
                id = ProceduralsManager.GetQuestID(script.questPackages[0].name, QuestId);
            }

            return param == id.ToString() + "-" + ObjectiveId.ToString();
        }
	}
}
