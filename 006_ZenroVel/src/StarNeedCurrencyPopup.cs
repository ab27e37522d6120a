/*
 * Shows a popup when the player can't afford a spend, offering two purchase packages read from
 * variable-table lists, a jump to the IAP store and a video offer. SetupPopup is the entry point.
 * Option A is the first package of the same currency whose amount covers the shortfall, and option
 * B is the first default with a different name. The popup is parented under the store canvas when
 * one exists, otherwise under hudCanvas, and is then animated. isOpen and the curr/last spend
 * fields carry state between calls, so a request made while open can fold in an earlier cost, and
 * ShowLastAttempt can restore the previous request. HidePopup clears isOpen, drops the back-key
 * entry and animates out before deactivating.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo;

public class StarNeedCurrencyPopup : MonoBehaviour
{

	public Text titleText;
	public StarIAPOption optionA;
	public StarIAPOption optionB;
	public GameObject optionPrefab;
	public RectTransform optionAAnchor;
	public RectTransform optionBAnchor;

	public Button videoButton;
	public Button videoButtonDisabled;
	public GameObject noVideosTooltip;

	public GameObject iconPrem;

	public GameObject iconCash;

	public GameObject iconEnergy;

	public GameObject hudCanvas;

	/// <summary>
	/// Set by SetupPopup to record which canvas it parented under; SetChildOfHudCanvasAndHide moves
	/// the popup back to hudCanvas only when this is true.
	/// </summary>
	bool isChildOfIAPStore = false;
	bool isOpen;

	Animator animator;
	StarVideoAds videoAdController;
	/// <summary>
	/// lastSpendAttempt and prevPlayerCurrencyAmt hold the request shown before the current one,
	/// for ShowLastAttempt; the curr fields hold the request on screen.
	/// </summary>
	ChatCostItem lastSpendAttempt;
	int prevPlayerCurrencyAmt;
	ChatCostItem currSpendAttempt;
	int currPlayerCurrencyAmt;

    void Awake()
    {
        // Options wired in the inspector are kept; missing ones are built from optionPrefab, and
        // stay null when no prefab is set.
        if(optionA == null){
            InstantiateOption(ref optionA, optionAAnchor);
        }
        if(optionB == null){
            InstantiateOption(ref optionB, optionBAnchor);
        }
        animator = GetComponent<Animator>();
    }

    void InstantiateOption(ref StarIAPOption option, RectTransform anchor){
        if( optionPrefab != null){
            GameObject iapOption = GameObject.Instantiate(optionPrefab);
                RectTransform iapTrans = iapOption.transform as RectTransform;
                iapTrans.SetParent(anchor);
                // SetParent keeps the world transform by default, so the option is stretched over
                // its anchor's full rect and its scale, rotation and position are reset
                // afterwards.
                iapTrans.anchorMin = new Vector2(0, 0);
                iapTrans.anchorMax = new Vector2(1, 1);
                iapTrans.localScale = Vector3.one;
                iapTrans.localRotation = Quaternion.identity;
                iapTrans.localPosition = Vector3.zero;
                option = iapOption.GetComponent<StarIAPOption>();
        }
    }

    void OnEnable()
    {
        if (StarGameManager.Instance != null)
            videoAdController = StarGameManager.Instance.GetComponent<StarVideoAds>();

        SetVideoActive();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetVideoActive()
    {
        bool show = false;
        if (videoAdController != null) 
        {
            show = videoAdController.HasVideoOffers();
        }

        // Exactly one of the two buttons is shown; with no controller the disabled one appears.
        Safe.SetActive(videoButton, show);
        Safe.SetActive(videoButtonDisabled, !show);
    }


    public void GoToIAPStore()
    {
        // Currency names other than these three leave iapStoreContext unchanged.
        switch(currSpendAttempt.costName)
        {
            case"prem":
                StarGameManager.Instance.iapStoreContext = (int) StarIAPShelfUI.ECurrency.PREM;
            break;
            case"cash":
                StarGameManager.Instance.iapStoreContext = (int)StarIAPShelfUI.ECurrency.CASH;
            break;
            case"energy":
                StarGameManager.Instance.iapStoreContext = (int) StarIAPShelfUI.ECurrency.ENERGY;
            break;
        }
        // A parent named iapStoreCanvas means SetupPopup found the store open, so the store's tab
        // is switched in place instead of raising the open event.
        if( transform.parent != null && transform.parent.gameObject.name == "iapStoreCanvas")
        {
        	StarIAPTabController iapStore = transform.parent.GetComponentInChildren<StarIAPTabController>();
        	if(iapStore != null)
            {
                iapStore.LoadContextTab();
            }
        }else{
        	gtGameManager.instance.EventHandler.Raise(new pellaNo.gtEvent(StarIAPEntryPoint.Event.Open));
        }
        // Cleared so ShowLastAttempt can't bring back an earlier request after the player has gone
        // to the store.
        lastSpendAttempt = null;
        HidePopup();
    }


    public void ShowV4VCVideo()
    {
        if (videoAdController != null)
        {
            videoAdController.OnClickVideoOffer();
        }
    }

    private string GetColumnNameForSmallestCoveringPackage(string currencyName, int costDifference, bool findSubscription = false)
    {
        const int COSTS_COL = 2;
        const int REQ_SUB_COL = 4;

        string varBase = "iap_" + currencyName;
        SList optionsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(varBase + ":options"));

        for (int i = 0; i < optionsList.numItems; i++)
        {
            int hashVal = gtHelpers.Hash(varBase + ":" + optionsList[i]);
            // The default call keeps only rows whose column 4 is "0"; with findSubscription true,
            // only rows with any other value there are kept.
            if ((gtVariableTable.ListManager.GetItemAtIndex(hashVal, REQ_SUB_COL) == "0") == findSubscription)
            {
                //ignore rows depending on if its a subscription or not.
                continue;
            }

            ChatCostItem iapUnlock = new ChatCostItem(gtVariableTable.ListManager.GetItemAtIndex(hashVal, COSTS_COL));
            if (iapUnlock.costName != currencyName)
            {
                continue;
            }
            else
            {
                //We need to return the first option that is equal or greater than the difference
                //These options are sorted in the Design Doc by cost at the time of writing this function.
                if (iapUnlock.costValue >= costDifference)
                {
                    // Returns the first row in list order whose cost covers the difference. With
                    // rows costing 10, 50 and 100 and a difference of 30, it returns the 50 row; a
                    // difference of zero or less takes the first row of this currency. The result
                    // is empty when no row covers the difference.
                    return optionsList[i];
                }
            }

        }
        return string.Empty;
    }

    private string GetOptionNameForDefault(string currencyName, string firstOptionName)
    {
        string varBase = "out_of_currency_defaults:" + currencyName;
        SList optionsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(varBase));

        for (int i = 0; i < optionsList.numItems; i++)
        {
            // Skips option A's name so the two options differ; returns empty when the list is
            // empty or holds only that name.
            if (optionsList[i] != firstOptionName)
            {
                return optionsList[i];
            }
        }
        return string.Empty;
    }

    /**
     * \brief Setup the two options for player to click on, and display the PNC Popup.
     * */
	public void SetupPopup(ChatCostItem spendAttempt, int playerCurrencyAmt)
    {
		bool currentlyOpen = false;
		if(isOpen){
			currentlyOpen = true;
            // The new cost absorbs lastSpendAttempt's cost when the currency matches, which
            // changes the caller's ChatCostItem. Trace: the first open clears the history; the
            // second call finds it null and stores the first request; the third call adds the
            // first request's cost, and the second request becomes the history.
            if(lastSpendAttempt != null && spendAttempt.costName == lastSpendAttempt.costName){
				spendAttempt.costValue += lastSpendAttempt.costValue;
			}
			lastSpendAttempt = currSpendAttempt;
			prevPlayerCurrencyAmt = currPlayerCurrencyAmt;
		}else
        {
			// A fresh open drops any history, so ShowLastAttempt then has nothing to restore.
			lastSpendAttempt = null;
			prevPlayerCurrencyAmt = 0;
		}
		
		
		currSpendAttempt = spendAttempt;
		currPlayerCurrencyAmt = playerCurrencyAmt;
		isOpen = true;

        // The shortfall passed below is cost minus holdings: a cost of 120 with 80 held looks for
        // a package of at least 40.
        string varBase = "iap_" + spendAttempt.costName;

        //Calculate Smallest Covering option for options A:
        string columnNameOptionA = GetColumnNameForSmallestCoveringPackage(spendAttempt.costName, spendAttempt.costValue - playerCurrencyAmt);
        SList iPhoneOptionA = gtVariableTable.ListManager.GetList(gtHelpers.Hash(varBase + ":" + columnNameOptionA));

        //Get the second option name that matches the specifications of the coresponding currency.
        string columnNameOptionB = string.Empty;
        columnNameOptionB = GetOptionNameForDefault(spendAttempt.costName, columnNameOptionA);
        SList iPhoneOptionB = gtVariableTable.ListManager.GetList(gtHelpers.Hash(varBase + ":" + columnNameOptionB));

        //Setup Product for each option to query price from app stores.
        Zenmetor.IAP.Product productA = StarIAPValidator.Instance.GetProductFromOptionName(spendAttempt.costName, columnNameOptionA);
        Zenmetor.IAP.Product productB = StarIAPValidator.Instance.GetProductFromOptionName(spendAttempt.costName, columnNameOptionB);

		titleText.text = string.Format(gtVariableTable.GetString("iap_popup_title"), gtVariableTable.GetString(spendAttempt.costName)).ToUpper();

		GameObject iapCanvas = GameObject.Find("iapStoreCanvas");
        if(iapCanvas != null)
        {
            // Passing false keeps local values rather than world ones. Zero offsets make the rect
            // match its anchors, and moving to last sibling draws it above the store's other
            // children.
            gameObject.transform.SetParent(iapCanvas.transform, false); // reset scale etc
            gameObject.transform.SetAsLastSibling();
            ((RectTransform)gameObject.transform).offsetMax = Vector2.zero;
            ((RectTransform)gameObject.transform).offsetMin = Vector2.zero;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localRotation = Quaternion.identity;
            isChildOfIAPStore = true;
        }else{
            gameObject.transform.SetParent(hudCanvas.transform, false); // reset scale etc
            ((RectTransform)gameObject.transform).offsetMax = Vector2.zero;
            ((RectTransform)gameObject.transform).offsetMin = Vector2.zero;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localRotation = Quaternion.identity;
            isChildOfIAPStore = false;
        }
        // We've loaded the popup, so activate it
        gameObject.SetActive(true);
        // Registers HidePopup as the back-key action; HidePopup removes it again.
        BackKeyManager.Instance.AddToStack(this.gameObject, this.HidePopup);

        AAdsManager.Instance.RequestPreloadVideoAds();
		
		// A popup that was already open plays options_changed instead of animating in again.
		if(currentlyOpen){
			animator.SetTrigger("options_changed");
		}else{
			animator.SetTrigger("animate_in");
		}

        // Each option row is read by position: columns 0, 1 and 2, then column 4 parsed as an
        // integer; only option B gets the extra true flags.
        optionA.SetupPopupOption(iPhoneOptionA[0], new ChatCostItem(iPhoneOptionA[1]), new ChatCostItem(iPhoneOptionA[2]), false, int.Parse(iPhoneOptionA[4]), productA);
        optionB.SetupPopupOption(iPhoneOptionB[0], new ChatCostItem(iPhoneOptionB[1]), new ChatCostItem(iPhoneOptionB[2]), true, int.Parse(iPhoneOptionB[4]), productB, true);

        Safe.SetActive(iconPrem, (currSpendAttempt.costName == "prem"));
        Safe.SetActive(iconCash, (currSpendAttempt.costName == "cash"));
        Safe.SetActive(iconEnergy, (currSpendAttempt.costName == "energy"));

        // Analytics records option A's name and the same shortfall used to pick it.
        StarAnalyticsEvents.IAPOOCEvent("popup", columnNameOptionA, spendAttempt.costValue - playerCurrencyAmt, StarAnalyticsEvents.GetAnalyticsIAPtype(spendAttempt.costName));
	}

	public void SetChildOfHudCanvasAndHide()
    {
        // This SetParent keeps world position, so local position is zeroed as well before the
        // popup is moved to the top of the HUD.
        if(isChildOfIAPStore){
            gameObject.transform.SetParent(hudCanvas.transform);
            ((RectTransform)gameObject.transform).offsetMax = Vector2.zero;
            ((RectTransform)gameObject.transform).offsetMin = Vector2.zero;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.SetAsLastSibling();
        }

        if (gameObject.activeSelf)
        {
            HidePopup();
        }
	}

	public void ShowLastAttempt(){
		// Clearing isOpen sends SetupPopup down its fresh-open path, which plays animate_in and
		// clears the history, so only one step back is possible.
		isOpen = false;
		if(lastSpendAttempt != null){
			SetupPopup(lastSpendAttempt, prevPlayerCurrencyAmt);
		}else{
			HidePopup();
		}
	}

	// Dismiss the popup
    public void HidePopup()
    {
		isOpen = false;
        Safe.SetActive(noVideosTooltip, false);

        // Unity can't run a coroutine on an inactive object, so a popup that is already hidden
        // only has its state and back-key entry cleared.
        if (gameObject.activeSelf)
        {
            StartCoroutine(AnimateOut());
        }

        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    private IEnumerator AnimateOut()
    {
        animator.SetTrigger("animate_out");
        // Polls once per frame until layer 0 reaches the state named hidden, then deactivates the
        // object.
        while (!animator.GetCurrentAnimatorStateInfo(0).IsName("hidden"))
        {
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
