/*
 * Binds to the quest-restore trigger type and accepts any parameter, so it fires on every such
 * event.
 */
namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Quest)]
    [ScriptTriggerAttribute()]
	public class RestoreQuests : GameScript.ScriptTrigger
	{
        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.RestoreQuests; }

        public override string GetSummary() { return string.Empty; }

        public override bool CheckParameters(string param) { return true; }
	}
}
