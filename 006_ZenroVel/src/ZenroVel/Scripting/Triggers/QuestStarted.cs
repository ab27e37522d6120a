/*
 * Fires when a quest starts and param equals the quest ID as text, so QuestID 4 matches "4".
 */
namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Quest)]
	public class QuestStarted : GameScript.ScriptTrigger
	{
        public int QuestID;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnQuestStarted; }

        public override string GetSummary() { return string.Empty; }

        public override bool CheckParameters(string param)
        {
            int id = QuestID;
            if (script != null && script.IsForProcedural)
            {
                // Procedural scripts map QuestID through the first quest package's name, so at
                // least one package is required.
                id = ProceduralsManager.GetQuestID(script.questPackages[0].name, QuestID);
            }

            return param == id.ToString();
        }
	}
}
