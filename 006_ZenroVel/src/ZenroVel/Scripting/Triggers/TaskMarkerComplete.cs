/*
 * Registers under the OnEnergySpent trigger type and accepts every parameter, so it fires on each
 * event of that type.
 */
namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Furniture)]
    [ScriptTriggerAttribute()]
    public class TaskMarkerComplete : GameScript.ScriptTrigger
    {
        public string MarkerName = string.Empty;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnEnergySpent; }

        public override string GetSummary() { return string.Empty; }

        public override bool CheckParameters(string param) { return true; }
    }
}
