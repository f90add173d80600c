// Stand-in trading server for Selvaria: the short connection of the login panel's forgot-password
// and sign-up requests (port 5001).
using System.Net.Sockets;

namespace TradeServer
{
    public partial class ForgotSession : Connection
    {
        public ForgotSession(Server server, TcpClient client) : base(server, client)
        {
        }
    }
}
