/*
 * Script action that names a character by id, reports the AddNPCToCrew action type and formats the
 * id for summaries.
 */
namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Characters))]
    public class AddToContactList : GameScript.ScriptAction
    {
        public string CharacterId;

        public override ScriptManager.ActionType GetActionType()
        {
            // Reports AddNPCToCrew rather than a type named after this class.
            return ScriptManager.ActionType.AddNPCToCrew;
        }

        public override string GetSummary()
        {
            return string.Format("Character: {0}", CharacterId);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string verboseString = string.Empty;
            verboseString += FormatParameter("Character ID", CharacterId, UseMarkup);
            return verboseString;
        }
    }
}
