// Stands in for the Unity engine's Application: paths under a data folder that the host sets
// (Application.SetDataFolder), platform and version (SetPlatform/SetVersion), the log events,
// and level loading handed to EngineLoop (EngineLoop.LoadLevelHandler, set by the scene manager).
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        static LogCallback registeredCallback;
        static string dataFolder = Path.Combine(Path.GetTempPath(), "unity-standin-data");
        static RuntimePlatform currentPlatform = RuntimePlatform.LinuxPlayer;
        static string appVersion = "1.0";
        static bool quitting;

        // Root of every path below; persistentDataPath = <folder>/persistent, temporaryCachePath =
        // <folder>/cache, dataPath = <folder>/data, streamingAssetsPath = <folder>/data/StreamingAssets.
        public static void SetDataFolder(string folder)
        {
            dataFolder = Path.GetFullPath(folder);
        }

        public static void SetPlatform(RuntimePlatform value)
        {
            currentPlatform = value;
        }

        public static void SetVersion(string value)
        {
            appVersion = value;
        }

        static string Folder(string sub)
        {
            string path = Path.Combine(dataFolder, sub);
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return Folder("data"); } }
        public static string streamingAssetsPath { get { return Folder(Path.Combine("data", "StreamingAssets")); } }

        public static RuntimePlatform platform { get { return currentPlatform; } }

        public static bool isMobilePlatform
        {
            get
            {
                return currentPlatform == RuntimePlatform.Android || currentPlatform == RuntimePlatform.IPhonePlayer
                    || currentPlatform == RuntimePlatform.WP8Player || currentPlatform == RuntimePlatform.BlackBerryPlayer;
            }
        }

        public static string version { get { return appVersion; } }
        public static string bundleIdentifier { get; set; } = "";
        public static string productName { get; set; } = "";
        public static string companyName { get; set; } = "";
        public static string unityVersion { get { return "5.3.0f1"; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return !quitting; } }
        public static bool isShowingSplashScreen { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // The scene the host or scene manager says is loaded.
        public static int loadedLevel { get { return EngineLoop.ActiveSceneIndex; } }
        public static string loadedLevelName { get { return EngineLoop.ActiveSceneName; } }
        public static bool isLoadingLevel { get { return false; } }

        public static void LoadLevel(string name)
        {
            EngineLoop.LoadLevel(name, -1, false);
        }

        public static void LoadLevel(int index)
        {
            EngineLoop.LoadLevel(null, index, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            EngineLoop.LoadLevel(name, -1, true);
        }

        public static void LoadLevelAdditive(int index)
        {
            EngineLoop.LoadLevel(null, index, true);
        }

        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return EngineLoop.SceneIndex(levelName) >= 0;
        }

        public static bool CanStreamedLevelBeLoaded(int levelIndex)
        {
            return levelIndex >= 0 && levelIndex < EngineLoop.SceneNames.Length;
        }

        public static void OpenURL(string url)
        {
        }

        public static void Quit()
        {
            if (quitting)
                return;
            EngineLoop.SendToAll("OnApplicationQuit");
            quitting = true;
        }

        // Host query: whether the program asked to quit.
        public static bool QuitRequested
        {
            get { return quitting; }
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            registeredCallback = handler;
        }

        public static void RegisterLogCallbackThreaded(LogCallback handler)
        {
            registeredCallback = handler;
        }

        internal static void Log(LogType type, object message, Object context)
        {
            string text = message == null ? "Null" : message.ToString();
            Write(type, text, Debug.StackTraceHere());
        }

        internal static void LogException(Exception exception, Object context)
        {
            string text = exception.GetType().Name + ": " + exception.Message;
            Write(LogType.Exception, text, exception.StackTrace ?? "");
        }

        static bool inCallback;

        static void Write(LogType type, string text, string stackTrace)
        {
            TextWriter console = type == LogType.Log ? Console.Out : Console.Error;
            console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (inCallback)
                return;
            inCallback = true;
            try
            {
                if (registeredCallback != null)
                    registeredCallback(text, stackTrace, type);
                LogCallback handlers = logMessageReceived;
                if (handlers != null)
                    handlers(text, stackTrace, type);
            }
            finally
            {
                inCallback = false;
            }
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        XBOX360 = 10,
        PS3 = 9,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WP8Player = 21,
        BlackBerryPlayer = 22,
        TizenPlayer = 23
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public class UnityException : Exception
    {
        public UnityException()
        {
        }

        public UnityException(string message) : base(message)
        {
        }

        public UnityException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
