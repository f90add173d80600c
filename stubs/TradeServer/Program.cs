// Stand-in trading server for Selvaria: the console program.
using System;

namespace TradeServer
{
    /// <summary>
    /// TradeServer.exe [data file] [-v]: serves the data file (TradeServer.dat beside the program by
    /// default) on loopback until an empty line (Enter) or the process ends, also past the end of a
    /// redirected input; -v logs every message. Each other line of its input is an act of the
    /// exchange: "market STATE" (Session.SetMarketState) or "announce RECORD" (Session.Announce, a
    /// record as in [ANNOUNCEMENTS]).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string file = Server.DefaultDataFile;
            bool verbose = false;
            foreach (string a in args)
            {
                if (a == "-v") verbose = true;
                else file = a;
            }
            Server server = new Server(file);
            server.Verbose = true;
            server.Start();
            server.Verbose = verbose;
            string line;
            while ((line = Console.ReadLine()) != null && line != "")
            {
                string[] act = line.Split(new[] { ' ' }, 2);
                lock (server.Sync)
                {
                    if (act[0] == "market" && act.Length == 2) Session.SetMarketState(server, act[1]);
                    else if (act[0] == "announce" && act.Length == 2) Session.Announce(server, act[1]);
                    else Console.WriteLine("unknown: " + line);
                }
            }
            if (line == null && Console.IsInputRedirected)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            server.Stop();
        }
    }
}
