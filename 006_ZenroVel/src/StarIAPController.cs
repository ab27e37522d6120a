/*
 * Fills a store panel with purchase options for the selected tab. Awake asks the validator to
 * validate products if it has none yet, and starts loading the image bundle the options use. Start
 * raises an overlay-opened event and hooks the back key to the panel's close button. OnDestroy
 * undoes both. OnTypeSelection reads lists keyed by the tab's csvName and maps each product, by
 * position, onto a child option view of the container.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Manager;
using pellaNo.GameSystems;

public class StarIAPController : MonoBehaviour
{
    /// <summary>
    /// Name of the asset bundle loaded in Awake; it holds the images the option views show.
    /// </summary>
    private static readonly string imageBundleName = "iap_options";

    /// <summary>
    /// Its children are the option views. Child i shows product i of the selected tab.
    /// </summary>
    public Transform iapOptionContainer;

    // Use this for initialization
    void Awake()
    {   
        if(StarIAPValidator.Instance != null)
        {
            // Validation runs only when no valid products are cached yet. Reopening the store
            // after a successful validation does not repeat it.
            if(StarIAPValidator.Instance.validProducts == null || StarIAPValidator.Instance.validProducts.Count == 0)
            {
                StarIAPValidator.Instance.ValidateProducts();
            }
        }
        // The coroutine only waits on the bundle manager's load. It is started from Awake so the
        // load begins before any tab is picked.
        StartCoroutine(LoadOptionAssets());
    }

    // Use this for initialization
    void Start()
    {
        gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Opened);

        transform.Find("RestoreButton").gameObject.SetActive(false);
        // The back key invokes the onClick of the CloseButton found two levels up, so Back behaves
        // like pressing that button. OnDestroy removes this entry from the stack again.
        BackKeyManager.Instance.AddToStack(this.gameObject, transform.parent.parent.Find("CloseButton").GetComponent<Button>().onClick.Invoke);
    }

    void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RaiseEvent(EOverlayMenu.Closed);
        BackKeyManager.Instance.RemoveFromStack(this.gameObject);
    }

    void Update()
    {
    
    }

    private IEnumerator LoadOptionAssets()
    {
        yield return StarAssetBundleManager.Instance.LoadAssetBundle(imageBundleName, false);
    }
    
    /// <summary>
    /// A missing StarIAPOption component is skipped quietly, so a container child without one stays
    /// active but blank.
    /// </summary>
    private void SetupOption(StarIAPOption option, iapProductData productData)
    {
        if(option != null)
        {
            option.SetupOption(productData.spriteName, productData.cost, productData.reward, productData.percentBonusFlag, productData.subscriptionReward, productData.getAssociatedProduct());
        }
    }
    
    /// <summary>
    /// Takes object so it can be wired to a generic selection event. Any argument that is not a
    /// StarIAPTab is ignored.
    /// </summary>
    public void OnTypeSelection(object iapTab)
    {
        if(!(iapTab is StarIAPTab))
            return;

        StarIAPTab currentTabScript = iapTab as StarIAPTab;
        string selectedTab = currentTabScript.csvName;

        // Product names come from the list "<csvName>:options". Each name then keys its own list
        // "<csvName>:<name>" with that product's fields.
        SList productsList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(selectedTab + ":options"));

        SList productsIDList = null;

        // The store-ID list is optional. Without it, every option is shown and no validation check
        // is made.
        if(gtVariableTable.ListManager.ListExists(gtHelpers.Hash(selectedTab + ":iap_id")))
        {
            productsIDList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(selectedTab + ":iap_id"));
        }

        // If the ID list and the options list differ in length, the method returns before touching
        // any option view. The panel keeps whatever the previous tab showed.
        if(productsIDList != null && productsIDList.numItems != productsList.numItems)
            return;
        
        int optionCounter = 0;
        // The counter moves forward once per child, so products line up with children by index.
        // For example, with 3 products and 5 children, children 3 and 4 are hidden.
        foreach(Transform optionTransform in iapOptionContainer)
        {   
            if(optionCounter >= productsList.numItems)
            {
                optionTransform.gameObject.SetActive(false);
                ++optionCounter;
                continue;
            }

            SList productIndividualList = gtVariableTable.ListManager.GetList(gtHelpers.Hash(selectedTab + ":" + productsList[optionCounter]));

            iapProductData productData = new iapProductData(productIndividualList, productsIDList == null? null : productsIDList[optionCounter]);


            // A product whose store ID fails validation is skipped without calling SetActive. Its
            // child keeps the active state it already had.
            if(productsIDList != null && !StarIAPValidator.Instance.productIsValid(productsIDList[optionCounter]))
            {
                ++optionCounter;
                continue;
            }

            optionTransform.gameObject.SetActive(true);
            StarIAPOption option = optionTransform.GetComponent<StarIAPOption>();

            SetupOption(option, productData);

            ++optionCounter;
        }
    }

    public void RestoreItems()
    {
		// Restore is requested only when no purchase transaction is in progress.
		if(StarIAPValidator.Instance != null && StarIAPValidator.Instance.IAPTransactionProcessing == false)
        {
            StarIAPValidator.Instance.RestorePurchases();
        }
    }

}
