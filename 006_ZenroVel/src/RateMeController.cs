/*
 * Decides when the rate-me popup may show and records the player's answer in the saved rate-me
 * data. Awake pushes the earliest popup time forward after an app update. IsTimeToDoRateMePopup
 * checks that time and the remote switch, and DoRateMe and DoLater end or postpone the prompt,
 * each asking for a save.
 */
using pellaNo;
using UnityEngine;
using System;

public class RateMeController : MonoBehaviour
{
    /// <summary>
    /// Set only by the debug command; it shortens the delays to half an hour after an update and
    /// one hour after a dismissal.
    /// </summary>
    public static bool doShortDebugTimes;

    void Awake()
    {
        PlayerSave.RateMeData rateMeData = StarPlayerInfo.Instance.m_rateMeData;

        if (rateMeData.didRateMe) { return; }

        if (rateMeData.lastKnownVersion != gtApplication.GetAppVersion())
        {
            // An empty stored version means a first run rather than an update, so no delay is
            // applied then.
            if (!String.IsNullOrEmpty(rateMeData.lastKnownVersion))
            {
                float hoursDelay = DesignVariables.GetValue("RateMe_HoursAfterNewVersion", 48f);

                if (doShortDebugTimes)
                {
                    hoursDelay = 0.5f;
                }

                rateMeData.nextCanRateMeTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromHours(hoursDelay)).Ticks;
                StarGameManager.Instance.DemandSave();
            }

            rateMeData.lastKnownVersion = gtApplication.GetAppVersion();
        }
    }

    public bool IsTimeToDoRateMePopup()
    {
        PlayerSave.RateMeData rateMeData = StarPlayerInfo.Instance.m_rateMeData;

        if (rateMeData.didRateMe) { return false; }
        // A table value of 0 turns the popup off whatever the timer says.
        if (gtVariableTable.GetValue("rate_me_popups_enabled") == 0) { return false; }

        DateTime nextCanRateMeTime = DateTime.FromBinary(rateMeData.nextCanRateMeTime);
        if (gtHelpers.GetCurrentTimeDateTime() < nextCanRateMeTime) { return false; }

        return true;
    }

    public void DoRateMe()
    {
        pellaNo.Objects.gtStaticComponent<StarDialogManager>.Instance.LaunchAppStore();
        PlayerSave.RateMeData rateMeData = StarPlayerInfo.Instance.m_rateMeData;
        rateMeData.didRateMe = true;
        StarGameManager.Instance.DemandSave();
    }

    public void DoLater()
    {
        PlayerSave.RateMeData rateMeData = StarPlayerInfo.Instance.m_rateMeData;

        float hoursDelay = DesignVariables.GetValue("RateMe_HoursAfterLastIgnore", 120f);

        if (doShortDebugTimes)
        {
            hoursDelay = 1f;
        }

        rateMeData.nextCanRateMeTime = (gtHelpers.GetCurrentTimeDateTime() + TimeSpan.FromHours(hoursDelay)).Ticks;
        StarGameManager.Instance.DemandSave();
    }

    /// <summary>
    /// Debug console handler: clears the rated flag, makes the popup due now and forces popups on.
    /// </summary>
    public static string DoDebugShortTimes(int commandName, string[] args)
    {
        PlayerSave.RateMeData rateMeData = StarPlayerInfo.Instance.m_rateMeData;
        rateMeData.didRateMe = false;
        rateMeData.nextCanRateMeTime = gtHelpers.GetCurrentTimeDateTime().Ticks;
        gtVariableTable.SetValue("rate_me_popups_enabled", 1);
        doShortDebugTimes = true;
        return "Rate me popups re-enabled, and now doing short debug times..";
    }
}
