// Stands in for the local and push notification plug-in (Zenmetor.Plugins.ANotificationManager).
// Nothing is registered off this machine: there is no push token, and scheduled notifications are
// only written to the log.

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
        /// Never raised: there is no push service to register with.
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
