/*
 * Fires when a screen fade completes and param equals TriggerId exactly, case included. A null
 * TriggerId matches only a null param.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class ScreenFadeComplete : GameScript.ScriptTrigger
	{
        public string TriggerId;
        
        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnScreenFadeComplete; }

        public override string GetSummary() { return String.Format("Trigger ID: {0}", TriggerId); }

        public override bool CheckParameters(string param) { return param == TriggerId; }
	}
}
