using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to force a task marker in a situation where a task marker would not normally appear
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TutorialForceTaskMarker : GameScript.ScriptAction
    {
        /// <summary>
        /// Unique ID to use for this task marker
        /// </summary>
        public string MarkerID;
        /// <summary>
        /// Location the task marker will be spawned at
        /// </summary>
        public string MarkerLocation;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.TutorialForceTaskMarker"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.TutorialForceTaskMarker"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.TutorialForceTaskMarker; }
        /// <summary>
        /// Returns an empty string
        /// </summary>
        /// <returns>an empty string</returns>
        public override string GetSummary()
        {
            // The summary is empty and shows neither the id nor the location.
            return string.Empty;
        }

        /// <summary>
        /// Spawns a project marker at this location
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Without a script manager or a marker manager, nothing spawns and the script still
            // continues.
            if (ScriptManager.Instance != null && ScriptManager.Instance.markerManager != null)
            {
                // MarkerID and MarkerLocation are passed through as given. Neither one is checked
                // here for null or empty values.
                ScriptManager.Instance.markerManager.SpawnTaskMarkerForProject(MarkerID, MarkerLocation);
            }
            // Spawning is immediate, so the script never waits on the marker.
            return false;
        }

        /// <summary>
        /// Returns an empty string
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>an empty string</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // The verbose form is empty, even though the action has two parameters.
            return string.Empty;
        }
    }
}
