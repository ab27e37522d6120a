// Stands in for the stats bridge (AStatsManager) over the analytics plug-in. No analytics service
// is reached from this machine: events are dropped and there is no analytics instance. The device
// fields describe this machine.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Zenmetor.Plugins.ZenmetorAnalytics;

public class AStatsManager
{
    private static AStatsManager mInstance;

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
    /// Always null: no analytics instance is made on this machine.
    /// </summary>
    public static IZenmetorAnalytics analytics
    {
        get { return null; }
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

    public void LogEvent(string name, string st1, string st2, string st3, int? level, int? value, Dictionary<string, string> data)
    {
    }

    public void LogIAPInUsd(decimal priceInUsd, string productId, string missionId, string missionType, string tier, int hcBalance, int scBalance, int secondsInGame, Dictionary<string, object> userData)
    {
    }

    public void TrackRevenueInUsd(decimal usd)
    {
    }
}
