/*
 * Fires on quest completion when param equals the quest ID as a decimal string, so QuestId 12
 * matches "12".
 */
namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class QuestCompleted : GameScript.ScriptTrigger
    {
        public int QuestId;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnQuestCompleted; }

        public override string GetSummary() { return string.Format("Quest: {0}", QuestId); }

        public override bool CheckParameters(string param)
        {
            int id = QuestId;
            if (script != null && script.IsForProcedural)
            {
                // Procedural scripts remap QuestId through the first quest package's name before
                // comparing, so that package must exist.
                id = ProceduralsManager.GetQuestID(script.questPackages[0].name, QuestId);
            }

            return param == id.ToString();
        }
	}
}
