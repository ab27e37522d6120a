/*
 * Script action that raises a game event carrying the chosen auto-scroll value on the game
 * manager's event handler.
 */
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    [ScriptAction]
    [ScriptCategories((GameScript.Categories.Tutorial))]
    public class AutoScroll: GameScript.ScriptAction
    {
        /// <summary>
        /// Defaults to AutoScrollToAboutMe.
        /// </summary>
        public pellaNo.EAutoScrollAction_Type autoScrollAction = pellaNo.EAutoScrollAction_Type.AutoScrollToAboutMe;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.AutoScroll;
        }

        public override string GetSummary()
        {
            return string.Format("AutoScroll Action: {0}", autoScrollAction);
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string verboseString = string.Empty;
            verboseString += FormatParameter("Type", autoScrollAction, UseMarkup);
            return verboseString;
        }

        /// <summary>
        /// Wraps autoScrollAction in a gtEvent, raises it on gtGameManager.instance's handler and
        /// returns false, as every action here except Comment does.
        /// </summary>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            pellaNo.Manager.gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(autoScrollAction));
            return false;
        }
    }
}
