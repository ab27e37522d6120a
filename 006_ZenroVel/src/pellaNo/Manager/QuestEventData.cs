using System.Collections.Generic;

namespace pellaNo.Manager
{
    /// <summary>
    /// A quest event as the game raises it: the event name and its parameters (for example
    /// "TODO" with the quest to start). Outcomes hold the save form, PlayerSave.QuestEventData;
    /// the two convert into each other, copying the name and the parameters.
    /// </summary>
    public class QuestEventData
    {
        public string eventType = string.Empty;
        public List<string> eventParams = new List<string>();

        public QuestEventData()
        {
        }

        public QuestEventData(string type, List<string> parameters)
        {
            eventType = type;
            eventParams = parameters;
        }

        public QuestEventData(string type, params string[] parameters)
        {
            eventType = type;
            eventParams = new List<string>(parameters);
        }

        public static implicit operator PlayerSave.QuestEventData(QuestEventData data)
        {
            if (data == null)
                return null;
            PlayerSave.QuestEventData saveData = new PlayerSave.QuestEventData();
            saveData.eventType = data.eventType;
            saveData.eventParams.AddRange(data.eventParams);
            return saveData;
        }

        public static implicit operator QuestEventData(PlayerSave.QuestEventData saveData)
        {
            if (saveData == null)
                return null;
            return new QuestEventData(saveData.eventType, new List<string>(saveData.eventParams));
        }
    }
}
