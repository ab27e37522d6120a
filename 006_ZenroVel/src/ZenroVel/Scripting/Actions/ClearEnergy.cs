/*
 * Script action that sets the player's energy currency to zero when executed.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.PlayerStats))]
    public class ClearEnergy : GameScript.ScriptAction
    {
        public override string GetSummary()
        {
            return "Clear Player Energy";
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ClearEnergy;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The currency is keyed by the hash of "energy"; it is set rather than reduced, so any
            // amount becomes 0.
            StarPlayerInfo.Instance.SetCurrency(gtHelpers.Hash("energy"), 0);
            return false;
        }
    }
}
