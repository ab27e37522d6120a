/*
 * Script action that names a character and one of four diagonal facings, formatting both for
 * summaries and for the verbose parameter list.
 */
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Characters))]
    public class ChangeFacing : GameScript.ScriptAction
    {
        public string CharacterId;

        public facing Facing;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ChangeFacing;
        }

        public override string GetSummary()
        {
            return string.Format("Char: {0}, Facing: {1}", CharacterId, Facing);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string verboseString = string.Empty;
            verboseString += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            verboseString += FormatParameter("Facing", (Facing), UseMarkup);
            return verboseString;
        }

        /// <summary>
        /// Members carry explicit, non-sequential numbers; Unity stores enum fields by number, so
        /// changing them would remap facings already saved in assets.
        /// </summary>
        public enum facing
        {
            UpLeft = 10,
            UpRight = 18,
            DownLeft = 12,
            DownRight = 20
        }
    }
}
