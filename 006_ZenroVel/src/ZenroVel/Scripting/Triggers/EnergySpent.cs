/*
 * Script trigger for the OnEnergySpent event, listed under the Furniture category, with an empty
 * summary; every parameter passes, so each firing matches.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Furniture)]
    public class EnergySpent : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnEnergySpent;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            return true;
        }
    }
}
