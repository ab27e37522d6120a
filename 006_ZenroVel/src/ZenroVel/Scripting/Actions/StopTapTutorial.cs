using UnityEngine;
using System;
using static GameScript.Internal;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action which ends the tap tutorial event
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class StopTapTutorial : GameScript.ScriptAction
    {
        /// <summary>
        /// Base class constructor
        /// </summary>
        public StopTapTutorial()
            : base()
        {
        }

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.StopTapTutorial"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.StopTapTutorial"/></returns>
        public override ScriptManager.ActionType GetActionType()
        {
            // This ActionType value pairs the script manager's dispatch with this class.
            return ScriptManager.ActionType.StopTapTutorial;
        }

        /// <summary>
        /// returns an empty string
        /// </summary>
        /// <returns>an empty string</returns>
        public override string GetSummary()
        {
            // This action has no parameters, so the summary is empty.
            return string.Empty;
        }

        /// <summary>
        /// Ends the tap tutorial event
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>will not return true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Raises a TapTutorialEnd event with no payload. The tap prompt is removed by whoever
            // listens on the game event handler, not by this action.
            gtEvent e = new gtEvent(ETutorial_Type.TapTutorialEnd, null);
            gtGameManager.instance.EventHandler.Raise(e);
            // This returns false, so the script continues at once and never waits for the prompt
            // to go away.
            return false;
        }

        /// <summary>
        /// returns an empty string
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>an empty string</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // The verbose form is empty because there are no parameters to show.
            return string.Empty;
        }
    }
}
