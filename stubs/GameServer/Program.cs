/* Stand-in for the game's web server (not rebuilt here): entry point that serves data.json
   over HTTP on 127.0.0.1 until the process is killed. */
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8788;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            var server = new Server(dataFile);
            server.Start(port);
            Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
