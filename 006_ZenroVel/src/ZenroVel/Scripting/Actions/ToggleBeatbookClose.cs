using UnityEngine;
using System;
using pellaNo.Manager;
using Zenmetor.Localization;
using pellaNo.Objects;
using static GameScript.Internal;
using UnityEngine.EventSystems;
using pellaNo;
using Zenmetor;
using Object = UnityEngine.Object;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// Toggle the beatbook close button
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Other)]
    [ScriptAction]
    public class ToggleBeatbookClose : GameScript.ScriptAction
    {
        /// <summary>
        /// True to unlock the close button, false to lock it
        /// </summary>
        public bool On;
        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.ToggleBeatbookClose"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.ToggleBeatbookClose"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.ToggleBeatbookClose; }
        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <returns>a string representing the action</returns>
        public override string GetSummary()
        {
            // Formats the flag as "True" or "False".
            return string.Format("{0}", On);
        }
        
        /// <summary>
        /// Toggles the close button in the beatbook
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>will not return true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
                // The On flag becomes the event payload: true unlocks the close button and false
                // locks it. The listener decides what locking means.
                gtEvent e = new gtEvent(ETutorial_Type.BeatbookCloseToggle, On);
                gtGameManager.instance.EventHandler.Raise(e);
            // The toggle is a fire-and-forget event, so the script continues at once.
            return false;
        }
    }
}
