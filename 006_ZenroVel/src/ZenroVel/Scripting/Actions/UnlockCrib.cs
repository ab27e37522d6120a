using UnityEngine;
using pellaNo.Objects;
using pellaNo;
using ZenroVel.Scripting.Types;
using pellaNo.Manager;
using static GameScript.Internal;
using static GameScript;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// A script action to unlock a crib
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.PlayerStats)]
    [GameScript.Internal.ScriptActionAttribute]
    public class UnlockCrib : GameScript.ScriptAction
    {
        /// <summary>
        /// Stores a cost selector
        /// </summary>
        public static DialogOptionCostSelection cost;
        /// <summary>
        /// The crib to unlock
        /// </summary>
        public CribSelector crib;

        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <returns>a string representing the action</returns>
        public override string GetSummary()
        {
            // This is fixed text and does not name the crib.
            return "Unlock Crib";
        }

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.UnlockCrib"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.UnlockCrib"/></returns>
        public override ScriptManager.ActionType GetActionType()
        {
            return ScriptManager.ActionType.UnlockCrib;
        }

        /// <summary>
        /// A script action to unlock a crib
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The crib is added to the player before any analytics are logged.
            StarPlayerInfo.Instance.AddCrib(crib.cribID);

            // The cost is static and shared by every UnlockCrib action. It is zeroed after being
            // logged, so a given price is reported once; later free unlocks log no sink event.
            if (cost.cost != 0)
            {
                StarAnalyticsEvents.SinkEvent(cost.currency, "CribPurchase", crib.cribName, "CribPurchase", cost.cost);
                cost.cost = 0;
            }

            // The grid and the chat are notified only when a ChatWrapper exists.
            if (ChatWrapper.Instance != null)
            {
                // The first IsoGrid found in the scene is notified, if there is one.
                IsoGrid grid = GameObject.FindObjectOfType<IsoGrid>();
                if (grid != null)
                {
                    grid.HandleCribPurchased();
                }
                ChatWrapper.Instance.HandleCribPurchased();
            }
            // The source event is logged on every unlock, including free ones.
            StarAnalyticsEvents.ItemSourceEvent("crib", "CribPurchase", crib.cribName);
            return false;
        }
    }
}
