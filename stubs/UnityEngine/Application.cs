// Stands in for the Unity engine's Application: paths under a data folder that the host sets
// (Application.SetDataFolder), platform and version (SetPlatform/SetVersion), the log events,
// and level loading handed to SceneManager.
using System;
using System.IO;
using UnityEngine.SceneManagement;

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

        // Root of every path below; persistentDataPath = <folder>/persistent, temporaryCachePath =
        // <folder>/cache, dataPath = <folder>/data.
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
        /// <summary>
        /// These are fixed values here, while Unity reports whether the editor is running and
        /// whether play mode is on.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// These are plain stored properties in this stub, while Unity applies them to the running
        /// player.
        /// </summary>
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This stays at the local network unless code in this assembly sets it, while Unity asks
        /// the device.
        /// </summary>
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // The scene SceneManager has made the active one.
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name, LoadSceneMode.Single);
        }

        public static void LoadLevelAdditive(string name)
        {
            SceneManager.LoadScene(name, LoadSceneMode.Additive);
        }

        // Scenes are names here (none is written), so any named scene can be loaded.
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return !string.IsNullOrEmpty(levelName);
        }

        // No browser here: the URL is written to the log.
        public static void OpenURL(string url)
        {
            Debug.Log("Application: open URL " + url);
        }

        // The host decides when its loop ends; quitting asks for nothing more here.
        public static void Quit()
        {
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            registeredCallback = handler;
        }

        internal static void Log(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Write(type, text, Debug.StackTraceHere());
        }

        internal static void LogException(Exception exception)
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
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        WP8Player = 21,
        BlackBerryPlayer = 22
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }
}
