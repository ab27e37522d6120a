/*
 * Top HUD that shows the player's XP, energy and three currency amounts, read from the game
 * manager's player. Start snapshots the values and fills the texts. Update then moves each shown
 * amount toward the player's current value, and while energy is below 8 it shows a refill
 * countdown and slides a panel into view. The store openers set the store context before switching
 * to the store scene.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo.UI;

public class StarTopHud : gtUIObject
{
    public gtUIText xpText;
    public gtUIText energyText;
    public gtUIText energyTimeText;
    public gtUIText cashText;
    public gtUIText starsText;
    public gtUIText thirdCurText;

    public Image xpBar;
    public float xpBarWidth;

    public gtUIObject energyGetMore;

    /// <summary>
    /// The _start fields hold the value an animation began from; -1 means no animation is running.
    /// </summary>
    private int xpLevel = -1;
    private float xpAmount;
    private float xpAmount_start = -1;
    private float energyAmount;
    private float cashAmount;
    private float cashAmount_start = -1;
    private float starsAmount;
    private float starsAmount_start = -1;
    private float thirdCurAmount;
    private float thirdCurAmount_start = -1;

    bool startedEnergyTween = false;

    public void Start()
    {
        base.Start();
        xpLevel = StarGameManager.Instance.m_Player.m_CurLevel;
        xpAmount = StarGameManager.Instance.m_Player.m_CurXP;
        energyAmount = StarGameManager.Instance.m_Player.m_CurEnergy;
        cashAmount = StarGameManager.Instance.m_Player.m_Cash;
        starsAmount = StarGameManager.Instance.m_Player.m_Prem;
        thirdCurAmount = StarGameManager.Instance.m_Player.m_ThirdCurrency;

        xpText.Start();
        // The XP label is the xpbar string from the variable table with its placeholders filled
        // in. The bar fill is XP over goal XP, so 150 of 600 fills a quarter.
        xpText.text.text = pellaNo.gtVariableTable.FillInString(pellaNo.gtVariableTable.GetString(gtHelpers.Hash("xpbar")));
        xpBar.fillAmount = xpAmount / StarGameManager.Instance.m_Player.m_GoalXP;
        energyText.Start();
        energyText.text.text = ((int)energyAmount).ToString() + "/" + StarGameManager.Instance.m_Player.m_MaxEnergy.ToString();
        cashText.Start();
        cashText.text.text = StarUtilities.FormatNumber((int)cashAmount);
        starsText.Start();
        starsText.text.text = StarUtilities.FormatNumber((int)starsAmount);

        if (thirdCurText != null)
        {
            thirdCurText.Start();
            thirdCurText.text.text = StarUtilities.FormatNumber((int)thirdCurAmount);
        }

        // Set opposite to the panel's needed state so the first Update always sends one tween.
        // Full energy (8 or more) starts true and slides the panel to y 39; lower energy starts
        // false and slides it to y 0.
        startedEnergyTween = energyAmount >= 8;

    }

    public void Update()
    {
        // Animates only when XP or level has changed. The step per second is twice the distance
        // from the starting value, so any change takes about half a second: going from 100 to 300
        // moves 400 per second. Overshooting the target snaps to it and clears the start marker.
        if ((int)xpAmount != StarGameManager.Instance.m_Player.m_CurXP || xpLevel != StarGameManager.Instance.m_Player.m_CurLevel)
        {
            if (xpAmount_start == -1)
            {
                xpAmount_start = (int)xpAmount;
            }

            int direction = ((xpAmount_start > StarGameManager.Instance.m_Player.m_CurXP) ? -1 : 1);
            xpAmount += direction * (Time.deltaTime * (Mathf.Abs(xpAmount_start - StarGameManager.Instance.m_Player.m_CurXP) * 2));
            if ((direction == 1 && ((xpAmount) > StarGameManager.Instance.m_Player.m_CurXP)) ||
                (direction == -1 && ((xpAmount) < StarGameManager.Instance.m_Player.m_CurXP)))
            {
                xpAmount = StarGameManager.Instance.m_Player.m_CurXP;
                xpAmount_start = -1;
            }

            xpBar.fillAmount = xpAmount / StarGameManager.Instance.m_Player.m_GoalXP;
            xpText.text.text = pellaNo.gtVariableTable.FillInString(pellaNo.gtVariableTable.GetString(gtHelpers.Hash("xpbar")));
        }

        // Energy jumps straight to the new value instead of animating.
        if ((int)energyAmount != StarGameManager.Instance.m_Player.m_CurEnergy)
        {
            energyAmount = StarGameManager.Instance.m_Player.m_CurEnergy;
            energyText.text.text = ((int)energyAmount).ToString() + "/" + StarGameManager.Instance.m_Player.m_MaxEnergy.ToString();
        }
        if (energyAmount < 8)
        {
            // Seconds until the next energy point, shown as minutes and zero-padded seconds, so
            // 125 becomes 2:05. Minutes wrap at 60.
            long time = StarPlayerInfo.Instance.m_TimePerEnergy - StarPlayerInfo.Instance.m_ElapsedTime;

            string text = string.Format("{0:0}:{1:00}", (time / 60) % 60, time % 60);
            energyTimeText.text.text = text;

            // The flag makes the panel tween once each time energy crosses the 8 threshold, not on
            // every frame.
            if (!startedEnergyTween)
            {
                startedEnergyTween = true;
                pellaNo.gtTweener nGUI = pellaNo.gtTweener.AddTween(
                    energyGetMore,
                    350,
                    pellaNo.gtTweener.EProgressStyle.EaseInOut,
                    true);
                nGUI.TweenY(0);
            }
        }
        else
        {
            if (startedEnergyTween)
            {
                startedEnergyTween = false;
                pellaNo.gtTweener nGUI = pellaNo.gtTweener.AddTween(
                    energyGetMore,
                    350,
                    pellaNo.gtTweener.EProgressStyle.EaseInOut,
                    true);
                nGUI.TweenY(39);
            }
            energyTimeText.text.text = string.Empty;
        }

        TickAmount(ref cashAmount, ref cashAmount_start, StarGameManager.Instance.m_Player.m_Cash, cashText);
        TickAmount(ref starsAmount, ref starsAmount_start, StarGameManager.Instance.m_Player.m_Prem, starsText);
        if (thirdCurText != null)
        {
            TickAmount(ref thirdCurAmount, ref thirdCurAmount_start, StarGameManager.Instance.m_Player.m_ThirdCurrency, thirdCurText);
        }
    }

    /// <summary>
    /// Moves a shown currency amount towards the player's: from where it started to the target in
    /// half a second, the text showing it on the way.
    /// </summary>
    private void TickAmount(ref float amount, ref float amount_start, int target, gtUIText text)
    {
        if ((int)amount != target)
        {
            if (amount_start == -1)
            {
                // The start is captured once, so the rate stays fixed for the whole move. If the
                // target changes mid-move, the direction still comes from the old start. Going
                // from 1000 to 1500 cash moves 1000 per second.
                amount_start = (int)amount;
            }

            int direction = ((amount_start > target) ? -1 : 1);
            amount += direction * (Time.deltaTime * (Mathf.Abs(amount_start - target) * 2));
            if ((direction == 1 && ((amount) > target)) ||
                (direction == -1 && ((amount) < target)))
            {
                amount = target;
                amount_start = -1;
            }

            text.text.text = StarUtilities.FormatNumber((int)amount);
        }
    }

    public void OpenEnergyStore()
    {
        // Store context 2 is set for the energy button, 1 for cash and 0 for premium before the
        // store scene loads. The analytics event is sent only when analytics exists.
        StarGameManager.Instance.iapStoreContext = 2;
        pellaNo.Manager.gtGameManager.StartSceneTransition("iap_store");
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_energy");
        }
    }

    public void OpenCashStore()
    {
        StarGameManager.Instance.iapStoreContext = 1;
        pellaNo.Manager.gtGameManager.StartSceneTransition("iap_store");
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_cash");
        }
    }
    public void OpenPremiumStore()
    {
        StarGameManager.Instance.iapStoreContext = 0;
        pellaNo.Manager.gtGameManager.StartSceneTransition("iap_store");
        if (StarAnalytics.exists())
        {
            StarAnalyticsEvents.IAPAddCurrencyEvent("main_ui_hc");
        }
    }
}
