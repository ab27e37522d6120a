/*
 * Fires when a variable changes and param is the decimal text of the hash of the selector's
 * lowercase full name. This is the same key VariableModifier stores with its entries, so package
 * variables only match when the selector's scope adds their PACKAGE_ prefix.
 */
using System;
using UnityEngine;
using pellaNo;
using gtVariableValue = System.Int32;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
    public class VariableChanged : GameScript.ScriptTrigger
    {
        public Scripting.Types.VariableSelector VariableSel;
        [HideInInspector, SerializeField]
        public string Variable;

        private void OnEnable()
        {
            // Moves a name left in the hidden Variable field into the selector as a global
            // variable, then clears the field. This happens only when the selector has no name
            // yet.
            if (string.IsNullOrEmpty(Variable) == false && string.IsNullOrEmpty(VariableSel.variableName) == true)
            {
                VariableSel.variableName = Variable;
                VariableSel.scope = GameScript.ScriptVariableCondition.ScopeType.Global;
                Variable = string.Empty;
            }
        }

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnVariableChanged; }

        public override string GetSummary() { return String.Format("Variable: {0}", VariableSel.variableName); }

        public override bool CheckParameters(string param) { return param == gtHelpers.Hash(VariableSel.GetFullName().ToLower()).ToString(); }
    }
}
