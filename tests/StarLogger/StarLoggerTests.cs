using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ZenroVel.Tests.Logging
{
    public class StarLoggerTests
    {
        // Logs the way the game sets StarLogger up (StarLoggerInit), then reads the log file back:
        // what passes the group and level checks is there, what does not is not.
        [Fact]
        public void LogFileHoldsOnlyMessagesThatPassTheChecks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "starlogger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A file left open by an earlier Init in this process would keep the new one from opening.
            StarLogger.SetFileLogStatus(false);
            try
            {
                StarLogger.Init(dir, null);
                StarLogger.SetPrependDebugTagStatus(true);
                StarLogger.SetFileLogStatus(true);
                StarLogger.SetMinLogLevel(StarLogType.Log);

                Debug.Log("log-kept");
                StarLogger.DisableGroupLogs("default");
                Debug.Log("log-in-disabled-group");
                StarLogger.EnableGroupLogs("default");
                StarLogger.SetMinLogLevel(StarLogType.Error);
                Debug.LogWarning("warning-under-minimum");
                Debug.LogError("error-kept");
                Debug.LogException(new InvalidOperationException("exception-kept"));
            }
            finally
            {
                StarLogger.SetMinLogLevel(StarLogType.Log);
                StarLogger.SetFileLogStatus(false);
            }

            string log = File.ReadAllText(Directory.GetFiles(dir, "console_log_*.txt").Single());
            Assert.Contains("log-kept", log);
            Assert.Contains("error-kept", log);
            Assert.Contains("[exception] Exception:", log);
            Assert.Contains("exception-kept", log);
            Assert.DoesNotContain("log-in-disabled-group", log);
            Assert.DoesNotContain("warning-under-minimum", log);
        }

        // A group switched off is saved to DebugGroups.dat; loading that file switches it off again,
        // whatever the case of its name.
        [Fact]
        public void SavedGroupSwitchIsLoadedBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "starlogger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            StarLogger.SetFileLogStatus(false);
            try
            {
                StarLogger.Init(dir, null);
                StarLogger.DisableGroupLogs("Chat");
                string saved = File.ReadAllText(Path.Combine(dir, "DebugGroups.dat"));
                StarLogger.EnableGroupLogs("chat");
                Assert.True(StarLogger.CanLogType(new StarLogger.DebugGroup("CHAT")));

                File.WriteAllText(Path.Combine(dir, "DebugGroups.dat"), saved);
                StarLogger.LoadGroupDefines();
                Assert.False(StarLogger.CanLogType(new StarLogger.DebugGroup("CHAT")));
            }
            finally
            {
                StarLogger.EnableGroupLogs("chat");
                StarLogger.SetFileLogStatus(false);
            }
        }
    }
}
