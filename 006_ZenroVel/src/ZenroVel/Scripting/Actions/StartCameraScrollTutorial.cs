/*
 * Script action that starts the camera scroll tutorial on a named StarCameraTriggerVolume by
 * raising ScrollTutorialStart with that volume as the event data. Lookup failures only log an
 * error, and the action returns false in every case.
 */
using pellaNo;
using pellaNo.Manager;
using System;
using UnityEngine;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategories(GameScript.Categories.Tutorial)]
    [ScriptActionAttribute]
    public class StartCameraScrollTutorial : GameScript.ScriptAction
    {
        public string VolumeId = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartCameraScrollTutorial;
        }

        public override string GetSummary()
        {
            return String.Format("Volume: {0}", VolumeId);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // FindGameObjectInAll resolves the name; a missing object and an object lacking the
            // trigger component log the same message, so the log doesn't tell them apart.
            GameObject volume = Utilities.FindGameObjectInAll(VolumeId);
            if (volume == null)
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
                return false;
            }

            StarCameraTriggerVolume trigger = volume.GetComponent<StarCameraTriggerVolume>();
            if (trigger != null)
            {
                // The trigger component itself, not its GameObject, is the event's payload.
                gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.ScrollTutorialStart, trigger));
            }
            else
            {
                ScriptManager.Instance.LogScriptError("Could not find a camera trigger volume by this name: " + VolumeId, instance);
            }

            return false;
        }

        /// <summary>
        /// Reports only the volume name, with no separator since there is one parameter.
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
