/*
 * Script-action data holding one flag for whether chat characters are shown. The action type,
 * summary and verbose text are built from that flag, and no Execute override is declared.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;

    [ScriptAction]
    [ScriptCategories(Categories.Quest)]
    public class ShowChatCharacters : ScriptAction
    {
        public bool showCharacters;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowChatCharatcters;
        }

        public override string GetSummary()
        {
            return string.Format("Show chat characters: {0}",
                this.showCharacters.ToString());
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            // The flag is converted to "True" or "False" before formatting.
            temp += FormatParameter("Show chat characters", this.showCharacters.ToString(), UseMarkup);

            return temp;
        }
    }
}
