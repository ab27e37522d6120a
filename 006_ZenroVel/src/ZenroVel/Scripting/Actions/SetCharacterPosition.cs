/*
 * Script-action data for placing a character on a tile. It holds a character id and integer tile
 * coordinates, and supplies only the action type, a one-line summary and a verbose parameter
 * string, with no Execute override of its own.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;

    [ScriptAction]
    [ScriptCategories(Categories.Characters)]
    public class SetCharacterPosition : ScriptAction
    {
        public string CharacterId;
        public int TileX;
        public int TileY;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetCharacterPosition;
        }

        public override string GetSummary()
        {
            return string.Format("Character: {0}, Position: {1}, {2}", CharacterId, TileX, TileY);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            // Entries are joined by "-" with none after the last one.
            temp += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            temp += FormatParameter("Tile X)", TileX, UseMarkup) + "-";
            temp += FormatParameter("Tile Y", TileY, UseMarkup);

            return temp;
        }
    }
}
