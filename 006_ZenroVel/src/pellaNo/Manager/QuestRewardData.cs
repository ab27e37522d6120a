namespace pellaNo.Manager
{
    /// <summary>
    /// A reward as the game hands it out: the reward id (currency or item name) and the amount.
    /// Outcomes hold the save form, PlayerSave.QuestRewardData; the two convert into each other.
    /// </summary>
    public class QuestRewardData
    {
        public string rewardId = string.Empty;
        public int rewardAmount;

        public QuestRewardData()
        {
        }

        public QuestRewardData(string id, int amount)
        {
            rewardId = id;
            rewardAmount = amount;
        }

        public static implicit operator PlayerSave.QuestRewardData(QuestRewardData data)
        {
            if (data == null)
                return null;
            PlayerSave.QuestRewardData saveData = new PlayerSave.QuestRewardData();
            saveData.rewardId = data.rewardId;
            saveData.rewardAmount = data.rewardAmount;
            return saveData;
        }

        public static implicit operator QuestRewardData(PlayerSave.QuestRewardData saveData)
        {
            if (saveData == null)
                return null;
            return new QuestRewardData(saveData.rewardId, saveData.rewardAmount);
        }
    }
}
