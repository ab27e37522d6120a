/*
 * Reads designer-tuned values from the variable table's "designer_variables" list, where a key
 * column and a value column share row indices. Each value is converted to the caller's type, and
 * the caller's default is returned whenever it cannot be.
 */
using System;
using System.Globalization;
using UnityEngine;
using pellaNo;

public class DesignVariables
{
    /// <summary>
    /// Finds the row of recordKey, reads the value at the same row, and parses it for int, float or
    /// string. A missing key, an empty value, a failed parse, or any other T returns defaultValue.
    /// </summary>
    public static T GetValue<T>(string recordKey, T defaultValue)
    {
        int i = gtVariableTable.ListManager.Find("designer_variables:key", recordKey);
        if (i == -1)
        {
            return defaultValue;
        }

        string val = gtVariableTable.ListManager.GetItemAtIndex("designer_variables:value", i);
        if (string.IsNullOrEmpty(val))
        {
            return defaultValue;
        }

        if (typeof(T) == typeof(int))
        {
            int ret = default(int);
            if (!Int32.TryParse(val, out ret))
            {
                return defaultValue;
            }
            // T is only known at runtime, so the parsed value is boxed to object before the cast
            // to T.
            return (T)(object)ret;
        }
        else if (typeof(T) == typeof(float))
        {
            float ret = default(float);
            // Parse with the invariant culture so a value such as "1.5" parses the same
            // on a device whose decimal separator is a comma.
            if (!Single.TryParse(val, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out ret))
            {
                return defaultValue;
            }
            return (T)(object)ret;
        }
        else if (typeof(T) == typeof(string))
        {
            return (T)(object)val;
        }

        return defaultValue;
    }

    public static int VotesReceivedRefreshTimeMinutes
    {
        get
        {
            // The default is 24 hours, which gives 24 × 60 = 1440 minutes when the table has no
            // usable entry.
            int defaultValue = (int)TimeSpan.FromHours(24).TotalMinutes;
            return GetValue("VotesReceivedRefreshTimeMinutes", defaultValue);
        }
    }

    /// <summary>
    /// Changing this value will refresh all Global Leaderboards
    /// </summary>
    public static string GlobalLeaderboardKey
    {
        get
        {
            return string.Empty;
        }
    }
}

public class DesignerVariablesSchema
{
    public string key;
    public string value;
}
