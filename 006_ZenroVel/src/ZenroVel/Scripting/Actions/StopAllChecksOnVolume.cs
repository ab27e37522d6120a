/*
 * Script action that calls StopCheckingAllObjects on a named StarTriggerVolume, taking no
 * character ID, and returns false.
 */
using pellaNo;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptActionAttribute]
    public class StopAllChecksOnVolume : GameScript.ScriptAction
    {
        /// <summary>
        /// Name of the scene object holding the StarTriggerVolume, looked up with
        /// FindGameObjectInAll.
        /// </summary>
        public string VolumeId = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StopAllChecksOnVolume;
        }

        public override string GetSummary()
        {
            return String.Format("Volume: {0}", VolumeId);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            GameObject volume = Utilities.FindGameObjectInAll(VolumeId);
            // A missing object and a missing trigger component log the same message, so the log
            // doesn't tell the two apart.
            if (volume != null)
            {
                StarTriggerVolume trigger = volume.GetComponent<StarTriggerVolume>();
                if (trigger != null)
                {
                    // No character is involved here, unlike StartVolumeCheck, which starts
                    // checking for one character per call.
                    trigger.StopCheckingAllObjects();
                }
                else
                {
                    ScriptManager.Instance.LogScriptError("Could not find a trigger volume by this name: " + VolumeId, instance);
                }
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

            IDString += FormatParameter("Volume", VolumeId, UseMarkup);

            return IDString;
        }

        #endregion
    }
}
