/*
 * Script action describing a camera move to grid tile (TileX, TileY) over a time in milliseconds,
 * with an optional trigger; it overrides no Execute.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Camera))]
    public class CenterCameraOnGridTile : GameScript.ScriptAction
    {
        public int TileX;
        public int TileY;

        public float TimeInMilliseconds;
        public bool SendTrigger;
        public string TriggerId;
        public bool BlockFollowingActions;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.CenterCameraOnGridTile;
        }

        public override string GetSummary()
        {
            // Tile 3, 4 with 500 ms gives "Tile: (3, 4), Time: 500".
            return string.Format("Tile: ({0}, {1}), Time: {2}", TileX, TileY, TimeInMilliseconds);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // Parameters are joined with "-" from Tile X through Trigger ID.
            string verboseString = string.Empty;
            verboseString += FormatParameter("Tile X", TileX, UseMarkup) + "-";
            verboseString += FormatParameter("Tile Y", TileY, UseMarkup) + "-";
            verboseString += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + "-";
            verboseString += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            verboseString += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return verboseString;
        }
    }
}
