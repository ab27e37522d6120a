/*
 * Fires when a scene is exited. An empty or null SceneName matches every scene, otherwise param
 * must equal it exactly.
 */
namespace ZenroVel.Scripting.Triggers
{
    [ScriptCategories(GameScript.Categories.Utility)]
    [ScriptTriggerAttribute()]
	public class SceneExit : GameScript.ScriptTrigger
    {
        public string SceneName;

        public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnSceneExit; }

        public override string GetSummary() { return string.Empty; }

        public override bool CheckParameters(string param) { return string.IsNullOrEmpty(SceneName) || param == SceneName; }
	}
}
