/*
 * Script action describing a camera move to the player over a time in milliseconds, with an
 * optional trigger. Unlike the character and tile variants, it needs no target, and it overrides
 * no Execute.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Camera))]
    public class CenterCameraOnPlayer : GameScript.ScriptAction
    {
        public float TimeInMilliseconds;
        public bool SendTrigger;
        public string TriggerId;
        public bool BlockFollowingActions;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.CenterCameraOnPlayer;
        }

        public override string GetSummary()
        {
            // A time of 1000 gives "Time: 1000".
            return string.Format("Time: {0}", TimeInMilliseconds);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string verboseString = string.Empty;
            verboseString += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + "-";
            verboseString += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            verboseString += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return verboseString;
        }
    }
}
