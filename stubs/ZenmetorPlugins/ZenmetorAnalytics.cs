// Stands in for the analytics plug-in's API (namespace Zenmetor.Plugins.ZenmetorAnalytics). No
// analytics service is reached from this machine: the one instance (AStatsManager.analytics) keeps
// the events it is given on this machine only, in a list a test can read, and writes one log line
// for each.

using System.Collections.Generic;
using UnityEngine;

namespace Zenmetor.Plugins.ZenmetorAnalytics
{
    public interface IZenmetorAnalytics
    {
        void LogEvent(string name, string st1, string st2, string st3, int value, int level, IDictionary<string, object> data);

        string GetAnalyticsDeviceIdentifier();
    }

    public class ZenmetorAnalyticsFactory
    {
    }

    /// <summary>
    /// One event as the analytics instance got it.
    /// </summary>
    public class AnalyticsEvent
    {
        public string Name;
        public string St1;
        public string St2;
        public string St3;
        public int Value;
        public int Level;
        public IDictionary<string, object> Data;
    }

    /// <summary>
    /// The analytics instance on this machine: it sends nothing and keeps every event, oldest first.
    /// </summary>
    public class LocalAnalytics : IZenmetorAnalytics
    {
        public readonly List<AnalyticsEvent> Events = new List<AnalyticsEvent>();

        public void LogEvent(string name, string st1, string st2, string st3, int value, int level, IDictionary<string, object> data)
        {
            AnalyticsEvent e = new AnalyticsEvent { Name = name, St1 = st1, St2 = st2, St3 = st3, Value = value, Level = level, Data = new Dictionary<string, object>(data ?? new Dictionary<string, object>()) };
            lock (Events)
            {
                Events.Add(e);
            }
            Debug.Log("Analytics: " + name + " [" + st1 + ", " + st2 + ", " + st3 + "] value " + value + " level " + level);
        }

        public string GetAnalyticsDeviceIdentifier()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
