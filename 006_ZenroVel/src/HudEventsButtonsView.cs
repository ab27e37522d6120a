/*
 * HUD view for the offer and Wk event buttons. Its update methods refresh each button's expiration
 * text and remember the latest offer or event. Its click methods raise the matching open events
 * for subscribers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudEventsButtonsView : BaseView
{
    public Button OffersButton;
    public GameObject WkEventButtons;
    /// <summary>
    /// Per the tooltip, 0 means not started, 1 started and 2 collect.
    /// </summary>
    [Tooltip("0: not started, 1: started, 2: collect")]
    public HudCurrencyView.IntEvent WkEventMode;
    public UnityEvent OnOnlyBrandsAvailable;
    public UnityEvent OnOffersAvailable;

    TelrotecOneTimeSaleManager.SaleEvent OfferKey;
    TelrotecEventManager.Event wkEventKey;
    public Text offerButtonsText;
    public Text WkEventsButtonsText;
    
    public event System.Action OpenOfferButtonClicked;
	public event System.Action OpenEventButtonClicked;

    private void Awake()
    {
        NeverDisabled = true;
    }


    public void UpdateOfferButton(string expirationTime, TelrotecOneTimeSaleManager.SaleEvent offer)
    {
        // The label is assigned only when the string differs; a missing label is skipped, but the
        // offer is still stored.
        if (offerButtonsText != null && offerButtonsText.text != expirationTime)
        {
            offerButtonsText.text = expirationTime;
        }

        OfferKey = offer;
    }

    public void UpdateWeekendButton(string expirationTime, TelrotecEventManager.Event wkEvent)
    {
        if (WkEventsButtonsText != null && WkEventsButtonsText.text != expirationTime)
        {
            WkEventsButtonsText.text = expirationTime;
        }

        wkEventKey = wkEvent;
    }

    public void OfferClicked()
    {
        // Safe.FireAction raises the click events, which may have no subscribers.
        Safe.FireAction(OpenOfferButtonClicked);
    }
    public void EventClicked()
    {
        Safe.FireAction(OpenEventButtonClicked);
    }




    public override BaseView.ValidationViewInfo Validate()
	{
		return new BaseView.ValidationViewInfo();
	}
}
