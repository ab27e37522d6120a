using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: the string hash that names lists, variables and save sections, the game clock
/// (device clock corrected by the server time), short duration texts, packed colours, random
/// numbers and a few device checks.
/// </summary>
public static partial class gtHelpers
{
    #region Hash
    private const uint kFnvOffsetBasis = 2166136261;
    private const uint kFnvPrime = 16777619;

    /// <summary>
    /// 32-bit FNV-1a over the UTF-8 bytes of the text, returned as int. The same text gives the
    /// same id in every run and on every device, so ids can be stored in saves and data. Case
    /// matters: callers that want "Gold" and "gold" to meet lowercase the text first.
    /// Example: "" gives -2128831035 (0x811C9DC5), "a" gives -468965076 (0xE40C292C).
    /// </summary>
    public static int Hash(string text)
    {
        uint hash = kFnvOffsetBasis;
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        for (int i = 0; i < bytes.Length; ++i)
        {
            hash ^= bytes[i];
            hash = unchecked(hash * kFnvPrime);
        }
        return unchecked((int)hash);
    }

    /// <summary>
    /// Four characters packed as the little-endian int that a file starting with them reads as,
    /// so FourCC('B','L','S','P') matches the first four bytes "BLSP".
    /// </summary>
    public static int FourCC(char a, char b, char c, char d)
    {
        return (byte)a | ((byte)b << 8) | ((byte)c << 16) | ((byte)d << 24);
    }

    /// <summary>
    /// True when any bit of mask is set in flags.
    /// </summary>
    public static bool GetBitState(int flags, int mask)
    {
        return (flags & mask) != 0;
    }
    #endregion

    #region Time
    public static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // Server time minus device time, in milliseconds, as of the last SetServerTime.
    private static long serverTimeOffsetMs = 0;
    private static bool timePaused = false;

    /// <summary>
    /// False until the server has told its time; until then the game clock is the device clock.
    /// </summary>
    public static bool ServerTimeHasBeenSet { get; private set; }

    /// <summary>
    /// Takes the server's UTC time in milliseconds since 1970. From then on the game clock runs
    /// from the device clock shifted by the difference, and a pause is over.
    /// </summary>
    public static void SetServerTime(long utcMilliseconds)
    {
        serverTimeOffsetMs = utcMilliseconds - MillisecondsSince1970(false);
        ServerTimeHasBeenSet = true;
        timePaused = false;
    }

    /// <summary>
    /// Marks the server time as stale (the app was paused or lost its connection). The clock keeps
    /// running on the last offset; isTimePaused stays true until the next SetServerTime.
    /// </summary>
    public static void PauseTime()
    {
        timePaused = true;
    }

    public static bool isTimePaused()
    {
        return timePaused;
    }

    /// <summary>
    /// Milliseconds since 1970 UTC: the game clock (server-corrected) when serverTime is true,
    /// else the device clock.
    /// </summary>
    public static long MillisecondsSince1970(bool serverTime)
    {
        long deviceMs = (DateTime.UtcNow.Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        return serverTime ? deviceMs + serverTimeOffsetMs : deviceMs;
    }

    /// <summary>
    /// The game clock as a UTC DateTime.
    /// </summary>
    public static DateTime GetCurrentTimeDateTime()
    {
        return epoch.AddMilliseconds(MillisecondsSince1970(true));
    }

    public static long GetCurrentTimeMilliSeconds()
    {
        return MillisecondsSince1970(true);
    }

    /// <summary>
    /// The game clock in whole seconds since 1970 UTC.
    /// </summary>
    public static uint GetCurrentTimeSeconds()
    {
        return (uint)(MillisecondsSince1970(true) / 1000);
    }

    /// <summary>
    /// A UTC DateTime from milliseconds since 1970.
    /// </summary>
    public static DateTime FromUnixTime(long milliseconds)
    {
        return epoch.AddMilliseconds(milliseconds);
    }

    /// <summary>
    /// Whole seconds from 'from' to 'to'; 0 when 'to' is not later.
    /// </summary>
    public static uint GetTimeDifference_Seconds(DateTime from, DateTime to)
    {
        double seconds = (to - from).TotalSeconds;
        return seconds > 0 ? (uint)seconds : 0;
    }

    /// <summary>
    /// True when the date in the text (read with the invariant culture, taken as UTC unless it
    /// says otherwise) is before the game clock. Text that is not a date gives false.
    /// </summary>
    public static bool IsPastStringDate(string date)
    {
        DateTime parsed;
        if (!DateTime.TryParse(date, CultureInfo.InvariantCulture,
                               DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out parsed))
        {
            return false;
        }
        return parsed < GetCurrentTimeDateTime();
    }

    /// <summary>
    /// The two largest non-zero units, e.g. "1d 4h", "3h 5m", "2m 10s", "45s".
    /// </summary>
    public static string TimeSpanToFriendlyShort(TimeSpan span)
    {
        long total = (long)span.TotalSeconds;
        if (total < 0)
        {
            total = 0;
        }
        long days = total / 86400;
        long hours = (total % 86400) / 3600;
        long minutes = (total % 3600) / 60;
        long seconds = total % 60;

        if (days > 0)
        {
            return hours > 0 ? string.Format("{0}d {1}h", days, hours) : string.Format("{0}d", days);
        }
        if (hours > 0)
        {
            return minutes > 0 ? string.Format("{0}h {1}m", hours, minutes) : string.Format("{0}h", hours);
        }
        if (minutes > 0)
        {
            return seconds > 0 ? string.Format("{0}m {1}s", minutes, seconds) : string.Format("{0}m", minutes);
        }
        return string.Format("{0}s", seconds);
    }

    /// <summary>
    /// TimeSpanToFriendlyShort for a number of seconds.
    /// </summary>
    public static string BlSecondsDurationInFriendlyShort(uint seconds)
    {
        return TimeSpanToFriendlyShort(TimeSpan.FromSeconds(seconds));
    }

    /// <summary>
    /// Only the largest non-zero unit, rounded down: "2d", "5h", "12m", "30s"; upperCase gives "2D".
    /// </summary>
    public static string SecondsDurationInFriendlyReallyShort(uint seconds, bool upperCase)
    {
        string text = SecondsDurationInFriendlyReallyShort(seconds);
        return upperCase ? text.ToUpper() : text;
    }

    /// <summary>
    /// Only the largest non-zero unit, rounded down: "2d", "5h", "12m", "30s".
    /// </summary>
    public static string SecondsDurationInFriendlyReallyShort(uint seconds)
    {
        if (seconds >= 86400)
        {
            return string.Format("{0}d", seconds / 86400);
        }
        if (seconds >= 3600)
        {
            return string.Format("{0}h", seconds / 3600);
        }
        if (seconds >= 60)
        {
            return string.Format("{0}m", seconds / 60);
        }
        return string.Format("{0}s", seconds);
    }
    #endregion

    #region Random
    private static System.Random random = new System.Random();

    /// <summary>
    /// Reseeds the shared generator from the clock.
    /// </summary>
    public static void Random_Seed()
    {
        random = new System.Random(unchecked((int)DateTime.UtcNow.Ticks));
    }

    /// <summary>
    /// A number from min up to but not including max (min when max is not above min).
    /// </summary>
    public static int Random_NextInt(int min, int max)
    {
        return max > min ? random.Next(min, max) : min;
    }

    /// <summary>
    /// Shuffles the first count entries of the list in place (Fisher-Yates).
    /// </summary>
    public static void Random_ShuffleList<T>(List<T> list, int count)
    {
        for (int i = count - 1; i > 0; --i)
        {
            int j = random.Next(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }
    #endregion

    #region Colour, rect and path
    /// <summary>
    /// A packed colour: one byte each, red in the lowest byte, then green, blue and alpha, so the
    /// bytes stored little-endian read R, G, B, A.
    /// </summary>
    public static Color blColourToUnityColour(uint colour)
    {
        return new Color((colour & 0xFF) / 255f,
                         ((colour >> 8) & 0xFF) / 255f,
                         ((colour >> 16) & 0xFF) / 255f,
                         ((colour >> 24) & 0xFF) / 255f);
    }

    public static uint UnityColourToBlColour(Color colour)
    {
        return ToByte(colour.r) | (ToByte(colour.g) << 8) | (ToByte(colour.b) << 16) | (ToByte(colour.a) << 24);
    }

    private static uint ToByte(float channel)
    {
        return (uint)Mathf.Clamp(Mathf.RoundToInt(channel * 255f), 0, 255);
    }

    /// <summary>
    /// Returns a copy of source; the first argument is the rect being replaced.
    /// </summary>
    public static Rect RectCopy(Rect destination, Rect source)
    {
        return new Rect(source.x, source.y, source.width, source.height);
    }

    /// <summary>
    /// Draws the rect's outline in the current Gizmos colour (callers set it in OnDrawGizmos).
    /// </summary>
    public static void DrawDebugRectangle(Rect rect)
    {
        Color colour = Gizmos.color;
        Vector3 a = new Vector3(rect.xMin, rect.yMin, 0);
        Vector3 b = new Vector3(rect.xMax, rect.yMin, 0);
        Vector3 c = new Vector3(rect.xMax, rect.yMax, 0);
        Vector3 d = new Vector3(rect.xMin, rect.yMax, 0);
        Debug.DrawLine(a, b, colour);
        Debug.DrawLine(b, c, colour);
        Debug.DrawLine(c, d, colour);
        Debug.DrawLine(d, a, colour);
    }

    /// <summary>
    /// Joins two parts of a resource path with '/', the separator Resources and asset bundles use
    /// on every platform.
    /// </summary>
    public static string PathCombine(string first, string second)
    {
        if (string.IsNullOrEmpty(first))
        {
            return second;
        }
        return first.TrimEnd('/') + "/" + second.TrimStart('/');
    }
    #endregion

    #region Device
    private static bool is2xDevice = false;

    /// <summary>
    /// True once SetIs2xDevice found a screen large enough for the 2x art.
    /// </summary>
    public static bool GetIs2xDevice()
    {
        return is2xDevice;
    }

    public static bool isDeviceConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
    #endregion
}
