using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to toggle task markers
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TutorialSetMarkersActive : GameScript.ScriptAction
    {
        /// <summary>
        /// true if task markers should be enabled, false otherwise
        /// </summary>
        public bool TaskMarkersEnabled = true;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.TutorialSetNaturalMarkersActive"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.TutorialSetNaturalMarkersActive"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.TutorialSetNaturalMarkersActive; }

        /// <summary>
        /// Returns representation of whether or not task markers will be enabled
        /// </summary>
        /// <returns>a representation of whether or not task markers will be enabled</returns>
        public override string GetSummary()
        {
            // Formats the flag as "True" or "False".
            return TaskMarkersEnabled.ToString();
        }

        /// <summary>
        /// Toggles the task markers
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // With no script manager or marker manager, the setting is not applied.
            if (ScriptManager.Instance != null && ScriptManager.Instance.markerManager != null)
            {
                // This sets the marker manager's automatic spawning flag. It stays in effect until
                // another action of this kind changes it.
                ScriptManager.Instance.markerManager.AutoSpawnTaskMarkers = TaskMarkersEnabled;
            }
            return false;
        }

        /// <summary>
        /// Returns whether or not task markers will be enableds
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>whether or not task markers will be enableds</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;
            // Shows the one flag this action sets.
            Summary += FormatParameter("Task Markers Enabled", TaskMarkersEnabled, UseMarkup);            
            return Summary;
        }
    }
}
