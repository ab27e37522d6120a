/*
 * Script action that only describes a camera move to a character: target id, duration in
 * milliseconds and an optional trigger; it overrides no Execute.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Camera))]
    public class CenterCameraOnCharacter : GameScript.ScriptAction
    {
        public string CharacterId;

        public float TimeInMilliseconds;
        public bool SendTrigger;
        public string TriggerId;
        public bool BlockFollowingActions;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.CenterCameraOnCharacter;
        }

        public override string GetSummary()
        {
            // CharacterId "npc_a" with 250 ms gives "Character: npc_a, Time: 250".
            return string.Format("Character: {0}, Time: {1}", CharacterId, TimeInMilliseconds);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // Fields are joined with "-" in declaration order, ending at TriggerId.
            string verboseString = string.Empty;
            verboseString += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            verboseString += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + "-";
            verboseString += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            verboseString += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return verboseString;
        }

    }
}
