/*
 * Script trigger for the OnCharacterNamed event with an empty summary; CheckParameters always
 * returns true, so every name entry matches.
 */
using UnityEngine;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class OnPlayerNameEntered : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnCharacterNamed;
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
