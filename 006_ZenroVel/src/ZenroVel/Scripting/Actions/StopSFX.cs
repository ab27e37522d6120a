/*
 * Script action that stops event sound effects through StarSFXManager when the manager exists, and
 * returns false.
 */
using pellaNo;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptActionAttribute]
    [ScriptCategoriesAttribute(GameScript.Categories.Sound)]
    public class StopSFX : GameScript.ScriptAction
    {
        public StopSFX() 
        {
        }

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StopSFX;
        }

        /// <summary>
        /// No parameters, so the summary and verbose string are empty.
        /// </summary>
        public override string GetSummary()
        {
            return String.Empty;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Exists is checked first, so Instance is only touched when a manager is present; with
            // none, the action does nothing.
            if (StarSFXManager.Exists())
                StarSFXManager.Instance.StopEventSFX();
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            return String.Empty;
        }

        #endregion
    }
}
