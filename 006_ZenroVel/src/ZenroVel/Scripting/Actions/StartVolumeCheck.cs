/*
 * Script action that makes a named StarTriggerVolume start watching a character, found through the
 * script manager by CharacterId. Each failure ends the action: no script manager, no character, no
 * volume or no trigger component. All but the first log an error, and the action returns false in
 * every case.
 */
using pellaNo;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptActionAttribute]
    public class StartVolumeCheck : GameScript.ScriptAction
    {
        /// <summary>
        /// Defaults to "player_avatar"; the ID is resolved per script instance and is also handed
        /// to the trigger along with the actor.
        /// </summary>
        public string CharacterId = "player_avatar";
        public string VolumeId = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartVolumeCheck;
        }

        public override string GetSummary()
        {
            return String.Format("Volume: {0}, Character: {1}", VolumeId, CharacterId);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            ScriptManager scriptManager = ScriptManager.Instance;
            if (scriptManager == null)
            {
                return false;
            }

            // Both lookups run before either is checked; a missing character is reported first, so
            // a missing volume is only logged once the character is found.
            GameObject character = scriptManager.GetCharacterForScript(instance, CharacterId);
            GameObject volume = Utilities.FindGameObjectInAll(VolumeId);
            if (character == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a character with this ID: " + CharacterId, instance);
                return false;
            }
            if (volume == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a trigger volume by this name: " + VolumeId, instance);
                return false;
            }

            StarTriggerVolume trigger = volume.GetComponent<StarTriggerVolume>();
            if (trigger != null)
            {
                // The trigger watches the "NavProxy" object found from the character, not the
                // character object itself.
                GameObject actor = Utilities.FindGameObjectInAll(character, "NavProxy");
                trigger.StartCheckingObject(actor, CharacterId);
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Could not find a trigger volume by this name: " + VolumeId, instance);
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;
            
            IDString += FormatParameter("Character", CharacterId, UseMarkup) + "-";
            IDString += FormatParameter("Volume", VolumeId, UseMarkup);

            return IDString;
        }

        #endregion
    }
}
