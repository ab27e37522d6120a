/*
 * Opens the HUD's clothing shop from a script by passing true to its Open call. It reports the
 * same fixed text for both its summary and its verbose parameters.
 */
namespace ZenroVel.Scripting.Actions
{
    using static GameScript;
    using UnityEngine;
    using pellaNo;
    using pellaNo.Manager;

    [ScriptAction]
    [ScriptCategories(Categories.Clothing)]
    public class ShowClothingShop : ScriptAction
    {
        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.SetLocationAvailability;
        }

        public override string GetSummary()
        {
            return "Show Clothing Shop";
        }

        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // There are no null checks here: the game manager must carry a UI scene manager whose
            // HUD and clothing shop are loaded.
            UISceneManager sceneManager = gtGameManager.instance.GetComponent<UISceneManager>();
            sceneManager.Hud.clothingShop.Open(true);

            return false;
        }

        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            return "Show Clothing Shop";
        }
    }
}
