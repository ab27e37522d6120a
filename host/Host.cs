// The start: what the engine does for the game until its first scene is loaded, and no more. It sets
// the data folders and the host table, makes the objects that the first scene, "loadscene", holds
// (LoadScene.cs) with the inspector values the code reads, and runs the player loop until the game has
// left loadscene (through TransitionScene) for its first scene. Scenes and prefabs are not written.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZenroVelHost
{
    public static class Host
    {
        // The names the code calls (config host, CDN, game and long-poll servers, identity report,
        // receipt validation) and the game host that the served config's serverPath names.
        public static readonly string[] HostNames =
        {
            "config.example", "assets.example", "cdn.gamedata.example", "prod.backend.example",
            "ums-prod.backend.example", "game-prod.example", "identity.example", "receipts.example",
            "subscriptions.example"
        };

        // How long the start may take (real time) before it is given up. Frames run as fast as the
        // machine allows; the code's own waits are in game time (1/30 s a frame).
        public static TimeSpan Timeout = TimeSpan.FromMinutes(2);

        static string firstScene;

        // The scene the program loaded after loadscene and TransitionScene (null while it has not).
        public static string FirstScene { get { return firstScene; } }

        // Starts the program on the data folder (Application's folders: persistent data, cache)
        // against the stand-in server at serverAddress ("127.0.0.1:8090"); returns the first scene
        // once it is loaded. Throws when it is not loaded within Timeout. Once a process: the engine
        // opens its first scene once, and the game keeps static state from then on.
        public static string Start(string dataFolder, string serverAddress)
        {
            Application.SetDataFolder(dataFolder);
            Resources.SetFolder(Path.Combine(RepoRoot(), "006_ZenroVel", "Resources"));
            Application.SetPlatform(RuntimePlatform.Android);
            // The player's bundle version, which init sends and which names the config the server
            // answers from: the app settings' version.
            Application.SetVersion("1.2.0");
            Hosts.Clear();
            foreach (string name in HostNames)
                Hosts.Set(name, serverAddress);

            SceneManager.sceneLoaded += OnSceneLoaded;
            Application.logMessageReceived += OnLog;
            SceneManager.LoadScene(LoadScene.Name);
            if (!RunUntil(() => firstScene != null, Timeout))
                throw new TimeoutException("The first scene was not loaded; the load stopped at stage " + (StarProjectLoadScene.ELoadStage)StarProjectLoadScene.m_CurrentLoadingStage);
            return firstScene;
        }

        // Runs frames, as the host does, until the condition holds or the time is up; returns whether
        // it holds.
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed > timeout)
                    return false;
                EngineLoop.RunFrame();
                ShowStage();
                Thread.Sleep(1);
            }
            return true;
        }

        static int stage = -1;

        // Prints the load stage when it has changed. Looked at every frame and every log line, as a
        // stage that passes within a frame leaves one ("Load Stage: <stage>") as it ends.
        static void ShowStage()
        {
            if (StarProjectLoadScene.m_CurrentLoadingStage == stage)
                return;
            stage = StarProjectLoadScene.m_CurrentLoadingStage;
            Console.WriteLine("host: load stage " + (StarProjectLoadScene.ELoadStage)stage);
        }

        // The engine's log shows an exception's stack trace with it.
        static void OnLog(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
                Console.Error.WriteLine(stackTrace);
            ShowStage();
        }

        static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Console.WriteLine("host: scene loaded " + scene.name);
            if (scene.name == LoadScene.Name)
                LoadScene.Make();
            else if (scene.name == LoadScene.TransitionSceneName)
                LoadScene.MakeTransitionScene();
            else if (firstScene == null)
                firstScene = scene.name;
        }

        // The folder holding ZenroVel.sln, above the running program or the current folder.
        public static string RepoRoot()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "ZenroVel.sln")))
                        return d.FullName;
            throw new DirectoryNotFoundException("ZenroVel.sln not found above " + AppContext.BaseDirectory);
        }
    }
}
