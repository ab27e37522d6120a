/*
 * Script trigger for scene loads: with IgnoreSceneNameParameter true, the default, or an empty
 * SceneName every load matches; otherwise the parameter must equal SceneName exactly.
 */
using UnityEngine;


namespace ZenroVel.Scripting.Triggers
{
    [ScriptTrigger]
    [ScriptCategories(GameScript.Categories.Utility)]
    public class LoadLocation : GameScript.ScriptTrigger
    {
        public string SceneName;
        public bool IgnoreSceneNameParameter = true;

        public override ScriptManager.TriggerType GetTriggerType()
        {
            return ScriptManager.TriggerType.OnSceneLoad;
        }

        public override string GetSummary()
        {
            return string.Empty;
        }

        public override bool CheckParameters(string param)
        {
            return IgnoreSceneNameParameter || SceneName == string.Empty || param == SceneName;
        }
    }
}
