// Stand-in trading server for Selvaria: the terminal's market-data connection (port 5005).
using System.Net.Sockets;

namespace TradeServer
{
    public partial class MarketSession : Connection
    {
        public MarketSession(Server server, TcpClient client) : base(server, client)
        {
        }

        void OnHEARTBEAT(string[] f)
        {
        }

        public override void Close()
        {
            base.Close();
            lock (Server.Sync)
            {
                Server.MarketSessions.Remove(this);
            }
        }
    }
}
