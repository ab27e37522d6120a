/*
 * Names a script variable by scope. GetFullName returns "PACKAGE_<scopeName>_<variableName>" for
 * ScriptPackage scope, such as "PACKAGE_Intro_count", and the bare variable name for every other
 * scope.
 */
using System;
using gtVariableValue = System.Int32;

namespace ZenroVel.Scripting.Types
{
    [Serializable]
    public struct VariableSelector
    {
        public GameScript.ScriptVariableCondition.ScopeType scope;
        public string scopeName;
        public string variableName;

        public string GetFullName()
        {
            switch (scope)
            {
                case GameScript.ScriptVariableCondition.ScopeType.ScriptPackage:
                    return "PACKAGE_" + scopeName + "_" + variableName;
                default:
                    return variableName;
            }
        }
    }
}
