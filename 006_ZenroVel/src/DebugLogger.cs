/*
 * Holds a severity Type and exposes entry points for logging a message, a float or an int.
 */
using UnityEngine;
using System;

public class DebugLogger : MonoBehaviour
{
    public DebugLogType Type;
    /// <summary>
    /// Unity serializes enums as their integer values, so reordering these changes the severity
    /// already saved on components.
    /// </summary>
    public enum DebugLogType
    {
        Normal,
        Warning,
        Error,
    }

    public void LogMessage(string message)
    {
        switch (Type)
        {
            case DebugLogType.Normal:
                break;
            case DebugLogType.Warning:
                break;
            case DebugLogType.Error:
                break;
        }

    }
    public void LogFloat(float value)
    {

    }
    public void LogInt(int value)
    {
    }
}
