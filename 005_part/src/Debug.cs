using UnityEngine;
 
 
 
/// <summary>
/// Shadows UnityEngine.Debug for code in the global namespace, so Debug.Log, LogWarning, LogError
/// and LogException calls route through the group and severity checks first.
/// </summary>
public sealed class Debug {
 
    public  const string LOGGER_SYMBOL = "ENABLE_LOG";
    
    public static bool isDebugBuild
    {
        get { return UnityEngine.Debug.isDebugBuild; }
    }
 

    public static void LogException(System.Exception exception)
    {
 
        LogExceptionHelper(exception);
    }

 

    public static void LogExceptionHelper(System.Exception exception)
    {
        StarLogger.DebugGroup debugGroup = null;
        // A null group with isException true resolves to the exception group, so disabling
        // "exception" silences these.
        string message = StarLogger.UpdateDebugGroup(ref debugGroup, "<color=red>Exception:</color> " + exception.Message, true);
        message += exception.StackTrace;
        if (StarLogger.LogCheckHelper(debugGroup, StarLogType.Exception, message))
        {
            UnityEngine.Debug.LogException(exception);
        }
    }

    public static void Log(object message)
    {
        LogHelper(message, StarLogType.Log);
    }

    public static void LogWarning(object message)
    {
        LogHelper(message, StarLogType.Warning);
    }

    public static void LogError(object message)
    {
        LogHelper(message, StarLogType.Error);
    }

    /// <summary>
    /// These messages carry no group, so they fall in the default group: disabling "default"
    /// silences them, as does a type under the minimum level.
    /// </summary>
    private static void LogHelper(object message, StarLogType logType)
    {
        StarLogger.DebugGroup debugGroup = null;
        string text = StarLogger.UpdateDebugGroup(ref debugGroup, message == null ? "Null" : message.ToString());
        if (!StarLogger.LogCheckHelper(debugGroup, logType, text))
        {
            return;
        }

        if (logType == StarLogType.Error)
        {
            UnityEngine.Debug.LogError(text);
        }
        else if (logType == StarLogType.Warning)
        {
            UnityEngine.Debug.LogWarning(text);
        }
        else
        {
            UnityEngine.Debug.Log(text);
        }
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        UnityEngine.Debug.DrawLine(start, end, color);
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        UnityEngine.Debug.DrawLine(start, end, color, duration);
    }

  

}
