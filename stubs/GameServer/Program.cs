// Stand-in for the mobile football game's backend server, not the real server.
// Runs StandInGameServer on 127.0.0.1 until killed (Ctrl+C or SIGTERM stop it cleanly).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 15003;
            var server = new StandInGameServer(port);
            server.Start();
            Console.WriteLine($"GameServer stand-in listening on http://127.0.0.1:{port}/");

            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, ctx => { ctx.Cancel = true; done.Set(); }))
            {
                done.WaitOne();
            }
            server.Stop();
            return 0;
        }
    }
}
