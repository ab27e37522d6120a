/*
 * Script trigger for furniture purchases that lowercases both sides before a substring test, so
 * "Sofa_Red" matches FurniturePiece "sofa"; the empty default matches every purchase.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class FurniturePurchased : GameScript.ScriptTrigger
    {
        public string FurniturePiece = string.Empty;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnFurniturePurchased;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            return param.ToLower().Contains(FurniturePiece.ToLower());
        }
    }
}
