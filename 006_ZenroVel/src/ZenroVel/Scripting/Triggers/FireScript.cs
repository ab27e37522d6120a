/*
 * Script trigger for OnFireScript with an empty summary; it has no CheckParameters override and
 * uses the inherited one.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class FireScript : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnFireScript;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }
    }
}
