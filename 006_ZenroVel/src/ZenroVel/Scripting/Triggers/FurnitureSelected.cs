/*
 * Script trigger for furniture selection that matches when the parameter contains ObjectName,
 * case-sensitive; with an empty ObjectName every selection parameter matches.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Furniture)]
    public class FurnitureSelected : GameScript.ScriptTrigger
    {
        public string ObjectName;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnFurnitureSelected;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            return param.Contains(ObjectName);
        }
    }
}
