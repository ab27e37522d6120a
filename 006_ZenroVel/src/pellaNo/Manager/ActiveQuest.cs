using System.Collections.Generic;

namespace pellaNo.Manager
{
    /// <summary>
    /// A running quest: its id (the hash of its definition's fileName), start time and goals.
    /// linkedQuest is its definition, found again after a load (QuestDataManager.Initialize);
    /// evergreenQuest is set for generated (evergreen) quests, whose definition is saved with the
    /// quest. ToProtoForm and the constructor from PlayerSave.ActiveQuest convert to and from the
    /// save form.
    /// </summary>
    public class ActiveQuest
    {
        public QuestData linkedQuest;
        public QuestData evergreenQuest;
        public int idHash;
        public uint startTime;
        public List<ActiveGoal> activeGoals = new List<ActiveGoal>();

        public ActiveQuest()
        {
        }

        public ActiveQuest(PlayerSave.ActiveQuest saveData)
        {
            if (saveData.evergreenQuest != null)
            {
                evergreenQuest = new QuestData(saveData.evergreenQuest);
            }
            idHash = saveData.idHash;
            startTime = saveData.startTime;
            for (int i = 0; i < saveData.activeGoals.Count; i++)
            {
                activeGoals.Add(new ActiveGoal(saveData.activeGoals[i]));
            }
        }

        public PlayerSave.ActiveQuest ToProtoForm()
        {
            PlayerSave.ActiveQuest saveData = new PlayerSave.ActiveQuest();
            if (evergreenQuest != null)
            {
                saveData.evergreenQuest = evergreenQuest.ToProtoForm();
            }
            saveData.idHash = idHash;
            saveData.startTime = startTime;
            for (int i = 0; i < activeGoals.Count; i++)
            {
                saveData.activeGoals.Add(activeGoals[i].ToProtoForm());
            }
            return saveData;
        }

        /// <summary>
        /// True while a "project" goal of this quest is open (Incomplete): a project the player can
        /// take on.
        /// </summary>
        public bool hasAvailableProjectGoal()
        {
            for (int i = 0; i < activeGoals.Count; i++)
            {
                if (activeGoals[i].currentStatus == GoalStatus.Incomplete &&
                    activeGoals[i].linkedGoal.goalTypeName == "project")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when a goal of this quest of the given type ("time", "project" ...) has the status.
        /// </summary>
        public bool hasGoalType(GoalStatus status, string goalTypeName)
        {
            for (int i = 0; i < activeGoals.Count; i++)
            {
                if (activeGoals[i].currentStatus == status &&
                    activeGoals[i].linkedGoal.goalTypeName == goalTypeName)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
