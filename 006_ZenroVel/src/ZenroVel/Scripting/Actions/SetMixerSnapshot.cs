/*
 * Sound action that moves the audio mixer to a chosen snapshot over a set time, logging any
 * failure instead of rethrowing it.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using UnityEngine;
    using UnityEngine.Audio;

    [ScriptAction]
    [ScriptCategories(Categories.Sound)]
    public class SetMixerSnapshot : ScriptAction
    {
        public AudioMixerSnapshot mixerSnapshot;
        /// <summary>
        /// Passed to AudioMixerSnapshot.TransitionTo, which takes the time to reach the snapshot in
        /// seconds.
        /// </summary>
        public float transitionTime;

        #region implemented abstract members of ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetMixerSnapshot;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // An exception here, such as one from an unassigned snapshot, is logged and the action
            // still returns normally.
            try
            {
                this.mixerSnapshot.TransitionTo(this.transitionTime);
            }
            catch (System.Exception exception)
            {
                Debug.LogException(exception);
            }
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            return temp;
        }

        #endregion
    }
}
