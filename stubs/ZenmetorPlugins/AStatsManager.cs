// Stands in for the stats bridge (AStatsManager) over the analytics plug-in. No analytics service
// is reached from this machine: the analytics instance is the plug-in stand-in's LocalAnalytics,
// which keeps the events handed on to it here; purchases and revenue are written as a log line. The
// device fields describe this machine.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Zenmetor.Plugins.ZenmetorAnalytics;

public class AStatsManager
{
    private static AStatsManager mInstance;

    private static readonly LocalAnalytics mAnalytics = new LocalAnalytics();

    public static string MAKE;
    public static string MODEL;
    public static string OS;
    public static string BUILD_NUMEBR;

    static AStatsManager()
    {
        GetAndroidOSBuildInfo();
    }

    public static AStatsManager Instance
    {
        get
        {
            Init();
            return mInstance;
        }
    }

    /// <summary>
    /// The one analytics instance, which keeps its events on this machine.
    /// </summary>
    public static IZenmetorAnalytics analytics
    {
        get { return mAnalytics; }
    }

    public static void Init()
    {
        if (mInstance == null)
        {
            mInstance = new AStatsManager();
        }
    }

    /// <summary>
    /// Reads the device fields from this machine: its OS family, its OS description, and the OS
    /// version with its number.
    /// </summary>
    public static void GetAndroidOSBuildInfo()
    {
        MAKE = Environment.OSVersion.Platform.ToString();
        MODEL = RuntimeInformation.OSDescription;
        OS = Environment.OSVersion.VersionString;
        BUILD_NUMEBR = Environment.OSVersion.Version.ToString();
    }

    public void SetZenmetorAnalyticsUserId()
    {
    }

    public void NotificationToggleEvent(bool enabled)
    {
    }

    /// <summary>
    /// Hands the event on to the analytics instance; a missing level or value goes as 0.
    /// </summary>
    public void LogEvent(string name, string st1, string st2, string st3, int? level, int? value, Dictionary<string, string> data)
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        if (data != null)
        {
            foreach (KeyValuePair<string, string> pair in data)
            {
                values[pair.Key] = pair.Value;
            }
        }
        mAnalytics.LogEvent(name, st1, st2, st3, value ?? 0, level ?? 0, values);
    }

    public void LogIAPInUsd(decimal priceInUsd, string productId, string missionId, string missionType, string tier, int hcBalance, int scBalance, int secondsInGame, Dictionary<string, object> userData)
    {
        UnityEngine.Debug.Log("AStatsManager: purchase " + productId + " " + priceInUsd + " USD");
    }

    public void TrackRevenueInUsd(decimal usd)
    {
        UnityEngine.Debug.Log("AStatsManager: revenue " + usd + " USD");
    }
}
