/*
 * Premium counterpart of the soft currency view. SetrPremiumCurrency writes the label (through
 * NumbersText when present) and the baseline without raising events. UpdatePremiumCurrency raises
 * the events and checks for gains.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HudCrownsView : BaseView
{
	public HudCurrencyView.CurrencyRefs HardCurrencyReferences;

    public HudCurrencyView.IntEvent OnPremiumCurrencyUpdated;
    public UnityEvent OnGainedPremiumCurrency;

    private int currentPremiumCurrency;

	public int premiumCurrencyTestValue = 0;
	public void SetrPremiumCurrency(int newAmount)
	{
		if (HardCurrencyReferences != null && HardCurrencyReferences.AmountTxt != null)
		{
			NumbersText numbersText = HardCurrencyReferences.AmountTxt.gameObject.GetComponent<NumbersText>();
			if (numbersText != null) numbersText.Number = newAmount;
			else HardCurrencyReferences.AmountTxt.text = newAmount.ToString();
		}
		
		currentPremiumCurrency = newAmount;
	}

	public void UpdatePremiumCurrency(int newAmount)
	{
        OnPremiumCurrencyUpdated.Invoke(newAmount);

        // A gain needs a strictly larger amount while visible; the baseline is replaced either
        // way, so the next update compares with this one.
        if (newAmount > currentPremiumCurrency && IsVisible)
		{
            OnGainedPremiumCurrency.Invoke();
		}
		currentPremiumCurrency = newAmount;
	}

	/// <summary>
	/// Context menu entry that calls UpdatePremiumCurrency with premiumCurrencyTestValue from the
	/// Inspector.
	/// </summary>
	[ContextMenu("Test Currencies")]
	void TextCurrencies()
	{
		UpdatePremiumCurrency(premiumCurrencyTestValue);
	}



	public override BaseView.ValidationViewInfo Validate()
	{
		return new BaseView.ValidationViewInfo();
	}
}
