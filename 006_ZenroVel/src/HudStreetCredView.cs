/*
 * Shows street cred and an XP meter. Values are either set directly, raised through events for
 * listeners to display, or pulled from delegates given by SetStreetCreedFunc and SetXpFunc.
 * currentXp holds the last XP fraction, so UpdateXp can tell whether XP was gained.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HudStreetCredView : BaseView, IHudStreetCredView
{
    public NumbersText StreetCredAmount;
    public AnimatedSlider Meter;
    public Text StreetCredLabel;

    public Func<int> GetStreetCred;
    public Func<HudCurrencyView.PercentNumber> GetXp;
    public bool ManualStreetCredUpdates;

    public HudCurrencyView.IntEvent OnSteetCredUpdated;
    public HudCurrencyView.PercentNumberEvent OnXpUpdated;
    public UnityEngine.Events.UnityEvent OnXpGained, OnLevelUp;

    public event Action PortraitClicked;
    public event Action LevelMeterFilled;

    float currentXp;

    public void SetStreetCred( int amount )
    {
        StreetCredAmount.Number = amount;
    }

    public void SetStreetCreedFunc(Func<int> func)
    {
        GetStreetCred = func;
    }

    public void SetXpFunc(Func<HudCurrencyView.PercentNumber> func)
    {
        GetXp = func;
    }

    public void SetXp(HudCurrencyView.PercentNumber percentNumber)
    {
        // The division is done in float, so 30 of 120 gives 0.25 rather than integer 0.
        Meter.value = ( float )percentNumber.Current / ( float )percentNumber.Max;
        // Records the new baseline without raising OnXpGained, so a direct set never counts as a
        // gain.
        currentXp = percentNumber.DecimalFraction;
    }

    public void UpdateStreetCred( int amount )
    {
        OnSteetCredUpdated.Invoke( amount );
    }

    public void UpdateXp( HudCurrencyView.PercentNumber percentNumber )
    {
        OnXpUpdated.Invoke( percentNumber );

        // Fires only when the fraction rises while the view is visible, for example from 0.4 to
        // 0.6. A drop does not fire, and the baseline is updated in either case.
        if ( percentNumber.DecimalFraction > currentXp && IsVisible )
            OnXpGained.Invoke();

        currentXp = percentNumber.DecimalFraction;
    }

    public void UpdateStreetCred()
    {
        // If no GetStreetCred delegate is set, listeners receive 0. If GetXp is unset, the XP
        // event is skipped.
        int street = 0;

        if ( GetStreetCred != null )
            street = GetStreetCred();

        if ( GetXp != null )
        {
            var xp = GetXp();
            OnXpUpdated.Invoke( xp);
        }

        OnSteetCredUpdated.Invoke( street );
    }

    public void RaiseOnLevelUp()
    {
        // The serialized Unity event runs before the C# LevelMeterFilled event.
        OnLevelUp.Invoke();
        if ( LevelMeterFilled != null)
          LevelMeterFilled();
    }

    public void OnPortraitClicked()
    {
        if ( PortraitClicked != null )
            PortraitClicked();
    }

    public override ValidationViewInfo Validate()
    {
        ValidationViewInfo returnInfo = new ValidationViewInfo();

        // Checks three references and that the cred, XP and level-up events have listeners.
        CheckForNull( StreetCredAmount, " Street Cred Amount Txt", returnInfo, false);
        CheckForNull( Meter, " Street Cred Meter", returnInfo, false );
        CheckForNull( StreetCredLabel, " Street Cred Label", returnInfo, false );
        CheckUnityEventListeners( OnSteetCredUpdated, "On Street Cred Updated", returnInfo );
        CheckUnityEventListeners( OnXpUpdated, "On Xp Updated", returnInfo );
        CheckUnityEventListeners( OnLevelUp, "On Level Up", returnInfo );

        return returnInfo;
    }
}
