/*
 * Binds to the quest-registration trigger type and doesn't override CheckParameters, so the base
 * trigger decides matching.
 */
namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Quest)]
    public class RegisterQuests : GameScript.ScriptTrigger
	{

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnRegisterQuests; }

        public override string GetSummary() { return string.Empty; }
	}
}
