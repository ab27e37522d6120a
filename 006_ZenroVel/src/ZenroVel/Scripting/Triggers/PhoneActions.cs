/*
 * Three script triggers for phone events. PhoneActions and PhoneOptionsSelect match when the
 * parameter equals the name of the chosen menu enum value, while PhoneClosed splits a
 * pipe-separated parameter and matches on an identifier or, without one, on the caller's character
 * ID.
 */
using UnityEngine;

using ZenroVel.Scripting.Actions;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Other)]
    public class PhoneActions : GameScript.ScriptTrigger
    {
        public MainMenu.MenuActions Action;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnPhoneActions;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            // Compared with the enum member's name, case-sensitive, so the event must send that
            // exact name.
            return Action.ToString() == param;
        }
    }

    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Dialogue)]
    public class PhoneClosed : GameScript.ScriptTrigger
    {
        public string CallerCharacterId;
        public string Identifier;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnPhoneClosed;
        }

        public override string GetSummary()
        {
            return string.Format("Char: {0}, ID: {1}", CallerCharacterId, Identifier);
        }

        public override bool CheckParameters(string param)
        {
            // Splitting on '|' turns "call01|npc_a" into ["call01", "npc_a"]: identifier first,
            // caller character second.
            var parameters = param.Split('|');

            if(parameters == null || parameters.Length == 0)
                return false;

            // Prioritize identifier over character Id
            if(!string.IsNullOrEmpty(Identifier)) {
                return parameters[0] == Identifier;
            }

            // Without an Identifier the second field must equal CallerCharacterId; a parameter
            // with no '|' never matches.
            if (parameters.Length >= 2)
            {
                return parameters[1] == CallerCharacterId;
            }
            else
            {
                // something is not right, default to false
                return false;
            }
        }
    }

    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Other)]
    public class PhoneOptionsSelect : GameScript.ScriptTrigger
    {
        public MainMenu.Option Option;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnPhoneOptions;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            // Matches the option's enum member name, case-sensitive, in the same way as
            // PhoneActions.
            return Option.ToString() == param;
        }
    }
}
