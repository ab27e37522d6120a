using QuestGoalData = PlayerSave.QuestGoalData;

namespace pellaNo.Manager
{
    /// <summary>
    /// The player's state of one goal of a running quest. linkedGoal is the goal's definition,
    /// found again after a load (QuestDataManager.Initialize); evergreenGoal is set for
    /// generated (evergreen) quests, whose definition is saved with the goal.
    /// </summary>
    public class ActiveGoal
    {
        public QuestGoalData linkedGoal;
        public QuestGoalData evergreenGoal;
        public GoalStatus currentStatus;
        public int progressCount;

        public ActiveGoal()
        {
        }

        public ActiveGoal(PlayerSave.ActiveGoal saveData)
        {
            evergreenGoal = saveData.evergreenGoal;
            currentStatus = (GoalStatus)saveData.currentStatus;
            progressCount = saveData.progressCount;
        }

        public PlayerSave.ActiveGoal ToProtoForm()
        {
            PlayerSave.ActiveGoal saveData = new PlayerSave.ActiveGoal();
            saveData.evergreenGoal = evergreenGoal;
            saveData.currentStatus = (int)currentStatus;
            saveData.progressCount = progressCount;
            return saveData;
        }
    }
}
