// Stand-in of the game's activity server (not the real server): starts it on 127.0.0.1 until Ctrl+C.
using System;
using System.Threading;

namespace ActivityServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Server server = new Server();
            int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : Server.DefaultPort);
            Console.WriteLine("Activity server stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
        }
    }
}
