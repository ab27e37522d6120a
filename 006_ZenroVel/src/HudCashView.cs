/*
 * Shows the soft currency amount and keeps the last known value as a baseline. SetSoftCurrency
 * writes the label (through NumbersText when present) without raising events. UpdateSoftCurrency
 * raises the events and compares the new amount with that baseline.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HudCashView : BaseView
{
	public HudCurrencyView.CurrencyRefs SoftCurrencyReferences;

    public HudCurrencyView.IntEvent OnSoftCurrencyUpdated;
    public UnityEvent OnGainedSoftCurrency;

    private int currentSoftCurrency;

	public override BaseView.ValidationViewInfo Validate()
	{
		return new BaseView.ValidationViewInfo();
	}

	public void SetSoftCurrency(int newAmount)
	{
		if (SoftCurrencyReferences != null && SoftCurrencyReferences.AmountTxt != null)
		{
			NumbersText numbersText = SoftCurrencyReferences.AmountTxt.gameObject.GetComponent<NumbersText>();
			if (numbersText != null) numbersText.Number = newAmount;
			else SoftCurrencyReferences.AmountTxt.text = newAmount.ToString();
		}
		
		currentSoftCurrency = newAmount;
	}

	public void UpdateSoftCurrency(int newAmount)
	{
		OnSoftCurrencyUpdated.Invoke(newAmount);

		// Only a strict rise while visible counts as a gain: 100 to 150 fires it, but 150 to 120
		// or 150 to 150 does not.
		if (newAmount > currentSoftCurrency && IsVisible)
		{
			OnGainedSoftCurrency.Invoke();
		}
		currentSoftCurrency = newAmount;
	}
}
