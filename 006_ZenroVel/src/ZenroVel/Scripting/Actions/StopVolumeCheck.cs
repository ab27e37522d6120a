using UnityEngine;
using static GameScript.Internal;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo;
using ZenroVel.Scripting.Types;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// Script action to stop tracking if a character is in a volume.
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptAction]
    public class StopVolumeCheck : GameScript.ScriptAction
    {
        /// <summary>
        /// Character who might be entering an exiting the object
        /// </summary>
        public string CharacterId = "player_avatar";
        /// <summary>
        /// Trigger volume name used to check if this character is in it
        /// </summary>
        public string VolumeId = string.Empty;

        /// <summary>
        /// Base class constructor
        /// </summary>
        public StopVolumeCheck()
            : base()
        {
        }

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.StopVolumeCheck"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.StopVolumeCheck"/></returns>
        public override ScriptManager.ActionType GetActionType()
        {
            // This ActionType value ties the script manager's dispatch to this class.
            return ScriptManager.ActionType.StopVolumeCheck;
        }

        /// <summary>
        /// Returns a string representing the action summary
        /// </summary>
        /// <returns>a string representing the action summary</returns>
        public override string GetSummary()
        {
            // Shows the volume first and the character second, which is the reverse of the verbose
            // form below.
            return string.Format("Volume: {0}, Character: {1}",
                                    VolumeId,
                                    CharacterId);
        }

        /// <summary>
        /// Stops a volume from checking an object
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>will not return true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // With no script manager, the character cannot be resolved and no error can be logged,
            // so the action does nothing.
            ScriptManager manager = ScriptManager.Instance;
            if (manager == null)
                return false;

            // The character is resolved through the manager against this script instance. The
            // default id "player_avatar" targets the player.
            GameObject findCharacter = manager.GetCharacterForScript(instance, CharacterId);
            // The volume is looked up by the object's name across all objects, so two objects with
            // the same name make the match ambiguous.
            GameObject findObj = Utilities.FindGameObjectInAll(VolumeId);

            // Each missing lookup logs its own error against this instance and then returns. The
            // script still continues, because the return value is false.
            if (findCharacter == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a character with this ID: " + CharacterId, instance);
                return false;
            }

            if (findObj == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a trigger volume by this name: " + VolumeId, instance);
                return false;
            }

            // The named object must carry a StarTriggerVolume. An object with no such component is
            // reported with the same message as an object that was not found.
            StarTriggerVolume volume = findObj.GetComponent<StarTriggerVolume>();
            if (volume != null)
            {
                //Get a reference to that character's NavProxy
                GameObject navProxy = Utilities.FindGameObjectInAll(findCharacter, "NavProxy");
                //remove it from the volume's list of objects to check
                volume.StopCheckingObject(navProxy);
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Could not find a trigger volume by this name: " + VolumeId, instance);
            }

            // This is always false: stopping the check takes effect at once, so the script never
            // waits on this action.
            return false;        
        }
        
        /// <summary>
        /// Returns a string representing all parameters in this action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representing all parameters in this action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;

            // The hyphen separates the character and the volume in the verbose text.
            Summary += FormatParameter("Character", CharacterId, UseMarkup) + "-";
            Summary += FormatParameter("Volume", VolumeId, UseMarkup);

            return Summary;
        }
    }
}
