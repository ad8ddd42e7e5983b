// Stands in for the game's server process: runs the stand-in server until it is killed (Ctrl+C).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 18081;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GameServer [port]   (default 18081)");
                return 2;
            }
            Server server = Server.Start(port);
            Console.WriteLine("GameServer listening on " + server.Url);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
