// Stands in for the Unity engine's Debug: log lines go to the console and to Application's log
// events (logMessageReceived / RegisterLogCallback); drawing calls do nothing.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message)
        {
            Application.Log(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Application.Log(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Application.Log(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Application.LogException(exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        internal static string StackTraceHere()
        {
            return new StackTrace(3, false).ToString();
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
