// Stands in for AJavaTools, the Android plug-in. It answers from the machine the game runs on:
// the external files folder is the engine's persistent data folder, free space is that folder's
// disk, and the build properties come from the settings file AJavaTools.properties in that folder
// (key=value lines, '#' starts a comment line), which a run may write, e.g. SERVER_OVERRIDE=QA_SERVER.
// Native dialogs and sharing are not shown; every permission is held.

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Zenmetor.Plugins
{
    public static class AJavaTools
    {
        private const string PropertiesFileName = "AJavaTools.properties";

        private static GameObject pluginsGameObject;

        public static void Init(GameObject gameObject)
        {
            pluginsGameObject = gameObject;
        }

        /// <summary>
        /// The object that native replies are sent to; made on first use when Init was given none.
        /// </summary>
        public static GameObject GetPluginsGameObject()
        {
            if (pluginsGameObject == null)
            {
                pluginsGameObject = new GameObject("AJavaTools");
                UnityEngine.Object.DontDestroyOnLoad(pluginsGameObject);
            }
            return pluginsGameObject;
        }

        public class PermissionRequestCompletedEventArgs : EventArgs
        {
            public string Permission { get; set; }

            public bool Granted { get; set; }
        }

        public static class Properties
        {
            /// <summary>
            /// Every property of the settings file; empty when there is no file.
            /// </summary>
            public static Dictionary<string, string> GetProperties()
            {
                Dictionary<string, string> properties = new Dictionary<string, string>();
                string path = Path.Combine(Application.persistentDataPath, PropertiesFileName);
                if (!File.Exists(path))
                {
                    return properties;
                }
                foreach (string line in File.ReadAllLines(path))
                {
                    string text = line.Trim();
                    int equals = text.IndexOf('=');
                    if (text.StartsWith("#") || equals <= 0)
                    {
                        continue;
                    }
                    properties[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
                }
                return properties;
            }

            public static string GetProperty(string key)
            {
                return GetProperty(key, null);
            }

            public static string GetProperty(string key, string defaultValue)
            {
                string value;
                return GetProperties().TryGetValue(key, out value) ? value : defaultValue;
            }

            public static bool GetPropertyBool(string key, bool defaultValue)
            {
                bool value;
                return bool.TryParse(GetProperty(key), out value) ? value : defaultValue;
            }

            /// <summary>
            /// The store the build is for (property BUILD_TYPE); "google" when the file does not say.
            /// </summary>
            public static string GetBuildType()
            {
                return GetProperty("BUILD_TYPE", "google");
            }
        }

        public static class GameInfo
        {
            /// <summary>
            /// The build number (property VERSION_CODE); 0 when the file does not say.
            /// </summary>
            public static int GetVersionCode()
            {
                int versionCode;
                return int.TryParse(Properties.GetProperty("VERSION_CODE"), out versionCode) ? versionCode : 0;
            }

            public static string GetExternalFilesPath()
            {
                string path = Application.persistentDataPath;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static class DeviceInfo
        {
            /// <summary>
            /// This machine has no advertising id.
            /// </summary>
            public static string GetAdvertisingId()
            {
                return string.Empty;
            }

            /// <summary>
            /// This machine has no Android id.
            /// </summary>
            public static string GetAndroidID()
            {
                return string.Empty;
            }

            public static string GetExternalStorageDirectory()
            {
                return GameInfo.GetExternalFilesPath();
            }

            /// <summary>
            /// Free bytes on the disk that holds the path.
            /// </summary>
            public static long GetFreeSpace(string path)
            {
                return new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace;
            }
        }

        /// <summary>
        /// This machine has no permission prompts: every permission is held, and a request is
        /// answered at once as granted.
        /// </summary>
        public static class Permissions
        {
            public static event EventHandler<PermissionRequestCompletedEventArgs> PermissionRequestCompleted;

            public static bool HasPermission(string permission)
            {
                return true;
            }

            public static void RequestPermissions(string[] permissions, string title, string message, string settingsMessage)
            {
                foreach (string permission in permissions)
                {
                    if (PermissionRequestCompleted != null)
                    {
                        PermissionRequestCompleted(null, new PermissionRequestCompletedEventArgs { Permission = permission, Granted = true });
                    }
                }
            }
        }

        public static class UI
        {
            /// <summary>
            /// No dialog is shown, so no button reply is sent to the receiver.
            /// </summary>
            public static void ShowAlert(string receiverName, string receiverMethod, string title, string message, string button1, string button2, string button3)
            {
                Debug.Log("AJavaTools: alert not shown: " + title + " - " + message);
            }
        }

        public static class Util
        {
            public static void ShareLocalImage(string imagePath, string caption, string url)
            {
                Debug.Log("AJavaTools: nothing to share " + imagePath + " with on this machine");
            }
        }
    }
}
