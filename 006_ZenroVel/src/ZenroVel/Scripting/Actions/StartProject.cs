/*
 * Script action that starts a project by ID and can then mark a script variable as set. For
 * procedural scripts it first remaps the ID through ProceduralsManager, and it returns false after
 * starting.
 */
using pellaNo;
using pellaNo.Objects;
using System;

namespace ZenroVel.Scripting.Actions
{
    [ScriptCategoriesAttribute(GameScript.Categories.Project)]
    [ScriptActionAttribute]
    public class StartProject : GameScript.ScriptAction
    {
        public int ProjectID = 0;
        public bool SetVariableAfterStart = false;
        public ZenroVel.Scripting.Types.VariableSelector Variable;

        #region ScriptAction

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.StartProject;
        }

        public override string GetSummary()
        {
            return String.Format("Project: {0}", ProjectID.ToString());
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            int projID = ProjectID;
            // The remap uses the script's first quest package name; with a null instance the
            // configured ID is used unchanged.
            if (instance != null && instance.script.IsForProcedural)
            {
                projID = ProceduralsManager.GetProjectID(instance.script.questPackages[0].name, projID);
            }

            gtSingleton<TelrotecProjectManager>.Instance.StartProject(projID);

            // The variable is set to 1 only when the flag is on and the selector yields a
            // non-empty full name; otherwise it's left alone.
            if (SetVariableAfterStart)
            {
                string fullName = Variable.GetFullName();
                if (!String.IsNullOrEmpty(fullName))
                {
                    gtVariableTable.SetValue(fullName, 1);
                }
            }
            return false;
        }

        /// <summary>
        /// Reports the configured ProjectID, not the remapped one.
        /// </summary>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string IDString = String.Empty;

            IDString += FormatParameter("Project ID", ProjectID, UseMarkup);

            return IDString;
        }
        #endregion
    }
}
