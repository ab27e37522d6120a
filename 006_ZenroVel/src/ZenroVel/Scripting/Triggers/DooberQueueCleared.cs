/*
 * Script trigger for the OnDooberQueueCleared event with an empty summary; CheckParameters always
 * returns true, so every clearing of the queue matches.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class DooberQueueCleared : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnDooberQueueCleared;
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
