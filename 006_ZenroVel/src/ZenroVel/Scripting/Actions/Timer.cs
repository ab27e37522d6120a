using UnityEngine;
using static GameScript;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;
using Zenmetor;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to create a timer
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Utility)]
    [ScriptAction]
    public class Timer : GameScript.ScriptAction
    {
        /// <summary>
        /// Unique Id for this timer - WARNING. This needs to be unique to work properly.
        /// </summary>
        public string timerID = string.Empty;
        /// <summary>
        /// Time before this timer will expire
        /// </summary>
        public uint seconds = 0;
        /// <summary>
        /// Whether to save the timer value (WARNING: this exists outside of the checkpoint/snapshot system)
        /// </summary>
        [Tooltip("Save the timer. (WARNING: this exists outside the checkpoint/snapshot system)")]
        public bool save = false;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.Timer"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.Timer"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.Timer; }

        /// <summary>
        /// Returns a string representing the Summary of the action
        /// </summary>
        /// <returns>a string representing the Summary of the action</returns>
        public override string GetSummary()
        {
            // Shows only the duration. The timer id appears in the verbose form.
            return string.Format("Time: {0}", seconds.ToString());
        }

        /// <summary>
        /// A script action to create a timer
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {            
            // With no script manager, no timer is created and the script still moves on.
            if (ScriptManager.Instance)
            {                
                // Timers are keyed by timerID, so the id must be unique. The seconds value is
                // unsigned and cannot be negative; zero is passed through unchanged. When save is
                // true, the value persists outside the checkpoint and snapshot system.
                ScriptManager.Instance.CreateScriptTimer(timerID, seconds, save);                                        
            }
            
            return false; //does not require waiting, unlike an animation or other timer-based action
        }

        /// <summary>
        /// Gets a string representation of all parameters in this action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representation of all parameters in this action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;
            // Appending string.Empty adds nothing, so the id and the time are written with no
            // separator between them.
            Summary += FormatParameter("Timer ID", timerID, UseMarkup) + string.Empty;
            // The unit is seconds, unlike Wait and ZoomCamera, which take milliseconds.
            Summary += FormatParameter("Time (seconds)", seconds, UseMarkup);
            return Summary;
        }
    }
}
