/*
 * Fires when a tutorial starts and param equals TutorialID exactly. The match is case-sensitive
 * and a null ID matches only a null param.
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Tutorial)]
    [ScriptTriggerAttribute()]
	public class TutorialStarted : GameScript.ScriptTrigger
	{
        public string TutorialID;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnTutorialStart; }

        public override string GetSummary() { return String.Format("Tutorial: {0}", TutorialID); }

        public override bool CheckParameters(string param) { return param == TutorialID; }
	}
}
