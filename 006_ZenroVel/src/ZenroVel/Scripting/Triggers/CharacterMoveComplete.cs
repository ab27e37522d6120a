/*
 * Script trigger for OnCharacterMoveComplete that fires only for a parameter exactly equal to
 * TriggerId, case-sensitive; GetSummary formats that ID after "ID:".
 */
using UnityEngine;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Characters)]
    public class CharacterMoveComplete : GameScript.ScriptTrigger
    {
        public string TriggerId;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnCharacterMoveComplete;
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
