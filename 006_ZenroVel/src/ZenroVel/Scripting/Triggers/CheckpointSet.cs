/*
 * Script trigger for checkpoint events that matches when the parameter equals the name of the
 * owning script's quest package.
 */
using UnityEngine;

using ZenroVel.Scripting;
using UnityEngine.SceneManagement;

namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTrigger]
    public class CheckpointSet : GameScript.ScriptTrigger
    {
        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnCheckpointSet;
        }

        public override string GetSummary()
        {
            return string.Format("Checkpoint: {0}", Checkpoint);
        }

        public override bool CheckParameters(string param)
        {
            // Requires a script with exactly one quest package; with no script, or with zero or
            // several packages, it never matches.
            if(script && script.questPackages.Count == 1) {
                return (param == script.questPackages [0].name);
            }

            return false;
        }
    }
}
