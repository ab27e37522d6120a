/*
 * Script action that turns off checking on a named StarCameraTriggerVolume by clearing its
 * PerformCheck flag, the reverse of StartCameraVolumeCheck. Lookup failures log an error, and
 * Execute returns false in every case.
 */
using pellaNo;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Camera)]
    public class StopCameraVolumeCheck : GameScript.ScriptAction
    {
        public string VolumeId = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StopCameraVolumeCheck;
        }

        public override string GetSummary()
        {
            return String.Format("Volume: {0}", VolumeId);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // A missing object and a missing component log the same message naming VolumeId.
            GameObject volume = Utilities.FindGameObjectInAll(VolumeId);
            if (volume == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
                return false;
            }

            StarCameraTriggerVolume trigger = volume.GetComponent<StarCameraTriggerVolume>();
            if (trigger != null)
            {
                // Only the flag is cleared here; no other state on the volume is touched by this
                // action.
                trigger.PerformCheck = false;
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
            }

            return false;
        }

        /// <summary>
        /// Reports only the volume name.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Volume", VolumeId, UseMarkup);

            return IDString;
        }

        #endregion
    }
}
