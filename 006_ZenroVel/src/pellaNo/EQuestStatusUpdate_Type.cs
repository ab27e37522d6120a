/*
 * Quest progress keys 1500 to 1503 for quest and objective start and completion.
 */
namespace pellaNo
{
	public enum EQuestStatusUpdate_Type
	{
		QuestStarted = 1500,
		QuestCompleted = 1501,
		QuestObjectiveCompleted = 1502,
		NewQuestObjectiveStarted = 1503
	};
}
