// The host's command line: dotnet run --project host -- [--data <folder>] [--server <address>]
// (defaults: host/data, 127.0.0.1:8090, where the stand-in server's command line listens).
using System;
using System.IO;

namespace ZenroVelHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Host.RepoRoot(), "host", "data");
            string server = "127.0.0.1:8090";
            // Arguments are read as pairs, and a lone trailing argument is skipped, so "--data" by
            // itself runs on the defaults.
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    data = args[i + 1];
                else if (args[i] == "--server")
                    server = args[i + 1];
                else
                {
                    // Any other key, such as "--port 9000", ends with exit code 2 before anything
                    // starts.
                    Console.Error.WriteLine("usage: host [--data <folder>] [--server <address>]");
                    return 2;
                }
            }
            // Only a timeout is turned into exit code 1; any other exception from Host.Start
            // propagates out of Main.
            try
            {
                Console.WriteLine("host: first scene loaded: " + Host.Start(data, server));
                return 0;
            }
            catch (TimeoutException e)
            {
                Console.Error.WriteLine("host: " + e.Message);
                return 1;
            }
        }
    }
}
