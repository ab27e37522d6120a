/*
 * Script action that raises a TapTutorialStart event with a TapTutorialTarget built from its grid
 * offsets, then returns false.
 */
using pellaNo;
using pellaNo.Manager;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    public class StartTapTutorial : GameScript.ScriptAction
    {
        /// <summary>
        /// Copied into the target's xOffset and yOffset; both default to 0.
        /// </summary>
        public float GridX = 0.0f;
        public float GridY = 0.0f;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartTapTutorial;
        }

        /// <summary>
        /// Always empty; the offsets appear only in the verbose string, joined by "-".
        /// </summary>
        public override string GetSummary()
        {
            return String.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            StarTutorialTapController.TapTutorialTarget data = new StarTutorialTapController.TapTutorialTarget();
            data.xOffset = GridX;
            data.yOffset = GridY;

            // The event carries the target as its data, and nothing else is done here.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.TapTutorialStart, data));

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("X-Offset", GridX, UseMarkup) + "-";
            IDString += FormatParameter("Y-Offset", GridY, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
