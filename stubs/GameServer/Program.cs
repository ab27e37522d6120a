// Stands in for the game's servers: the command line of the stand-in server.
//   dotnet run --project stubs/GameServer -- [--port 8090] [--data <folder>] [--state <folder>]
// Defaults: port 8090, data 006_ZenroVel/ServerData and state host/data/server, both under the repo
// root (the folder holding ZenroVel.sln, looked for from the working folder up). Prints one line
// when it listens, then serves until killed.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8090;
            string data = null;
            string state = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--state": state = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--port <port>] [--data <folder>] [--state <folder>]");
                        Environment.Exit(2);
                        break;
                }
            }

            string root = RepoRoot(Directory.GetCurrentDirectory()) ?? RepoRoot(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
            data = data ?? Path.Combine(root, "006_ZenroVel", "ServerData");
            state = state ?? Path.Combine(root, "host", "data", "server");

            Server server = Server.Start(port, data, state);
            Console.WriteLine("GameServer listening on " + server.Url + " (data " + server.DataFolder + ", state " + server.StateFolder + ")");
            Thread.Sleep(Timeout.Infinite);
        }

        static string RepoRoot(string folder)
        {
            for (DirectoryInfo d = new DirectoryInfo(folder); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "ZenroVel.sln")))
                {
                    return d.FullName;
                }
            }
            return null;
        }
    }
}
