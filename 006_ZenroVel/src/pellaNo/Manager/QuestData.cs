using System.Collections.Generic;

using QuestGoalData = PlayerSave.QuestGoalData;
using QuestOutcome = PlayerSave.QuestOutcome;

namespace pellaNo.Manager
{
    /// <summary>
    /// A quest definition as the quest manager holds it: the fields of the save form
    /// (PlayerSave.QuestData) plus questId, the quest's own id that GetQuestByManualId looks up
    /// (quests are otherwise found by the hash of questName or fileName). Evergreen quests are
    /// saved in the save form, without questId.
    /// </summary>
    public class QuestData
    {
        public string questName = string.Empty;
        public string localizedName = string.Empty;
        public string fileName = string.Empty;
        public QuestOutcome successOutcome;
        public int failTime;
        public bool absoluteTime;
        public bool hideTimer;
        public QuestOutcome failOutcome;
        public List<QuestGoalData> questGoals = new List<QuestGoalData>();
        public int priority;
        public int questId;

        public QuestData()
        {
        }

        public QuestData(PlayerSave.QuestData saveData)
        {
            questName = saveData.questName;
            localizedName = saveData.localizedName;
            fileName = saveData.fileName;
            successOutcome = saveData.successOutcome;
            failTime = saveData.failTime;
            absoluteTime = saveData.absoluteTime;
            hideTimer = saveData.hideTimer;
            failOutcome = saveData.failOutcome;
            questGoals.AddRange(saveData.questGoals);
            priority = saveData.priority;
        }

        public PlayerSave.QuestData ToProtoForm()
        {
            PlayerSave.QuestData saveData = new PlayerSave.QuestData();
            saveData.questName = questName;
            saveData.localizedName = localizedName;
            saveData.fileName = fileName;
            saveData.successOutcome = successOutcome;
            saveData.failTime = failTime;
            saveData.absoluteTime = absoluteTime;
            saveData.hideTimer = hideTimer;
            saveData.failOutcome = failOutcome;
            saveData.questGoals.AddRange(questGoals);
            saveData.priority = priority;
            return saveData;
        }
    }
}
