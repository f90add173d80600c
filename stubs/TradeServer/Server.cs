// Stand-in trading server for Selvaria (replacement of the broker's trading server, which cannot
// be had): it listens on loopback for the terminal's session, forgot-password/sign-up, market-data
// and web-service ports and answers from its data file and what happened since it started.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TradeServer
{
    public class Server
    {
        /// <summary>Every handler runs under this lock, so the state needs no other.</summary>
        public readonly object Sync = new object();
        public readonly Data Data;
        public readonly Exchange Exchange;
        public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        public readonly Dictionary<string, Client> Clients = new Dictionary<string, Client>();
        public readonly List<Session> Sessions = new List<Session>();
        public readonly List<MarketSession> MarketSessions = new List<MarketSession>();
        /// <summary>Every frame received, in order, on any port.</summary>
        public readonly List<string> Received = new List<string>();

        public IPAddress Host = IPAddress.Loopback;
        public int MainPort = 5004, ForgotPort = 5001, MarketPort = 5005, HttpPort = 5080;
        public TimeSpan IdleTimeout = TimeSpan.FromSeconds(90);
        public bool Verbose;

        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private bool running;

        public Server(string dataFile)
        {
            Data = new Data(dataFile);
            Exchange = new Exchange(Data);
            foreach (string[] f in Data["USERS"]) Users[f[0]] = new User(f);
            foreach (string[] f in Data["CLIENTS"]) Clients[f[0]] = new Client(f);
            foreach (string[] f in Data["ORDERS"])
            {
                Exchange.Place(new Order
                {
                    User = f[0], ClientOrderId = NewClientOrderId(Users[f[0]]), Client = f[1], Symbol = f[2],
                    Market = f[3], Side = f[4], Type = "LIMIT", Price = Num.D(f[5]), Qty = Num.D(f[6])
                });
            }
        }

        private int clientOrderSeq;

        /// <summary>
        /// "X", the placing user in 3 characters ("SLF" when a client places for himself) and a
        /// 6-digit number: the terminal reads the placer from characters 1 to 3.
        /// </summary>
        public string NewClientOrderId(User u)
        {
            string placer = u.Type == "C" ? "SLF" : u.Id.PadRight(3).Substring(0, 3);
            return "X" + placer + (++clientOrderSeq).ToString("000000");
        }

        public static string DefaultDataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TradeServer.dat"); }
        }

        public void Start()
        {
            running = true;
            Listen(MainPort, c => new Session(this, c).Start());
            Listen(ForgotPort, c => new ForgotSession(this, c).Start());
            Listen(MarketPort, c => new MarketSession(this, c).Start());
            Listen(HttpPort, c => new Http(this, c).Start());
            Thread watch = new Thread(WatchIdle);
            watch.IsBackground = true;
            watch.Start();
            Log(string.Format("listening on {0}: session {1}, forgot password {2}, market {3}, http {4}",
                Host, MainPort, ForgotPort, MarketPort, HttpPort));
        }

        public void Stop()
        {
            running = false;
            foreach (TcpListener l in listeners) l.Stop();
            lock (Sync)
            {
                foreach (Session s in Sessions.ToList()) s.Close();
                foreach (MarketSession s in MarketSessions.ToList()) s.Close();
            }
        }

        private void Listen(int port, Action<TcpClient> accept)
        {
            TcpListener l = new TcpListener(Host, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            listeners.Add(l);
            Thread t = new Thread(() =>
            {
                while (running)
                {
                    try
                    {
                        accept(l.AcceptTcpClient());
                    }
                    catch (Exception)
                    {
                        if (!running) return;
                    }
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Ends the sessions that sent nothing, not even a heartbeat, for IdleTimeout.</summary>
        private void WatchIdle()
        {
            while (running)
            {
                Thread.Sleep(1000);
                lock (Sync)
                {
                    foreach (Session s in Sessions.Where(s => DateTime.Now - s.LastSeen > IdleTimeout).ToList())
                    {
                        s.Disconnect("Session timed out, no message received");
                    }
                }
            }
        }

        public void Log(string text)
        {
            if (Verbose) Console.WriteLine("{0:HH:mm:ss.fff} {1}", DateTime.Now, text);
        }

        /// <summary>The clients a user may trade for: a client login itself, a dealer its own clients,
        /// other logins all clients of their broker, a view-only login none.</summary>
        public IEnumerable<Client> ClientsOf(User u)
        {
            switch (u.Type)
            {
                case "C":
                case "I":
                    return Clients.Values.Where(c => c.Code == u.Id);
                case "D":
                    return Clients.Values.Where(c => c.Dealer == u.Id);
                case "V":
                    return Enumerable.Empty<Client>();
                default:
                    return Clients.Values.Where(c => c.Broker == u.Broker);
            }
        }
    }
}
