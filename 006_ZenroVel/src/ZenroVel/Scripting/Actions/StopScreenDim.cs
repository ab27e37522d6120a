using UnityEngine;
using System;
using static GameScript.Internal;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action which ends a screen dimm
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class StopScreenDim : GameScript.ScriptAction
    {
        /// <summary>
        /// Base class constructor
        /// </summary>
        public StopScreenDim()
            : base()
        {
        }

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.StopScreenDim"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.StopScreenDim"/></returns>
        public override ScriptManager.ActionType GetActionType()
        {
            // Each action class is paired with its own ActionType value, and the script manager
            // uses that value to identify this action.
            return ScriptManager.ActionType.StopScreenDim;
        }

        /// <summary>
        /// returns an empty string
        /// </summary>
        /// <returns>an empty string</returns>
        public override string GetSummary()
        {
            // This action takes no parameters, so there is nothing to summarise.
            return string.Empty;
        }

        /// <summary>
        /// Ends the screen dim event
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>will not return true</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Raises a DimScreenEnd tutorial event with no payload. Whatever listens on the game
            // event handler removes the dim, so this action never holds a reference to the dim
            // itself.
            gtEvent e = new gtEvent(ETutorial_Type.DimScreenEnd, null);
            gtGameManager.instance.EventHandler.Raise(e);
            // The script runner moves straight on to the next action, because ending the dim never
            // makes the script wait.
            return false;
        }


        /// <summary>
        /// returns an empty string
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>an empty string</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            // The verbose form is empty for the same reason as the summary: there are no
            // parameters.
            return string.Empty;
        }
    }
}
