/*
 * Fires when a project's trending phase completes and param equals the project ID as text, so
 * ProjectID 3 matches "3".
 */
using System;

namespace ZenroVel.Scripting.Triggers
{
	[ScriptTriggerAttribute()]
	[ScriptCategories(GameScript.Categories.Project)]
	public class ProjectTrendingCompleted : GameScript.ScriptTrigger
	{
        public int ProjectID;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnProjectTrendingCompleted; }

        public override string GetSummary() { return String.Format("Project: {0}", ProjectID); }

        public override bool CheckParameters(string param)
        {
            int id = ProjectID;
            if (script != null && script.IsForProcedural)
            {
                // For procedural scripts the stored ID is first mapped using the first quest
                // package's name, which must exist.
                id = ProceduralsManager.GetProjectID(script.questPackages[0].name, ProjectID);
            }

            return param == id.ToString();
        }
	}
}
