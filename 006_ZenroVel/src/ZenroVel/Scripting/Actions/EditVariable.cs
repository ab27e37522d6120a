/*
 * Writes an integer script variable. Execute builds the variable's full name from its selector,
 * reads the current value from gtVariableTable when needed and stores the new value there.
 * OnEnable moves a name held in the hidden VariableName field into the selector once, so data that
 * only sets VariableName still addresses a global variable.
 */
using static GameScript;
using pellaNo;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories(Categories.Utility)]
    public class EditVariable : ScriptAction
    {
        /// <summary>
        /// The numbers 0, 1 and -1 are never used in arithmetic; Execute compares by member.
        /// </summary>
        public enum assignmentType
        {
            Set = 0,
            Increment = 1,
            Decrement = -1
        }
        public Types.VariableSelector Variable;

        [HideInInspector][SerializeField] private string VariableName;

        public assignmentType AssignmentType;
        public int AssignmentValue;

        public EditVariable()
        {
        }

        void OnEnable()
        {
            // Runs only when VariableName is set and the selector's name is empty, and it forces
            // the scope to Global. Clearing VariableName afterwards keeps this from running again.
            if (!string.IsNullOrEmpty(VariableName) && string.IsNullOrEmpty(Variable.variableName))
            {
                Variable.variableName = VariableName;
                Variable.scope = ScriptVariableCondition.ScopeType.Global;
                VariableName = string.Empty;
            }
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.EditVariable;
        }

        public override string GetSummary()
        {
            return string.Format("Variable: {0}, Type: {1}, Value: {2}", Variable.variableName, AssignmentType, AssignmentValue);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            var newLine = string.Empty;
            newLine += FormatParameter("Variable Name", Variable.variableName, UseMarkup) + '-';
            newLine += FormatParameter("Assignment Type", AssignmentType, UseMarkup) + '-';
            newLine += FormatParameter("Assignment Value", AssignmentValue, UseMarkup);
            return (newLine);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Nothing is read or written until the table reports that it is initialised.
            if (!gtVariableTable.IsInititialized()) return false;

            string fullVarName = Variable.GetFullName();

            int assignedVal = AssignmentValue;

            // With AssignmentValue 3 and a stored value of 10, Set stores 3, Increment stores 13
            // and Decrement stores 10 - 3 = 7.
            if (AssignmentType == assignmentType.Increment)
            {
                assignedVal += gtVariableTable.GetValue(fullVarName);
            }
            else if (AssignmentType == assignmentType.Decrement)
            {
                assignedVal = gtVariableTable.GetValue(fullVarName) - assignedVal;
            }

            gtVariableTable.SetValue(fullVarName, assignedVal);
            return false;
        }
    }
}
