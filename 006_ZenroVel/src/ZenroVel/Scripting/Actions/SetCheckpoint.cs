/*
 * Stores a quest checkpoint for the running script's package in the global variable table and
 * tells the script manager, then requests a save and calls the entrance-button refresh.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;

    [ScriptAction]
    [ScriptCategories(Categories.Quest)]
    public class SetCheckpoint : ScriptAction
    {
        public int Checkpoint;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetCheckpoint;
        }

        public override string GetSummary()
        {
            return string.Format("Checkpoint: {0}", Checkpoint.ToString());
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The checkpoint is stored only when the script has exactly one quest package and
            // Checkpoint is above zero. Otherwise nothing is stored, but the save and refresh
            // below still run.
            if (instance.script.questPackages.Count == 1 && Checkpoint > 0)
            {
                QuestPackage package = instance.script.questPackages[0];

                // A package named q1 writes the key PACKAGE_q1_checkpoint.
                pellaNo.gtVariableTable.SetValue("PACKAGE_" + package.name + "_checkpoint", Checkpoint);
                ScriptManager.Instance.OnSetCheckpoint(package, Checkpoint);
            }

            StarGameManager.Instance.DemandSave(false);
            TelrotecEntranceButton.RefreshAll();

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Checkpoint Guid", Checkpoint, UseMarkup);

            return temp;
        }
    }
}
