/*
 * Subscription purchase window. Start reads the subscription product from StarIAPValidator and
 * shows its price. The subscribe and no-thanks handlers log analytics, then either start a
 * purchase or close the window. The purchase callback sets the subscriber flag and closes the
 * window on success. While enabled, the window sits on the back-key stack, where the back key
 * clicks its BtnNoThanks child.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenmetor.IAP;

public class RapSubscriptionWindow : MonoBehaviour {

	public Text costText;

	private Product subscriptionInfo;

	// Use this for initialization
	void Start () 
	{
		subscriptionInfo = StarIAPValidator.Instance.validProducts[StarIAPValidator.subscriptionProductID];
		costText.text = subscriptionInfo.priceAsString;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Disable() 
	{
		// Hides the parent rather than this object; that also disables this component, so
		// OnDisable pops it from the back-key stack.
		transform.parent.gameObject.SetActive(false);
	}

    public void OnEnable()
    {
        BackKeyManager.Instance.AddToStack(gameObject, transform.Find("BtnNoThanks").GetComponent<Button>().onClick.Invoke);
    }

    public void OnDisable()
    {
        BackKeyManager.Instance.RemoveFromStack(gameObject);
    }

	public void OnClickSubscribe()
	{
        if (StarAnalytics.exists())
        {
            // The price is cast to int for analytics, so 4.99 is reported as 4.
            StarAnalyticsEvents.IAPPurchaseClickedEvent("raps", subscriptionInfo.productIdentifier, "subscription", (int)subscriptionInfo.price);
        }
        StarIAPValidator.Instance.AttemptPurchase(subscriptionInfo.productIdentifier, HandleSubscribeOutcome);
	}

	public void OnNoThanks()
	{
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.IAPCancelClickedEvent("raps", subscriptionInfo.productIdentifier, "subscription", (int)subscriptionInfo.price);
        }
		Disable();
	}

	public void HandleSubscribeOutcome(bool success)
	{
		if (success) 
		{
			pellaNo.gtVariableTable.SetValue("is_subscriber", 1);
			Disable();
		} 
		else if (StarAnalytics.exists())
        {
            // A failed purchase is logged with the reason "cancel" and leaves the window open.
            StarAnalyticsEvents.IAPFailEvent("raps", subscriptionInfo.productIdentifier, "subscription", "cancel", (int)subscriptionInfo.price);
		}
	}
}
