/*
 * Drives one purchase button in the store or in a popup. One of the three Setup methods stores the
 * cost, reward and product, then fills the bonus flag, image and price labels. OnClickOption
 * either starts a real-money purchase through StarIAPValidator or, for in-game currency the player
 * can afford, opens a confirm dialog whose BUY button calls MakePurchase. MakePurchase spends the
 * cost, grants the reward, closes the dialog and logs sink and source analytics. A Setup call must
 * come before any click, because OnClickOption reads cost.
 */
using UnityEngine;

using UnityEngine.UI;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using Zenmetor.IAP;

public class StarIAPOption : MonoBehaviour {
    public Text centeredCostText;
    public Text currencyCostText;
    public GameObject premCostIcon;
    public Text rewardText;
    public Image itemImage;
    public StarSpriteBundleLoader imageLoader;
    public StarUIImage uiImage;
    public GameObject bonusFlag;
    public Text bonusPctText;
    public Text localizedMoreText;

    /// <summary>
    /// Only SetupPopupOption sets these two flags to true or to its argument; they are read only by
    /// the analytics calls.
    /// </summary>
    private bool fromPopup = false;
    private bool valuePack = false;
    private ChatCostItem cost;
    private ChatCostItem reward;
    private Product associatedProduct;

    void Awake () {   
    }
    
    void Start () {}
    
    void Update () {}

    private void DisplayCurrencyReward(ChatCostItem reward_data) {
        // The reward value is shown with a plus sign, so a value of 500 displays "+500".
        rewardText.text = "+" + reward_data.costValue.ToString();
    }

    private void DisplayCurrencyCost(ChatCostItem cost_data, bool isSubscription) {
        
        premCostIcon.SetActive(cost_data.costName == "prem");
                
        // A "real" cost takes its price from the store's valid product list when the identifier is
        // there, otherwise from the product's own price string, and "no_price" if that is null.
        if (cost_data.costName == "real") {
            if (associatedProduct != null) {
                centeredCostText.gameObject.SetActive(true);
                currencyCostText.text = string.Empty;
                currencyCostText.gameObject.SetActive(false);

                if (AIAPManager.Instance.ValidProducts.ContainsKey(associatedProduct.productIdentifier)) {
                    centeredCostText.text = AIAPManager.Instance.ValidProducts[associatedProduct.productIdentifier].Price;
                } else {
                    centeredCostText.text = associatedProduct.priceAsString ?? "no_price";
                }
            }

            if (isSubscription) {
                // A subscription gets a monthly suffix, so "$4.99" becomes "$4.99/mo".
                centeredCostText.text += "/mo";
            }
        } else {
            // Any other currency shows its numeric value in the side label and hides the centered
            // price.
            currencyCostText.gameObject.SetActive(true);
            currencyCostText.text = cost_data.costValue.ToString();

            centeredCostText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This overload assigns the sprite directly. A bonus of 20 shows "20%" with the localized
    /// "iap_more" text, and a bonus of zero or less hides the flag.
    /// </summary>
    public void SetupOption(Sprite bgImage, ChatCostItem costVal, ChatCostItem rewardVal, int pctBonus, int subscriptionReward, Product productData) {
        cost = costVal;
        reward = rewardVal;
        associatedProduct = productData;

        fromPopup = false;

        if (pctBonus > 0) {
            bonusFlag.SetActive(true);
            bonusPctText.text = pctBonus.ToString() + "%";
            localizedMoreText.text = gtVariableTable.GetString("iap_more");
        } else {
            bonusFlag.SetActive(false);
        }

        itemImage.sprite = bgImage;

        DisplayCurrencyCost(costVal, subscriptionReward > 0);
        DisplayCurrencyReward(rewardVal);
    }

    /// <summary>
    /// This overload loads the image by name, preferring imageLoader over uiImage; if both are
    /// null, the image is left as it was.
    /// </summary>
    public void SetupOption(string bgImageName, ChatCostItem costVal, ChatCostItem rewardVal, int pctBonus, int subscriptionReward, Product productData) {
        cost = costVal;
        reward = rewardVal;
        associatedProduct = productData;

        fromPopup = false;

        if (pctBonus > 0) {
            bonusFlag.SetActive(true);
            bonusPctText.text = pctBonus.ToString() + "%";
            localizedMoreText.text = gtVariableTable.GetString("iap_more");
        } else {
            bonusFlag.SetActive(false);
        }
		
		if (imageLoader != null) {
			imageLoader.SetImage("iap_options", bgImageName, "Images/iap_options/source", null, true);
		} else if (uiImage != null) {
			uiImage.SwapSprite(bgImageName);
		}

        DisplayCurrencyCost(costVal, subscriptionReward > 0);
        DisplayCurrencyReward(rewardVal);
    }

    /// <summary>
    /// In the popup the value tag shows two localized strings instead of a percentage, and
    /// fromPopup marks later analytics events as "popup".
    /// </summary>
    public void SetupPopupOption(string bgImageName, ChatCostItem costVal, ChatCostItem rewardVal, bool showValueTag, int subscriptionReward, Product productData, bool isValuePack = false) {
        fromPopup = true;

        valuePack = isValuePack;

        cost = costVal;
        reward = rewardVal;
        associatedProduct = productData;

        if (showValueTag) {
            bonusFlag.SetActive(true);
            bonusPctText.text = gtVariableTable.GetString("iap_flag_top");
            localizedMoreText.text = gtVariableTable.GetString("iap_flag_bottom");
        } else {
            bonusFlag.SetActive(false);
        }

        DisplayCurrencyCost(costVal, subscriptionReward > 0);
        DisplayCurrencyReward(rewardVal);
		
		if (imageLoader != null) {
			imageLoader.SetImage("iap_options", bgImageName, "Images/iap_options/source", null, true);
		} else if (uiImage != null) {
			uiImage.SwapSprite(bgImageName);
		}
    }

    public void OnClickOption() {
        if (cost.costName == "real") 
        {   
            // With no product attached, only an error dialog is shown and nothing is logged.
            if (associatedProduct == null) {
                StarDialogManager.Instance.SetupDialog("Uh oh!", "You can't make in-app purchases in the editor!", "Okay", null, null, null, -1, -1f);
                return;
            }

            // The purchase attempt starts before analytics. The click event looks the product up
            // in clientProducts by identifier and casts the price to int, so 4.99 is logged as 4.
            StarIAPValidator.Instance.AttemptPurchase(associatedProduct.productIdentifier, null);

            // Propagate selection event to analytics
            if (StarAnalytics.exists()) {
                StarAnalyticsEvents.IAPPurchaseClickedEvent(fromPopup ? "popup" : "store", associatedProduct.productIdentifier,
                                                            StarIAPValidator.Instance.clientProducts[associatedProduct.productIdentifier].reward.costName,
                                                            (int) associatedProduct.price);

                if (fromPopup) {
                    StarAnalyticsEvents.IAPOOCSelectEvent("popup", associatedProduct.productIdentifier,
                                                          StarAnalyticsEvents.GetAnalyticsIAPtype(reward.costName), valuePack);
                }
            }

            return;
        }
        
        // If we've got enough, go to the confirm dialog
        if (StarPlayerInfo.Instance.CheckCost(cost)) 
        {
            // The back-key callback is cleared before the confirm dialog opens. If the player
            // cannot afford the cost, the click does nothing.
            BackKeyManager.Instance.EditDialogCallBack(null);
            // Cancelling passes no callback, so only BUY leads to MakePurchase.
            StarDialogManager.Instance.SetupDialogDoubleButton("Accept Purchase?", "Buy " + reward + " for " + cost + "?", "BUY", "CANCEL",
                                                                MakePurchase, null, null, null, -1, -1f);
        } 
    }
    
    public void MakePurchase(object unused) {
        
        // The currency to spend is identified by the hashed cost name.
        StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash(cost.costName), cost.costValue, null);

        // The reward is granted right after spending, with no wait for any result.
        onPurchaseCallback(true,null);

        // The source label depends on the loaded scene name: "STORE" in iap_store and "OOC_POPUP"
        // anywhere else.
        string source = Application.loadedLevelName == "iap_store" ? "STORE" : "OOC_POPUP";
        
        if (StarAnalytics.exists() && associatedProduct != null) {
            StarAnalyticsEvents.SinkEvent(    cost.costName, source,
                                associatedProduct.productIdentifier, source, cost.costValue, 
                                "self");
        } else {
            // Without analytics or a product, the labels are built from the reward; a "gold"
            // reward of 100 gives "gold_pack" and "gold_pack100".
            StarAnalyticsEvents.SinkEvent(    cost.costName, reward.costName + "_pack",
                                reward.costName, reward.costName + "_pack" + reward.costValue, cost.costValue,
                                "self");
        }

        if (StarAnalytics.exists() && associatedProduct != null) {
            StarAnalyticsEvents.SourceEvent(reward.costName, source, associatedProduct.productIdentifier, reward.costValue);
        } else {
            StarAnalyticsEvents.SourceEvent(reward.costName, reward.costName + "_pack" + reward.costValue, reward.costName, reward.costValue);
        }
    }
    
    /// <summary>
    /// Neither argument is read. The method grants the stored reward, hides the dialog and reshows
    /// the need-currency popup's last attempt.
    /// </summary>
    private void onPurchaseCallback(bool succesful, object dataCallback) {
        
        StarPlayerInfo.Instance.Reward(reward.costName, reward.costValue);
        
        StarDialogManager.Instance.Hide();

        StarDialogManager.Instance.m_NeedCurrencyPopup.ShowLastAttempt();
    }
}
