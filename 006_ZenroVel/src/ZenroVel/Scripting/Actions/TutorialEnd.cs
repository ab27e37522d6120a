using UnityEngine;
using static GameScript.Internal;
using pellaNo.Manager;
using pellaNo;
using Zenmetor.Localization;
using UnityEngine.UI;

namespace ZenroVel.Scripting.Actions
{
    /// <summary>
    /// Ends a tutorial sequence
    /// </summary>
    [GameScript.Internal.ScriptCategoriesAttribute(GameScript.Categories.Tutorial)]
    [ScriptAction]
    public class TutorialEnd : GameScript.ScriptAction
    {
        /// <summary>
        /// Returns <see cref="ScriptManager.ActionType.TutorialEnd"/>
        /// </summary>
        /// <returns>Returns <see cref="ScriptManager.ActionType.TutorialEnd"/></returns>
        public override ScriptManager.ActionType GetActionType() { return ScriptManager.ActionType.TutorialEnd; }
        /// <summary>
        /// Returns an empty string
        /// </summary>
        /// <returns>an empty string</returns>
        public override string GetSummary()
        {
            // This action has no parameters, so the summary is empty.
            return string.Empty;

        }
        /// <summary>
        /// Ends the tutorial sequence
        /// </summary>
        /// <param name="instance">script that triggered this action</param>
        /// <returns>false</returns>
        public override bool Execute(ScriptManager.ScriptInstance instance)
        {
            // The flag is cleared first, so it is cleared even when the HUD lookups below fail.
            StarButton.TutorialActive = false;

            // "Hud Canvas" must match the scene object's name exactly. If it is not found, the
            // tutorial flag is still cleared but scrolling is left as it was.
            GameObject clothingGo = GameObject.Find("Hud Canvas");

            if (clothingGo == null)
            {
                return false;
            }

            // This is the hierarchy path to the card list in the clothing shop. Renaming any
            // object along the path makes the lookup return null.
            Transform objTrans = clothingGo.transform.FindChild("ClothingShop/ObjectSelect/bg_cards/Cards");

            // This is the matching card list in the crib shop.
            Transform cribTrans = clothingGo.transform.FindChild("CribShop/MainGroup/bg_cards/Cards");

            // Both lists must be found. If either one is missing, neither scroll is re-enabled.
            if (objTrans == null || cribTrans == null)
            {
                return false;
            }

            // This step reverses TutorialStart, which disables the same two ScrollRects.
            ScrollRect objscroll = objTrans.GetComponent<ScrollRect>();

            ScrollRect cribscroll = cribTrans.GetComponent<ScrollRect>();

            if (objscroll != null)
            {
                // Re-enables dragging through the clothing cards after the tutorial.
                objscroll.enabled = true;
            }

            if (cribscroll != null)
            {
                // Re-enables dragging through the crib cards after the tutorial.
                cribscroll.enabled = true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string
        /// </summary>
        /// <param name="UseMarkup">if true, add markup. Default value: false</param>
        /// <returns>an empty string</returns>
        public override string ParametersAsVerboseString(bool UseMarkup = false)
        {
            string Summary = string.Empty;

            return Summary;
        }
    }
}
