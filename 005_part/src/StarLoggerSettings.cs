/*
 * Editor asset with logger defaults; its baseGroups are registered enabled when passed to
 * StarLogger.Init.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class StarLoggerSettings : ScriptableObject 
{
    public bool logToFile = true;
    public StarLogType minLogLevel = StarLogType.Log;
    public List<StarLogger.DebugGroup> baseGroups = new List<StarLogger.DebugGroup>();
  
}
