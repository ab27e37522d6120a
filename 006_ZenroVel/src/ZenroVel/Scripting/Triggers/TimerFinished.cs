/*
 * Fires when a timer finishes and param equals TimerId exactly. The comparison is ordinal and
 * case-sensitive.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class TimerFinished : GameScript.ScriptTrigger
	{
        public string TimerId;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnTimerFinished; }

        public override string GetSummary() { return String.Format("Timer Name: {0}", TimerId); }

        public override bool CheckParameters(string param) { return param == TimerId; }
	}
}
