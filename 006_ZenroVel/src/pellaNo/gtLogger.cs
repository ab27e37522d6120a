using System;


namespace pellaNo
{
    /// <summary>
    /// The framework's log. The game manager owns one and makes it the shared logger at startup
    /// (SetAsSingleton) and drops it on exit (Destroy); the static calls write to the Unity log.
    /// </summary>
    public class gtLogger
    {
        private static gtLogger instance;

        public void SetAsSingleton()
        {
            instance = this;
        }

        public static void Destroy()
        {
            instance = null;
        }

        /// <summary>
        /// Debug-level message.
        /// </summary>
        public static void d(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogWarning(string message)
        {
            UnityEngine.Debug.LogWarning(message);
        }

        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
