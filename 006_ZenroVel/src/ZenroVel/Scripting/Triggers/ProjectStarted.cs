/*
 * Fires for a started project when param is the project ID as a decimal string, so ProjectID 7
 * matches "7".
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Project)]
	public class ProjectStarted : GameScript.ScriptTrigger
	{
        public int ProjectID;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnProjectStarted; }

        public override string GetSummary() { return String.Format("Project: {0}", ProjectID); }

        public override bool CheckParameters(string param)
        {
            int id = ProjectID;
            if (script != null && script.IsForProcedural)
            {
                // Procedural scripts map the stored ID through the first quest package's name, so
                // such scripts need at least one quest package.
                id = ProceduralsManager.GetProjectID(script.questPackages[0].name, ProjectID);
            }

            return param == id.ToString();
        }
	}
}
