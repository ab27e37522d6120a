/*
 * Menu buttons use these entry points to open the in-app store on a given tab. Each public method
 * stores the wanted tab as an int on the game manager, raises the store's Open event, sends the
 * bank-launch interstitial placement, and logs which currency button was used when analytics
 * exists.
 */
using pellaNo;
using pellaNo.Manager;
using System;
using UnityEngine;

public class StarIAPEntryPoint : MonoBehaviour
{
	/// <summary>
	/// Event ids raised through the game manager's event handler. This file raises only Open.
	/// </summary>
	public enum Event
	{
		Open,
		Close,
	}

	// Use this for initialization

	void Start()
	{

	}

	// Update is called once per frame

	void Update()
	{

	}


	void OpenIAPStore()
	{

        gtGameManager.instance.EventHandler.Raise(new gtEvent(Event.Open, null));
        StarInterstitialAds.SendPlacement_BankLaunch();
	}

	public void OpenEnergyStore()
	{
		// The context is stored before OpenIAPStore raises the open event, so it is already in
		// place when the event goes out.
		StarGameManager.Instance.iapStoreContext = (int)StarPlayerInfo.IAPState.Energy;
		OpenIAPStore();
        if (StarAnalytics.exists())
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_energy");
	}

	public void OpenCashStore()
	{
		StarGameManager.Instance.iapStoreContext = (int)StarPlayerInfo.IAPState.Cash;
		OpenIAPStore();
        if(StarAnalytics.exists())
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_cash");
	}

	public void OpenPremiumStore()
	{
		StarGameManager.Instance.iapStoreContext = (int)StarPlayerInfo.IAPState.Premium;
		OpenIAPStore();
        if(StarAnalytics.exists())
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_hc");
	}
}
