using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo;
using UnityEngine.UI;
using Zenmetor.Localization;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// Trigger a tutorial
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TutorialStart : GameScript.ScriptAction
    {
        /// <summary>
        /// the tutorial to start
        /// </summary>
        public string TutorialID;

        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.TutorialStart"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.TutorialStart"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.TutorialStart; }
        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <returns>a string representing the action</returns>
        public override string GetSummary()
        {
            // Shows the tutorial id that is passed to the OnTutorialStart trigger.
            return string.Format("Tutoral: {0}", TutorialID);
        }
        /// <summary>
        /// Triggers the specific tutorial
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The tutorial flag is set before the HUD lookups, so it is set even when those
            // lookups fail.
            StarButton.TutorialActive = true;

            // The OnTutorialStart trigger is queued, keyed by TutorialID, rather than run here.
            // Scripts listening for it start later, through the manager's queue.
            ScriptManager.Instance.QueueScriptTrigger(ScriptManager.TriggerType.OnTutorialStart, TutorialID, string.Empty);

            // "Hud Canvas" must match the scene object's name exactly. If it is missing, only the
            // flag and the trigger take effect.
            GameObject clothingGo = GameObject.Find("Hud Canvas");

            if (clothingGo == null)
            {
                return false;
            }

            // This path must stay the same as the one TutorialEnd uses to re-enable scrolling.
            Transform objTrans = clothingGo.transform.FindChild("ClothingShop/ObjectSelect/bg_cards/Cards");

            Transform cribTrans = clothingGo.transform.FindChild("CribShop/MainGroup/bg_cards/Cards");

            // Both card lists must be found. If either one is missing, neither scroll is disabled.
            if (objTrans == null || cribTrans == null)
            {
                return false;
            }

            ScrollRect objscroll = objTrans.GetComponent<ScrollRect>();

            ScrollRect cribscroll = cribTrans.GetComponent<ScrollRect>();            

            if (objscroll != null)
            {
                // Freezes the clothing card list while the tutorial runs. TutorialEnd turns it
                // back on.
                objscroll.enabled = false;
            }

            if (cribscroll != null)
            {
                // Freezes the crib card list in the same way.
                cribscroll.enabled = false;
            }     

            return false;
        }
        /// <summary>
        /// Returns a string representing the action
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>a string representing the action</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;

            Summary += FormatParameter("Tutorial ID", TutorialID, UseMarkup);

            return Summary;
        }
    }
}
