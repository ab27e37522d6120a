using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action for zooming the camera
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Camera)]
    [ScriptAction]
    public class ZoomCamera : GameScript.ScriptAction
    {
        /// <summary>
        /// Zoom level to zoom to
        /// </summary>
        public float ZoomLevel;
        /// <summary>
        /// Time in milliseconds that this action should take to execute
        /// </summary>
        public float TimeInMilliseconds;
        /// <summary>
        /// Whether to trigger script actions after waiting
        /// </summary>
        public bool SendTrigger = false;
        /// <summary>
        /// Id for the trigger if <see cref="SendTrigger"/> is true
        /// </summary>
        public string TriggerId;
        /// <summary>
        /// Whether to wait for any currently executing actions to finish before continuing
        /// </summary>
        public bool BlockFollowingActions;
        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.ZoomCamera"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.ZoomCamera"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.ZoomCamera; }
        /// <summary>
        /// Returns a string representing the summary of this action
        /// </summary>
        /// <returns>a string representing the summary of this action</returns>
        public override string GetSummary()
        {
            // The time shown is in milliseconds.
            return string.Format("Zoom: {0}, Time: {1}", ZoomLevel, TimeInMilliseconds);
        }
        /// <summary>
        /// Returns a string representing all parameters in this action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representing all parameters in this action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;
            // Hyphens separate the parameters. BlockFollowingActions is not shown.
            Summary += FormatParameter("Zoom Level", ZoomLevel, UseMarkup) + "-";
            Summary += FormatParameter("Time (Milliseconds)", TimeInMilliseconds, UseMarkup) + "-";
            Summary += FormatParameter("Send Trigger", SendTrigger, UseMarkup) + "-";
            Summary += FormatParameter("Trigger ID", TriggerId, UseMarkup);
            return Summary;
        }        
    }
}
