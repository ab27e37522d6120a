/*
 * Fires when a sound-effect completion's param equals TriggerId. The == comparison is ordinal and
 * case-sensitive, so "Hit" doesn't match "hit".
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Sound)]
    [ScriptTriggerAttribute()]
	public class SFXComplete : GameScript.ScriptTrigger
	{
        public string TriggerId;
        
        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnSFXComplete; }

        public override string GetSummary() { return String.Format("ID: {0}", TriggerId); }

        public override bool CheckParameters(string param) { return param == TriggerId; }
	}
}
