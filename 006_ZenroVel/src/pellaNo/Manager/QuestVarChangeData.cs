namespace pellaNo.Manager
{
    /// <summary>
    /// A change of a game variable: set it, add to it, or set it if greater (changeType).
    /// Outcomes hold the save form, PlayerSave.QuestVarChangeData, which only sets a variable:
    /// converting keeps the name and value, and a save-form change reads back as a Set.
    /// </summary>
    public class QuestVarChangeData
    {
        public string variableName = string.Empty;
        public int variableValue;
        public VarChangeType changeType = VarChangeType.Set;

        public QuestVarChangeData()
        {
        }

        public QuestVarChangeData(string name, int value, VarChangeType type)
        {
            variableName = name;
            variableValue = value;
            changeType = type;
        }

        public static implicit operator PlayerSave.QuestVarChangeData(QuestVarChangeData data)
        {
            if (data == null)
                return null;
            PlayerSave.QuestVarChangeData saveData = new PlayerSave.QuestVarChangeData();
            saveData.variableName = data.variableName;
            saveData.variableValue = data.variableValue;
            return saveData;
        }

        public static implicit operator QuestVarChangeData(PlayerSave.QuestVarChangeData saveData)
        {
            if (saveData == null)
                return null;
            return new QuestVarChangeData(saveData.variableName, saveData.variableValue, VarChangeType.Set);
        }
    }
}
