using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZenroVelHost;

namespace ZenroVel.Tests.Start
{
    /// <summary>
    /// The program started as the host starts it: the stand-in server in process on a free loopback
    /// port, serving a copy of 006_ZenroVel/ServerData (a test may change the copy and puts it back),
    /// and the program in process (Host.Start) on a fresh data folder, run to its first scene
    /// (character_creation, a new player).
    ///
    /// The engine stand-in and the game keep static state, so the program starts once a test run,
    /// and every test that drives it belongs to this one collection:
    ///
    ///     [Collection(StartedProgram.Collection)]
    ///     public class MyJobTests
    ///     {
    ///         readonly StartedProgram program;
    ///         public MyJobTests(StartedProgram program) { this.program = program; }
    ///         // make the screen's objects as its scene would, drive them, then
    ///         // program.RunUntil(() => ...) to run frames until the job is done
    ///     }
    ///
    /// Tests run one after another in the collection, in no set order: a test leaves the program
    /// working (a player logged in, the load finished) for the next one.
    /// </summary>
    public sealed class StartedProgram : IDisposable
    {
        public const string Collection = "started program";

        readonly string root = Path.Combine(Path.GetTempPath(), "zenrovel-start-" + Guid.NewGuid().ToString("N"));

        public GameServer.Server Server { get; private set; }

        /// <summary>The copy of 006_ZenroVel/ServerData the server serves.</summary>
        public string ServerData { get; private set; }

        /// <summary>The program's data folder (Application.SetDataFolder).</summary>
        public string DataFolder { get; private set; }

        /// <summary>The first scene the start loaded.</summary>
        public string FirstScene { get; private set; }

        /// <summary>127.0.0.1:port, what the host table sends the code's host names to.</summary>
        public string ServerAddress { get { return "127.0.0.1:" + Server.Port; } }

        public StartedProgram()
        {
            ServerData = Path.Combine(root, "ServerData");
            DataFolder = Path.Combine(root, "data");
            Copy(Path.Combine(Host.RepoRoot(), "006_ZenroVel", "ServerData"), ServerData);
            Server = GameServer.Server.Start(0, ServerData, Path.Combine(root, "server"));
            FirstScene = Host.Start(DataFolder, ServerAddress);
        }

        /// <summary>Runs frames, as the host does, until the condition holds (at most a minute).</summary>
        public bool RunUntil(Func<bool> condition)
        {
            return Host.RunUntil(condition, TimeSpan.FromMinutes(1));
        }

        /// <summary>Runs one of the game's coroutines on the game manager, with frames, to its end.</summary>
        public bool RunToEnd(IEnumerator routine)
        {
            bool done = false;
            StarGameManager.Instance.StartCoroutine(Then(routine, () => done = true));
            return RunUntil(() => done);
        }

        static IEnumerator Then(IEnumerator routine, Action then)
        {
            yield return StarGameManager.Instance.StartCoroutine(routine);
            then();
        }

        /// <summary>
        /// Logs the player in again through StarLoginProcess, as the load does; returns whether it
        /// succeeded. The request is signed with this program's session key, so once another program
        /// has logged in as the same player (a new session) the server refuses it (BadAuthentication).
        /// </summary>
        public bool LogIn()
        {
            bool? succeeded = null;
            StarLoginProcess.LogIn((ok, text) => succeeded = ok);
            RunUntil(() => succeeded != null || !StarLoginProcess.InProgress);
            return succeeded == true;
        }

        /// <summary>
        /// Runs the host as a second program (its own process) on a data folder against this server;
        /// returns what it printed.
        /// </summary>
        public string StartAnother(string dataFolder)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            start.ArgumentList.Add("--data");
            start.ArgumentList.Add(dataFolder);
            start.ArgumentList.Add("--server");
            start.ArgumentList.Add(ServerAddress);
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                System.Threading.Tasks.Task<string> errors = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output + errors.Result;
            }
        }

        /// <summary>The first scene a host's output names, or null.</summary>
        public static string FirstSceneOf(string hostOutput)
        {
            const string line = "host: first scene loaded: ";
            string found = hostOutput.Split('\n').FirstOrDefault(l => l.StartsWith(line));
            return found == null ? null : found.Substring(line.Length).Trim();
        }

        /// <summary>The player (zenmetorId) a host's output names as it logs in, or null.</summary>
        public static string PlayerOf(string hostOutput)
        {
            const string line = "Crittercism: username ";
            string found = hostOutput.Split('\n').LastOrDefault(l => l.StartsWith(line));
            return found == null ? null : found.Substring(line.Length).Trim();
        }

        public static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        // The folders stay: the game's statics (StarLogger's log folder among them) still name them.
        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition(StartedProgram.Collection)]
    public class StartedProgramCollection : ICollectionFixture<StartedProgram>
    {
    }
}
