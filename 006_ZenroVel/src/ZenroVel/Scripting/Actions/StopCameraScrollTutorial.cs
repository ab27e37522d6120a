/*
 * Script action that raises ScrollTutorialEnd with no event data, pairing with
 * StartCameraScrollTutorial, and returns false.
 */
using System;
using pellaNo;
using pellaNo.Manager;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptActionAttribute]
    public class StopCameraScrollTutorial : GameScript.ScriptAction
    {
        /// <summary>
        /// Takes no parameters, so the summary and verbose string are both empty.
        /// </summary>
        public StopCameraScrollTutorial()
        {
        }

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StopCameraScrollTutorial;
        }

        public override string GetSummary()
        {
            return String.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Unlike the start action, no volume is looked up; the end event goes out
            // unconditionally.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.ScrollTutorialEnd, null));
            
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            return String.Empty;
        }

        #endregion
    }
}
