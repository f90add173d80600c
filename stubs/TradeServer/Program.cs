// Stand-in trading server for Selvaria: the console program.
using System;

namespace TradeServer
{
    /// <summary>
    /// TradeServer.exe [data file] [-v]: serves the data file (TradeServer.dat beside the program by
    /// default) on loopback until Enter is pressed or the process ends; -v logs every message.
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
            if (Console.IsInputRedirected)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            Console.ReadLine();
            server.Stop();
        }
    }
}
