/*
 * Script-action data pairing a character id with a visibility flag. It supplies the action type, a
 * summary such as "Character: npc1, Visible: True" and a dash-joined verbose string, and declares
 * no Execute override.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;

    [ScriptAction]
    [ScriptCategories(Categories.Characters)]
    public class SetCharacterVisible : ScriptAction
    {
        public string CharacterId;
        public bool Visible;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetCharacterVisible;
        }

        public override string GetSummary()
        {
            return string.Format("Character: {0}, Visible: {1}", CharacterId, Visible);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            // Uses the same "-" joining as the other actions, with none after the final entry.
            temp += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            temp += FormatParameter("Visible", Visible, UseMarkup);

            return temp;
        }
    }
}
