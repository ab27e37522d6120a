using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to unlock a button based on it's name. 
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TutorialUnlockButton : GameScript.ScriptAction
    {
        /// <summary>
        /// Name of the button to unlock
        /// </summary>
        public string ButtonName = string.Empty;
        /// <summary>
        /// Name of the parent of the button to be unlocked
        /// </summary>
        public string ParentName = string.Empty;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.TutorialUnlockButton"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.TutorialUnlockButton"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.TutorialUnlockButton; }
        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <returns>a string representing the action</returns>
        public override string GetSummary()
        {
            // The parent name is left out of the summary.
            return string.Format("Button: {0}",ButtonName);
        }

        /// <summary>
        /// Unlocks the button with the associated name
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // An empty ButtonName makes this a no-op. ParentName is passed even when it is empty.
            if (!string.IsNullOrEmpty(ButtonName))
            {
                // The lookup and the unlocking happen inside StarButton, which uses both names.
                StarButton.UnlockButton(ButtonName, ParentName);
            }
            // The unlock is immediate, so the script continues at once.
            return false;
        }

        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representing the action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;
            // Only the button name appears here. ParentName is not shown.
            Summary += FormatParameter("Button Name", ButtonName, UseMarkup);
            return Summary;
        }
    }
}
