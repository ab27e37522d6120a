/*
 * Script-action data describing a dialogue marker over a character: which character, which
 * dialogue type and id, the marker's icon and which side it sits on. It supplies the action type,
 * a summary and verbose text, with no Execute override.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;

    [ScriptAction]
    [ScriptCategories(Categories.Dialogue)]
    public class ShowDialogueIndicator : ScriptAction
    {
        /// <summary>
        /// Icon choices for the marker; the field below defaults to Exclamation, not the first
        /// value, Blank.
        /// </summary>
        public enum MarkerType
        {
            Blank,
            Exclamation,
            NewContact,
            Friend,
            RapGenerator,
            LyricVideo,
            Promoter
        }

        public string CharacterId;
        public string DialogueType;
        public string DialogueId;
        public MarkerType Type = MarkerType.Exclamation;
        public bool OnLeft = true;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowDialogIndicator;
        }

        public override string GetSummary()
        {
            // The summary shows only the character and the dialogue id; the type, marker and side
            // are left out.
            return string.Format("Character: {0}, ID: {1}", CharacterId, DialogueId);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Character ID", CharacterId, UseMarkup) + "-";
            temp += FormatParameter("Dialogue Type", DialogueType, UseMarkup) + "-";
            temp += FormatParameter("Dialogue ID", DialogueId, UseMarkup) + "-";
            temp += FormatParameter("Marker Type", Type, UseMarkup);

            return temp;
        }
    }
}
