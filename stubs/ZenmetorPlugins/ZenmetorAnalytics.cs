// Stands in for the analytics plug-in's API (namespace Zenmetor.Plugins.ZenmetorAnalytics). No
// analytics service is reached from this machine: the factory makes no instance, so the game's
// analytics instance stays null and the game skips what needs it.

using System.Collections.Generic;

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
}
