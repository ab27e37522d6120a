/*
 * Fires when a wait timer ends and param equals TriggerId exactly. The match is case-sensitive and
 * a null ID matches only a null param.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class WaitFinished : GameScript.ScriptTrigger
	{
        public string TriggerId;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnWaitTimer; }

        public override string GetSummary() { return String.Format("Timer Name: {0}", TriggerId); }

        public override bool CheckParameters(string param) { return param == TriggerId; }
	}
}
