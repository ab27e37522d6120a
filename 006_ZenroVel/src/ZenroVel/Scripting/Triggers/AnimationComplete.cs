/*
 * Script trigger for OnAnimationComplete that matches only when the event parameter equals
 * TriggerId exactly, case included; GetSummary shows that ID after "ID:".
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class AnimationComplete : GameScript.ScriptTrigger
    {
        public string TriggerId;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnAnimationComplete;
        }

        public override string GetSummary()
        {
            return string.Format("ID: {0}", TriggerId);
        }

        public override bool CheckParameters(string param)
        {
            return param == TriggerId;
        }
    }
}
