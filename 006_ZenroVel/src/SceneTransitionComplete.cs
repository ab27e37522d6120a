/// <summary>
/// Trigger for the end of a scene transition, which can optionally be narrowed to a single scene.
/// </summary>
[ScriptCategories(GameScript.Categories.SceneTransitions)]
[ScriptTriggerAttribute()]
public class SceneTransitionComplete : GameScript.ScriptTrigger
{
    public string SceneName;
    public bool IgnoreSceneNameParameter = true;

    public override ScriptManager.TriggerType GetTriggerType() { return ScriptManager.TriggerType.OnSceneTransitionComplete; }

    public override string GetSummary() { return string.Empty; }

    /// <summary>
    /// With the defaults every scene matches. Clearing the ignore flag and setting SceneName to
    /// "Town" accepts only the param "Town".
    /// </summary>
    public override bool CheckParameters(string param) { return IgnoreSceneNameParameter || string.IsNullOrEmpty(SceneName) || param == SceneName; }
}
