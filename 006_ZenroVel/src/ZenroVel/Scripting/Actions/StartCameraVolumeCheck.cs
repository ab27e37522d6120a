/*
 * Script action that switches on checking for a named StarCameraTriggerVolume by setting its
 * PerformCheck flag; StopCameraVolumeCheck clears the same flag. A missing volume or component
 * logs an error, and Execute returns false either way.
 */
using pellaNo;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Camera)]
    public class StartCameraVolumeCheck : GameScript.ScriptAction
    {
        public string VolumeId = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartCameraVolumeCheck;
        }

        public override string GetSummary()
        {
            return String.Format("Volume: {0}", VolumeId);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The missing-object and missing-component paths report the same message naming
            // VolumeId.
            GameObject volume = Utilities.FindGameObjectInAll(VolumeId);
            if (volume == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
                return false;
            }

            StarCameraTriggerVolume trigger = volume.GetComponent<StarCameraTriggerVolume>();
            if (trigger != null)
            {
                // Only the flag is set here; what the volume does while checking is left to
                // StarCameraTriggerVolume.
                trigger.PerformCheck = true;
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
            }

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Volume", VolumeId, UseMarkup);

            return IDString;
        }

        #endregion
    }
}
