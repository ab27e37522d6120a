/*
 * Fires when a script completes and param equals the Script field exactly, case included, so
 * "Intro" doesn't match "intro".
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class ScriptComplete : GameScript.ScriptTrigger
	{
        public string Script;       

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnScriptComplete; }

        public override string GetSummary() { return String.Format("Script: {0}", Script); }

        public override bool CheckParameters(string param) { return param == Script; }
	}
}
