/// <summary>
/// Starts StarLogger writing tagged log files under the persistent data path, from Log level up.
/// </summary>
public class StarLoggerInit
{

   public static void InitializeStarLogger() {
      StarLogger.Init(UnityEngine.Application.persistentDataPath, null);
      StarLogger.SetPrependDebugTagStatus(true);
      StarLogger.SetFileLogStatus(true);
      StarLogger.SetMinLogLevel(StarLogType.Log);
   }   
}
