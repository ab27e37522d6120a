using UnityEngine;
 
 
 
/// <summary>
/// Shadows UnityEngine.Debug for code in the global namespace, so Debug.LogException calls route
/// through the group and severity checks first.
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

  

}
