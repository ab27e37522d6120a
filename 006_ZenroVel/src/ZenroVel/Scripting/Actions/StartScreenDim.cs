/*
 * Script action that raises a DimScreenStart tutorial event carrying DimName as its data, then
 * returns false.
 */
using pellaNo;
using pellaNo.Manager;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptActionAttribute]
    public class StartScreenDim : GameScript.ScriptAction
    {
        /// <summary>
        /// Passed through unchanged as the event data, so listeners receive the empty string when
        /// it is never set.
        /// </summary>
        public string DimName = string.Empty;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartScreenDim;
        }

        public override string GetSummary()
        {
            return String.Format("Dim Name: {0}", DimName);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // Raises the event and returns; nothing here waits for or checks the dim.
            gtGameManager.instance.EventHandler.Raise(new gtEvent(ETutorial_Type.DimScreenStart, DimName));
            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Dim Name", DimName, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
