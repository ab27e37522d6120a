/*
 * Energy HUD view. SetEnergy writes the current and max numbers, stores the fill fraction as a
 * baseline and raises the meter event with it. UpdateEnergy raises events and fires a gain when
 * the fraction rises while visible. The energyTimer object is shown only when current energy is at
 * or below energyTimerMinimunToShow.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class HudEnergyView : BaseView
{

    public HudEnergyView.EnergyCurrencyRefs EnergyReferences;
    [System.Serializable]
    public class EnergyCurrencyRefs
    {
        public NumbersText AmountCurrentTxt;
        public NumbersText AmountMaxTxt;
        public Text MeterTimeTxt;
        public AnimatedSlider EnergyMeter;
        public Button AddButon;
    }

    public HudCurrencyView.PercentNumberEvent OnEnergyUpdatedInt;
    public HudCurrencyView.StringEvent OnEnergyTimeUpdated;
    public UnityEvent OnGainedEnergy;
    public HudCurrencyView.FloatEvent OnEnergyMeterUpdated;

    public GameObject energyTimer;
    public int energyTimerMinimunToShow;
    public int EnergyTimerMinimumToShow
    {
        get { return energyTimerMinimunToShow; }
        // Changing the threshold re-evaluates timer visibility at once, using the player's live
        // m_CurEnergy.
        set { energyTimerMinimunToShow = value; Safe.SetActive( energyTimer, StarPlayerInfo.Instance.m_CurEnergy <= energyTimerMinimunToShow ); }
    }
    private float currentEnergy;
	
	public override BaseView.ValidationViewInfo Validate()
	{
		return new BaseView.ValidationViewInfo();
	}

	public void SetEnergy( HudCurrencyView.PercentNumber percentNumber )
	{
        EnergyReferences.AmountCurrentTxt.Number = percentNumber.Current;
        EnergyReferences.AmountMaxTxt.Number = percentNumber.Max;
        currentEnergy = percentNumber.DecimalFraction;

        Safe.SetActive(energyTimer, percentNumber.Current <= energyTimerMinimunToShow);

        UpdateEnergyMeter( percentNumber.DecimalFraction );
	}
	

	public void SetEnergyTimer( string energyTimer )
	{
		// The string parameter hides the energyTimer field, so only the label changes, and it is
		// written only when the text differs.
		if(energyTimer != EnergyReferences.MeterTimeTxt.text) EnergyReferences.MeterTimeTxt.text = energyTimer;
	}

	public void SetEnergyMeter(float newAmount)
	{
		EnergyReferences.EnergyMeter.value = newAmount;
	}
	
	public void UpdateEnergy( 
			HudCurrencyView.PercentNumber percentNumber
			)
	{
        OnEnergyUpdatedInt.Invoke( percentNumber );
		
		// Gain is judged on the fraction, not on Current: 3/10 to 5/10 fires, but 5/10 to 5/20
		// (0.5 to 0.25) does not.
		if (percentNumber.DecimalFraction > currentEnergy && IsVisible)
		{
			OnGainedEnergy.Invoke();
		}
        currentEnergy = percentNumber.DecimalFraction;
        Safe.SetActive(energyTimer, percentNumber.Current <= energyTimerMinimunToShow);
	}
	
	public void UpdateEnergyTimer( string energyTimer )
	{
        OnEnergyTimeUpdated.Invoke(energyTimer);
	}
	
	public void UpdateEnergyMeter(float newAmount)
	{
        OnEnergyMeterUpdated.Invoke(newAmount);
	}
	
}
