/*
 * Drives one tab button in the offer list: it toggles selected and unselected visuals, shows an
 * offer's title and remaining time through string events, and on click hands its stored index back
 * to the owning OfferSalesView.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class OfferSalesTabItemView : MonoBehaviour {

	public GameObject SelectedState;
	public GameObject UnselectedState;
	public HudCurrencyView.StringEvent SetOfferName;
	public HudCurrencyView.StringEvent SetOfferExpiration;
	public UnityEngine.Events.UnityAction NotificationVisible;
	public UnityEngine.Events.UnityAction NotificationHidden;

	public OfferSalesView ParentView;

	int offerIndex;
	TimeSpan currentTimeSpan;

	public void SetData(OfferSalesView parentView, int offerIndex)
	{
		ParentView = parentView;
		this.offerIndex = offerIndex;
	}

	public void SetSelectedState(bool isSelected)
	{
		SelectedState.SetActive(isSelected);
		UnselectedState.SetActive(!isSelected);
	}

	public void SetOfferData(OfferSalesData offerData)
	{
		SetOfferName.Invoke(offerData.offerTitle);
		// Remaining time is expiration minus the current time, truncated to whole seconds and cast
		// to uint.
		SetOfferExpiration.Invoke(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)(offerData.expiration - gtHelpers.GetCurrentTimeDateTime()).TotalSeconds));
	}

	public void UpdateTimer(TimeSpan timeSpawn)
	{
		if (timeSpawn != currentTimeSpan)
			SetOfferExpiration.Invoke(gtHelpers.SecondsDurationInFriendlyReallyShort((uint)timeSpawn.TotalSeconds).ToUpper());
	}

	public void OnClicked()
	{
		// ChangeOffer raises the parent's OfferTabClicked event with this index.
		ParentView.ChangeOffer(offerIndex);
	}
}
