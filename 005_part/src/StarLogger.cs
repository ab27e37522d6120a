/*
 * Filters log output by named group and minimum severity, and copies engine log messages to a
 * file. Callers resolve a group with UpdateDebugGroup, where null becomes the default or exception
 * group and a "[name]" tag may be prepended, then ask LogCheckHelper whether to emit.
 * LogCheckHelper checks the global disable flag, the group's enable flag in RegisteredDebugGroups
 * and the minimum level. Init must run first: it sets the folder for both the timestamped console
 * log and DebugGroups.dat, merges saved groups and hooks Application.logMessageReceived. Every
 * group change rewrites DebugGroups.dat as XML.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System;

/// <summary>
/// Values are compared as integers against minLogType, so this order is the severity ranking.
/// </summary>
public enum StarLogType
{
    Log = 0,
    Warning = 1,
    Error = 2,
    Exception = 3,
    Assert = 4
}
public partial class StarLogger
{

    public const string UNITY_IOS = "UNITY_IOS";
    public const string LOGGER_SYMBOL = "ENABLE_LOG";

    private static Application.LogCallback m_logCallback;
    private static bool disableLogging = false;
    private static bool fileLoggingEnabled = false;
    private static bool NSLoggingEnabled = false;
    private static StarLogType minLogType = StarLogType.Log;
    private static StreamWriter logFile = null;
    /// <summary>
    /// Used only until Init replaces it.
    /// </summary>
    private static string logFilePath = Application.persistentDataPath;

    /// <summary>
    /// Shared buffer reused by UpdateWithTag for each tagged message.
    /// </summary>
    private static StringBuilder sb = new StringBuilder();

    [Serializable]
    public class DebugGroup
    {
        public string groupName;
        public bool enable = false;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild groups from
        /// DebugGroups.dat.
        /// </summary>
        public DebugGroup ()
        {
        }

        public DebugGroup (string _groupName, bool _enable = true)
        {
            groupName = _groupName;
            enable = _enable;
        }
    }

    /// <summary>
    /// Keys are lowercased names, so "Net" and "net" share one entry, while groupName keeps its
    /// original casing.
    /// </summary>
    static Dictionary <string, StarLogger.DebugGroup> RegisteredDebugGroups = new Dictionary<string, DebugGroup>();
    #pragma warning disable
    /// <summary>
    /// Created by InitBaseDebugGroups; untagged messages use the default group, exceptions use the
    /// exception group.
    /// </summary>
    public static StarLogger.DebugGroup defaultDebugGroup = null;
    public static StarLogger.DebugGroup exceptionDebugGroup = null;
    #pragma warning restore

    /// <summary>
    /// Off until SetPrependDebugTagStatus(true), so messages are untagged by default.
    /// </summary>
    private static bool addGroupTag = false;

    public static void Init(string _logFilePath, StarLoggerSettings starLoggerSettings = null)
    {
        logFilePath = _logFilePath;
        InitBaseDebugGroups();
        // Base groups are forced on here, but LoadGroupDefines may then replace them with saved
        // entries whose flags can be false.
        RegisterBaseGroup(StarLogger.defaultDebugGroup);
        RegisterBaseGroup(StarLogger.exceptionDebugGroup);
        SetFileLogStatus(true);
        #pragma warning disable
        // After loading, the dictionary may hold new objects for "default" and "exception";
        // CanLogType looks groups up by name, so the saved flags still apply even though
        // defaultDebugGroup refers to the old object.
        LoadGroupDefines(starLoggerSettings);
        #pragma warning restore
        SaveGroupDefines();
        Application.logMessageReceived += StarLogger.LogCallback;
    }

    private static void RegisterBaseGroup(DebugGroup debugGroup)
    {
        if (!RegisteredDebugGroups.ContainsKey(debugGroup.groupName.ToLower()))
        {
            debugGroup.enable = true;
            RegisteredDebugGroups.Add(debugGroup.groupName.ToLower(), debugGroup);
        }
        else
        {
            RegisteredDebugGroups[debugGroup.groupName.ToLower()].enable = true;
        }
    }

    /// <summary>
    /// Passing true turns all logging off: CanLogType then rejects every group.
    /// </summary>
    public static void DisableAllLogs(bool enable)
    {
        disableLogging = enable;

    }

    public static void SetFileLogStatus(bool enable)
    {
        // Returning early when the state is unchanged prevents a second file being opened.
        if (fileLoggingEnabled == enable)
        {
            return;
        }

        fileLoggingEnabled = enable;
        #pragma warning disable
        // The "s" format contains colons; replacing them with dots keeps colons out of the file
        // name.
        string dateTimeStr = System.DateTime.Now.ToString("s").Replace(":", ".");
        string path = logFilePath + "/console_log_" + dateTimeStr + ".txt";
        #pragma warning restore 

        if (fileLoggingEnabled)
        {
            FileStream fs = System.IO.File.OpenWrite(path);
            logFile = new StreamWriter(fs);
        }
        else
        {
            // Turning logging off closes the writer and drops it, so LogCallback stops writing.
            logFile.Close();
            logFile = null;
        }
    }

    public static void SetNSLogStatus(bool enable)
    {
        NSLoggingEnabled = enable;
    }

    public static void SetMinLogLevel(StarLogType logtype = StarLogType.Log)
    {
        minLogType = logtype;
    }

    public static bool GetNSLogStatus()
    {
        return (NSLoggingEnabled);
    }

    public static bool GetFileLogStatus()
    {
        return (fileLoggingEnabled);
    }

    /// <summary>
    /// A message passes only if logging is enabled, its group is registered and enabled, its type
    /// reaches the minimum level, and NS logging is off.
    /// </summary>
    public static bool LogCheckHelper(DebugGroup debugGroup, StarLogType logType, string logEntry)
    {


        if (!CanLogType(debugGroup))
        {
            return false;
        }

        // With minLogType Warning (1), Log (0) is rejected while Error (2) and Exception (3) pass.
        if ((int)logType < (int)minLogType)
        {
            return false;
        }

        // While NS logging is on, this returns false for every message, so the Debug helpers
        // forward nothing to Unity.
        if (GetNSLogStatus())
        {
            return false;

        }

        return true;
    }

    /// <summary>
    /// Logs in the default group, through the same checks as Debug.Log.
    /// </summary>
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    static void ClearStringBuilder()
    {
        // Resetting the length empties the builder but keeps its capacity for reuse.
        sb.Length = 0;
    }

    /// <summary>
    /// Every message the engine logs goes to the log file while file logging is on. Only Assert
    /// and Exception messages are group-tagged and checked here; the others were checked by Debug.
    /// </summary>
    private static void LogCallback(string message, string stackTrace, UnityEngine.LogType type)
    {
        // Engine asserts and exceptions are put in the exception group and checked at Exception
        // level; other types skip the checks and go straight to the file.
        if (type == UnityEngine.LogType.Assert || type == UnityEngine.LogType.Exception)
        {
            DebugGroup debugGroup = null;
            message = UpdateDebugGroup(ref debugGroup, "Exception:" + message, true);
            message += stackTrace;

            if (!LogCheckHelper(debugGroup, StarLogType.Exception, message))
            {
                return;
            }

        }

        if (fileLoggingEnabled && logFile != null)
        {
            logFile.WriteLine(message);
            // Flushing after each line keeps the file current if the app stops without closing the
            // writer.
            logFile.Flush();
        }
    }

    #region Debug Group Methods

    public static void SaveGroupDefines()
    {

        // FileMode.Create overwrites the previous file, so it always holds exactly the current
        // registered groups.
        Stream saveFileStream = new FileStream(logFilePath + "/DebugGroups.dat", FileMode.Create, FileAccess.Write, FileShare.None);
        ArrayList debugGroupsList = new ArrayList();
        Dictionary<string, DebugGroup>.ValueCollection valueCollection = RegisteredDebugGroups.Values;
        foreach (var item in valueCollection)
        {
            debugGroupsList.Add(item);
        }
        // The extra type list lets the serializer handle DebugGroup items stored as plain objects
        // inside the ArrayList.
        XmlSerializer serializer = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(DebugGroup) });
        serializer.Serialize(saveFileStream, debugGroupsList);
        saveFileStream.Close();
    }

    public static void LoadGroupDefines(StarLoggerSettings starLoggerSettings = null)
    {

        if (starLoggerSettings != null)
        {
            // Settings groups are registered enabled first, so flags from the saved file can
            // override them below.
            for (int index = 0; index < starLoggerSettings.baseGroups.Count; index++)
            {
                AddDebugGroup(starLoggerSettings.baseGroups[index], true);
            }
        }

        // Without a saved file, only the settings groups are added.
        if (File.Exists(logFilePath + "/DebugGroups.dat") == false)
        {
            return;
        }
        XmlSerializer mySerializer = new XmlSerializer(typeof(ArrayList), new Type[] { typeof(DebugGroup) });
        Stream saveFileStream = File.OpenRead(logFilePath + "/DebugGroups.dat");
        ArrayList loadedDebugGroupsList = (ArrayList)mySerializer.Deserialize(saveFileStream);
        for (int index = 0; index < loadedDebugGroupsList.Count; index++)
        {
            DebugGroup debugGroup = (DebugGroup)loadedDebugGroupsList[index];
            if (!RegisteredDebugGroups.ContainsKey(debugGroup.groupName.ToLower()))
            {
                RegisteredDebugGroups.Add(debugGroup.groupName.ToLower(), debugGroup);
            }
            else
            {
                // The saved object replaces the registered one, including its enable flag.
                RegisteredDebugGroups[debugGroup.groupName.ToLower()] = debugGroup;
            }
        }
        saveFileStream.Close();
    }

    public static bool GetDebugTagStatus()
    {
        return (addGroupTag);
    }

    public static void SetPrependDebugTagStatus(bool enable)
    {
        addGroupTag = enable;
    }

    public static string UpdateWithTag(DebugGroup debugGroup, string message)
    {
        if (!GetDebugTagStatus())
        {
            return message;
        }

        // Default-group messages are never tagged.
        if (debugGroup == defaultDebugGroup)
        {
            return message;
        }

        ClearStringBuilder();

        // For group "net" and message "hi" this builds "[net] hi".
        sb.Append('[');
        sb.Append(debugGroup.groupName);
        sb.Append(']');
        sb.Append(' ');
        sb.Append(message);
        return (sb.ToString());
    }
    #endregion

    public static void InitBaseDebugGroups()
    {
        // Existing objects are kept, so repeated calls do not replace groups already registered.
        if (defaultDebugGroup == null)
        {
            defaultDebugGroup = new DebugGroup("default");
        }

        if (exceptionDebugGroup == null)
        {
            exceptionDebugGroup = new DebugGroup("exception");
        }
    }

    #region Group debug access methods
    public static void AddDebugGroup(string groupName, bool enable = true)
    {
        if (RegisteredDebugGroups.ContainsKey(groupName.ToLower()))
        {
            // An existing group only has its flag changed; its stored name is left as is.
            RegisteredDebugGroups[groupName.ToLower()].enable = enable;
        }
        else
        {
            RegisteredDebugGroups.Add(groupName.ToLower(), new DebugGroup(groupName, enable));
        }
        SaveGroupDefines();
    }

    /// <summary>
    /// If the name is already registered, the passed object gets the flag but the registered entry
    /// is left unchanged.
    /// </summary>
    private static void AddDebugGroup(DebugGroup debugGroup, bool enable = true)
    {
        debugGroup.enable = enable;
        if (!RegisteredDebugGroups.ContainsKey(debugGroup.groupName.ToLower()))
        {
            RegisteredDebugGroups.Add(debugGroup.groupName.ToLower(), debugGroup);
        }
        SaveGroupDefines();
    }

    public static void EnableGroupLogs(string debugGroupName)
    {
        if (!RegisteredDebugGroups.ContainsKey(debugGroupName.ToLower()))
        {
            // The name is lowercased before adding, so the new group's groupName is stored in
            // lowercase.
            AddDebugGroup(debugGroupName.ToLower());
        }
        else
        {
            RegisteredDebugGroups[debugGroupName.ToLower()].enable = true;
        }
        SaveGroupDefines();
    }

    private static void EnableGroupLogs(DebugGroup debugGroup)
    {
        if (!RegisteredDebugGroups.ContainsKey(debugGroup.groupName.ToLower()))
        {
            AddDebugGroup(debugGroup);
        }
        else
        {
            RegisteredDebugGroups[debugGroup.groupName.ToLower()].enable = true;
        }
        SaveGroupDefines();
    }

    public static void DisableGroupLogs(string debugGroupName)
    {
        if (!RegisteredDebugGroups.ContainsKey(debugGroupName.ToLower()))
        {
            // Unknown groups are registered disabled, so the choice is saved in DebugGroups.dat.
            AddDebugGroup(debugGroupName.ToLower(), false);
        }
        else
        {
            RegisteredDebugGroups[debugGroupName.ToLower()].enable = false;
        }
        SaveGroupDefines();
    }

    /// <summary>
    /// An explicit group is kept; null becomes the exception group when isException is true,
    /// otherwise the default group. The returned text may be tagged, per UpdateWithTag.
    /// </summary>
    public static string UpdateDebugGroup(ref DebugGroup debugGroup, string message, bool isException = false)
    {
        // Base groups are created on demand so logging works even before Init.
        if (defaultDebugGroup == null)
        {
            InitBaseDebugGroups();
        }

        if (debugGroup == null && isException == true)
        {
            debugGroup = exceptionDebugGroup;
        }
        else if (debugGroup == null)
        {
            debugGroup = defaultDebugGroup;
        }

        return (UpdateWithTag(debugGroup, message));

    }

    public static bool CanLogType(DebugGroup debugGroup)
    {
        if (disableLogging)
        {
            return false;
        }

        if (debugGroup == null)
        {
            debugGroup = defaultDebugGroup;
        }

        if (RegisteredDebugGroups.ContainsKey(debugGroup.groupName.ToLower()))
        {
            return (RegisteredDebugGroups[debugGroup.groupName.ToLower()].enable);
        }

        // Groups never registered are treated as disabled.
        return (false);
    }
    #endregion


}
