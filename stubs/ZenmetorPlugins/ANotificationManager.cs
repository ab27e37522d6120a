// Stands in for the local and push notification plug-in (Zenmetor.Plugins.ANotificationManager).
// Nothing is registered off this machine: the push token is made on this machine (once, kept in
// PlayerPrefs) and handed over at once, nothing is ever pushed, and scheduled notifications are only
// written to the log.

using System;
using UnityEngine;

namespace Zenmetor.Plugins
{
    public static class ANotificationManager
    {
        private static bool enabled = true;

        public class RegisteredEventArgs : EventArgs
        {
            public string Token { get; set; }
        }

        /// <summary>
        /// Raised by RegisterWithGcm with this machine's token.
        /// </summary>
        public static event EventHandler<RegisteredEventArgs> RegisteredWithGcm;

        public static void Init()
        {
        }

        public static bool IsEnabled()
        {
            return enabled;
        }

        public static void SetEnabled(bool value)
        {
            enabled = value;
        }

        public static void RegisterWithGcm()
        {
            const string key = "ANotificationManager.pushToken";
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetString(key, Guid.NewGuid().ToString("N"));
            }
            if (RegisteredWithGcm != null)
            {
                RegisteredWithGcm(null, new RegisteredEventArgs { Token = PlayerPrefs.GetString(key) });
            }
        }

        public static void ScheduleNotificationSecFromNow(int seconds, string message, string sound)
        {
            if (enabled)
            {
                Debug.Log("ANotificationManager: in " + seconds + " s: " + message);
            }
        }

        public static void ClearActiveNotifications()
        {
        }

        public static void ClearScheduledNotifications()
        {
        }
    }
}
