/*
 * Sets the HUD location view's override scene name by walking from the game manager to its UI
 * scene manager, then the HUD, then the location view. Each link is checked in that order. The
 * first missing link logs its own script error and ends the action without changing anything.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using UnityEngine;
    using pellaNo;
    using pellaNo.Manager;

    [ScriptAction]
    [ScriptCategories(Categories.SceneTransitions)]
    public class SetOverrideLocation : ScriptAction
    {
        public string SceneName;

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetLocationOverride;
        }

        public override string GetSummary()
        {
            return string.Format("Set Override Location: {0}", SceneName);
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            UISceneManager sceneManager = gtGameManager.instance.GetComponent<UISceneManager>();
    
            // The UI scene manager must be a component on the same object as the game manager.
            if (sceneManager == null)
            {
                ScriptManager.Instance.LogScriptError("Unable to Find UI Scene Manager in game manager", instance);
                return false;
            }

            if (sceneManager.Hud == null)
            {
                ScriptManager.Instance.LogScriptError("Hud is not loaded", instance);
                return false;
            }

            if (sceneManager.Hud.Location == null)
            {
                ScriptManager.Instance.LogScriptError("Hud does not contain location view", instance);
                return false;
            }
            // SceneName is written as given; an empty or null value is not checked here.
            sceneManager.Hud.Location.OverrideLocation = SceneName;

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string temp = string.Empty;

            temp += FormatParameter("Location Override", SceneName, UseMarkup);

            return temp;
        }
    }
}
