/*
 * Top-level currency HUD view that forwards energy, soft and premium currency calls to three child
 * views. It also defines the serializable UnityEvent and data types those views share. Set methods
 * write values directly, while Update methods go through each child's events and gain checks.
 * Forwarding assumes every child reference is assigned; Validate is where a missing one is
 * reported.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudCurrencyView : BaseView, IHudCurrencyView 
{
	/// <summary>
	/// Concrete non-generic subclasses are needed so Unity can serialize these events and show them
	/// in the Inspector.
	/// </summary>
	[System.Serializable]
	public class StringEvent : UnityEvent<string> { }
	[System.Serializable]
	public class IntEvent :  UnityEvent<int> { }
    [System.Serializable]
	public class LongEvent : UnityEvent<long> { }
    [System.Serializable]
	public class BoolEvent : UnityEvent<bool> { }
    [System.Serializable]
	public class FloatEvent : UnityEvent<float> { }
	[System.Serializable]
	public class PercentNumberEvent : UnityEvent<PercentNumber> { }

    [System.Serializable]
    public class PercentNumber
    {
        public int Current;
        public int Max;

        public float DecimalFraction
        {
            // Float division: 3 of 10 gives 0.3. A Max of 0 gives Infinity, or NaN when Current is
            // also 0, rather than throwing.
            get
            {
                return (float)Current / Max;
            }
        } 
    }

    [System.Serializable]
    public class EnergyCurrencyRefs
    {
        public NumbersText AmountCurrentTxt;
		public NumbersText AmountMaxTxt;
		public Text MeterTimeTxt;
        public AnimatedSlider EnergyMeter;
        public Button AddButon;
    }

    [System.Serializable]
	public class CurrencyRefs
    {
        public Text AmountTxt;
        public Button AddBtn;
    }

    [SerializeField]
    private HudEnergyView energyView;
    [SerializeField]
	private HudCashView cashView;
    [SerializeField]
	private HudCrownsView crownView;
	
    public void SetEnergy( PercentNumber percentNumber )
	{
        energyView.SetEnergy( percentNumber );
	}
	
	public void SetEnergyTimer( string energyTimer )
	{
		energyView.SetEnergyTimer( energyTimer );
	}
	public void SetSoftCurrency(int newAmount)
	{
		cashView.SetSoftCurrency(newAmount);
	}
	public void SetrPremiumCurrency(int newAmount)
	{
		crownView.SetrPremiumCurrency(newAmount);
	}
	
	public void SetEnergyMeter(float newAmount)
	{
		energyView.SetEnergyMeter(newAmount);
	}
	
	public void UpdateEnergy(
			PercentNumber percentNumber
			)
	{
        energyView.UpdateEnergy(percentNumber);
	}
	
	public void UpdateEnergyTimer(string energyTimer)
	{
		energyView.UpdateEnergyTimer(energyTimer);
	}
	
	public void UpdateSoftCurrency(int newAmount)
	{
		cashView.UpdateSoftCurrency(newAmount);
	}
	public void UpdatePremiumCurrency(int newAmount)
	{
		crownView.UpdatePremiumCurrency(newAmount);
	}
	public void UpdateEnergyMeter(float newAmount)
	{
		energyView.UpdateEnergyMeter(newAmount);
	}
	
	
	public override BaseView.ValidationViewInfo Validate()
	{
		BaseView.ValidationViewInfo info = new BaseView.ValidationViewInfo();
		// Each child is checked separately, so one missing reference does not hide the others.
		CheckForNull(energyView, "Energy view", info, false);
		CheckForNull(cashView, "Cash view", info, false);
		CheckForNull(crownView, "Hard view", info, false);
		return info;
	}

}
