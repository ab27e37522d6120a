/*
 * Keeps the HUD's energy, cash and premium-currency displays in step with the player data.
 * Initialize stores the view, subscribes four currency-update callbacks and pushes starting values
 * from StarPlayerInfo with the view's Set methods; later events go through the view's Update
 * methods instead. The cash and premium handlers take the new amount from the event's UserData,
 * while both energy handlers ignore the event and reread current and maximum energy. Update
 * refreshes the energy countdown every frame, and OnDestroy removes all four callbacks.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Manager;

public class HudCurrencyUiController : BaseUiController
{
    private IHudCurrencyView view;

    public HudCurrencyUiController() { }

    private void OnDestroy()
    {
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.CurrentEnergy, OnCurrentEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.MaxEnergy, OnMaxEnergy);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.Cash, OnCash);
        gtGameManager.instance.EventHandler.RemoveCallbacks(ECurrencyUpdate_Type.Crowns, OnCrowns);
    }

    private void Update()
    {
        long timeRemaining = StarPlayerInfo.Instance.m_TimePerEnergy - StarPlayerInfo.Instance.m_ElapsedTime;

        // Update can run before Initialize has supplied a view, so the timer is skipped until
        // then.
        if (view != null)
        {
            // Remaining time is the per-energy interval minus the time already elapsed, e.g. 300
            // minus 120 gives 180, which GetShortTime formats.
            view.SetEnergyTimer(StarUtilities.GetShortTime((uint)timeRemaining));
        }
    }

    public void Initialize(IHudCurrencyView view)
    {
        // Subscribe to all expected events
        this.view = view;
        
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.CurrentEnergy, OnCurrentEnergy, null, true);
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.MaxEnergy, OnMaxEnergy, null, true);
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.Cash, OnCash, null, true);
        gtGameManager.instance.EventHandler.AddCallback(ECurrencyUpdate_Type.Crowns, OnCrowns, null, true);

        // Set values
        int curEnergy = StarPlayerInfo.Instance.m_CurEnergy;
        int maxEnergy = StarPlayerInfo.Instance.m_MaxEnergy;
        int cash = StarPlayerInfo.Instance.m_Cash;
        int prem = StarPlayerInfo.Instance.m_Prem;
        view.SetEnergy(new HudCurrencyView.PercentNumber()
        {
            Current = curEnergy,
            Max = maxEnergy
        });
        view.SetSoftCurrency(cash);
        view.SetrPremiumCurrency(prem);
    }

    private void OnCrowns(gtEvent pEvent)
    {
        int prem = (int)pEvent.UserData;
        view.UpdatePremiumCurrency(prem);
    }

    private void OnCash(gtEvent pevent)
    {
        int cash = (int)pevent.UserData;
        view.UpdateSoftCurrency(cash);
    }

    private void OnMaxEnergy(gtEvent pEvent)
    {
        int curEnergy = StarPlayerInfo.Instance.m_CurEnergy;
        int maxEnergy = StarPlayerInfo.Instance.m_MaxEnergy;
        view.UpdateEnergy(new HudCurrencyView.PercentNumber()
        {
            Current = curEnergy,
            Max = maxEnergy
        });
        // The meter takes a fraction of the maximum: 3 of 10 energy gives 0.3.
        view.UpdateEnergyMeter((float)curEnergy / (float)maxEnergy);
    }

    private void OnCurrentEnergy(gtEvent pEvent)
    {
        int curEnergy = StarPlayerInfo.Instance.m_CurEnergy;
        int maxEnergy = StarPlayerInfo.Instance.m_MaxEnergy;
        view.UpdateEnergy(new HudCurrencyView.PercentNumber()
        {
            Current = curEnergy,
            Max = maxEnergy
        });
        view.UpdateEnergyMeter((float)curEnergy / (float)maxEnergy);
    }
}
