/*
 * Tutorial action that shows the game-mode selection screen by creating the Game Mode Canvas
 * prefab under the HUD, unless a game mode is already stored.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using pellaNo;
    using pellaNo.Manager;
    using UnityEngine;

    [ScriptAction]
    [ScriptCategories(Categories.Tutorial)]
    public class ShowGameModeUI : ScriptAction
    {
        public override string GetSummary()
        {
            return string.Empty;
        }

        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.ShowGameModeSelection;
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // if the variable is already set, this was played too late, don't show
            int gameMode = gtVariableTable.GetValue(gtHelpers.Hash("game_mode"));
            // A stored game_mode of zero or less means none is set yet; any positive value skips
            // the screen.
            if (gameMode <= 0)
            {
                GameObject go = Resources.Load<GameObject>("Prefabs/Game Mode Canvas");
                GameObject group = Object.Instantiate(go);

                UISceneManager sceneManager = gtGameManager.instance.GetComponent<UISceneManager>();
                // Passing false keeps the canvas's local layout instead of preserving its world
                // position under the new parent.
                group.transform.SetParent(sceneManager.Hud.transform, false);

                GameModeManager gme = group.GetComponentInChildren<GameModeManager>();
            }
            return false;
        }
    }
}
