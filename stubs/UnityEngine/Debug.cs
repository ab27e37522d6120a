// Stands in for the Unity engine's Debug: log lines go to the console and to Application's log
// events (logMessageReceived / RegisterLogCallback); drawing calls do nothing.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static bool isDebugBuild { get; internal set; } = true;

        public static bool developerConsoleVisible { get; set; }

        public static void Log(object message)
        {
            Application.Log(LogType.Log, message, null);
        }

        public static void Log(object message, Object context)
        {
            Application.Log(LogType.Log, message, context);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Application.Log(LogType.Log, string.Format(format, args), null);
        }

        public static void LogFormat(Object context, string format, params object[] args)
        {
            Application.Log(LogType.Log, string.Format(format, args), context);
        }

        public static void LogWarning(object message)
        {
            Application.Log(LogType.Warning, message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            Application.Log(LogType.Warning, message, context);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Application.Log(LogType.Warning, string.Format(format, args), null);
        }

        public static void LogError(object message)
        {
            Application.Log(LogType.Error, message, null);
        }

        public static void LogError(object message, Object context)
        {
            Application.Log(LogType.Error, message, context);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Application.Log(LogType.Error, string.Format(format, args), null);
        }

        public static void LogException(Exception exception)
        {
            Application.LogException(exception, null);
        }

        public static void LogException(Exception exception, Object context)
        {
            Application.LogException(exception, context);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
                Application.Log(LogType.Assert, "Assertion failed", null);
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
                Application.Log(LogType.Assert, message, null);
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }

        public static void Break()
        {
        }

        public static void ClearDeveloperConsole()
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
