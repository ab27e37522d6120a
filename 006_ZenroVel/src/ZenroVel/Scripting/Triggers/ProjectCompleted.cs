/*
 * Script trigger for completed projects that compares the parameter with a project ID written as a
 * decimal string.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Project)]
    public class ProjectCompleted : GameScript.ScriptTrigger
    {
        public int ProjectID;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnProjectCompleted;
        }

        public override string GetSummary()
        {
            return string.Format("Project: {0}", ProjectID);
        }

        public override bool CheckParameters(string param)
        {
            var id = ProjectID;
            // Procedural scripts map ProjectID through their first quest package before comparing,
            // so the match uses the mapped ID rather than the configured one.
            if(script != null && script.IsForProcedural) {
                id = ProceduralsManager.GetProjectID(script.questPackages[0].name, ProjectID);
            }
            return param == id.ToString();
        }
    }
}
