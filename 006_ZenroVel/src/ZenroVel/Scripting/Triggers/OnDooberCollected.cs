/*
 * Script trigger for collected doobers that matches when the parameter equals the name of the
 * chosen reward type, or on any collection when triggerOnAny is set.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class OnDooberCollected : GameScript.ScriptTrigger
    {
        public RewardAmountsManager.RewardTypes type;
        public bool triggerOnAny = false;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnDooberCollected;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            return (param == type.ToString() || triggerOnAny);
        }
    }
}
