/*
 * Script trigger for the OnClothingChanged event with an empty summary; CheckParameters returns
 * true for every parameter, so any clothing change matches.
 */
using UnityEngine;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Clothing)]
    public class ClothingChanged : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnClothingChanged;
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
