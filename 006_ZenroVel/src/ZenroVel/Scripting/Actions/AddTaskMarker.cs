/*
 * Script action holding the data for a task marker: its ids, group, description and the variable
 * it increments.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Quest))]
    public class AddTaskMarker : GameScript.ScriptAction
    {
        public string TaskMarkerId;
        public string TaskMarkerPositionId;
        public string TaskMarkerGroupId;
        public string TaskDescription;

        /// <summary>
        /// Takes over from the hidden IncrementVariableName field, which OnEnable migrates into it.
        /// </summary>
        public ZenroVel.Scripting.Types.VariableSelector Variable;

        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        private string IncrementVariableName;

        /// <summary>
        /// One-time migration for older data: when the legacy name is set and Variable has none,
        /// the name moves into Variable with Global scope and the legacy field is emptied, so later
        /// enables skip this step.
        /// </summary>
        private void OnEnable()
        {
            if (!string.IsNullOrEmpty(IncrementVariableName) && string.IsNullOrEmpty(Variable.variableName))
            {
                Variable.variableName = IncrementVariableName;
                Variable.scope = GameScript.ScriptVariableCondition.ScopeType.Global;
                IncrementVariableName = string.Empty;
            }
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.AddTaskMarker;
        }

        public override string GetSummary()
        {
            return string.Format("Desc: {0}", TaskDescription);
        }

        /// <summary>
        /// Parameters are joined with "-" in this order: id, group, description, variable name.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string verboseString = string.Empty;
            verboseString += FormatParameter("Task Marker ID", TaskMarkerId, UseMarkup) + "-";
            verboseString += FormatParameter("Task Marker Group ID", TaskMarkerGroupId, UseMarkup) + "-";
            verboseString += FormatParameter("Task Description", TaskDescription, UseMarkup) + "-";
            verboseString += FormatParameter("Increment Variable Name", Variable.variableName, UseMarkup);
            return verboseString;
        }
    }
}
