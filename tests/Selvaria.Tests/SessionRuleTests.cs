/*
 * Checks two session rules. The first is that the fields of a pipe-separated login reply land on
 * Info.Login by position. The second is that a '$'-terminated message cut across two socket writes
 * is joined before it is parsed. The second test forks through Child.Fork and runs a fake server
 * on loopback port 5004 in a background thread. It then drives the client with App.Start,
 * App.Login and App.Until and reads the parsed client list.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Selvaria.Tests
{
    /// <summary>The rules the session rests on: the login reply's fields and the '$' framing.</summary>
    public class SessionRuleTests
    {
        [Fact]
        public void LoginInfoIsReadByPosition()
        {
            // After Split, index 0 is "~LOGIN", 1 is "ID" (Type), 6 is "S1" (SessionID), 8 is "N"
            // (ChangeOrder), 9 and 10 are the numbers, and 11 is "U9". The later "Y"/"N" fields
            // are the boolean flags.
            string[] reply = "~LOGIN|ID|Title|Display|PIN|OPENED|S1|Y|N|5|2500.5|U9|Y|N|Y|Y|N|Y".Split('|');
            // The second argument is expected back as Pwd and the fourth as UnPwd, untouched by
            // the reply.
            Info.Login.SetLoginInfo("X01", "ENC", reply, "plain");
            Assert.Equal("ID", Info.Login.Type);
            Assert.Equal("S1", Info.Login.SessionID);
            Assert.Equal("N", Info.Login.ChangeOrder);
            // "5" and "2500.5" come back as an int and a double, so these two fields are parsed as
            // numbers.
            Assert.Equal(5, Info.Login.ForceLockTime);
            Assert.Equal(2500.5, Info.Login.MaxLimit);
            Assert.Equal("U9", Info.Login.UIN);
            Assert.True(Info.Login.CapitalStake);
            Assert.True(Info.Login.CashWithdraw);
            Assert.False(Info.Login.NDM);
            Assert.True(Info.Login.Webxs_Selvaria);
            Assert.Equal("ENC", Info.Login.Pwd);
            Assert.Equal("plain", Info.Login.UnPwd);
        }

        [Fact]
        public void AFrameSplitAcrossTwoReadsIsJoined()
        {
            // When Child.Fork returns true the test returns at once; the socket work below runs
            // only where it returns false.
            if (Child.Fork(this)) return;
            // The listener is started before App.Start, so the client's connection is waiting to
            // be accepted.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 5004);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    // Reading up to the first '$' consumes the client's first message, so the
                    // reply is sent only after the login request.
                    while (s.ReadByte() != '$') { }
                    // This holds a whole LOGIN reply, then a TRADERLIST record cut off after
                    // "Split " with no closing '$'.
                    Write(s, "~LOGIN|D|T|D|P|OPENED|S1|N|Y|0|0||N|N|N|N|N|N$~TRADERLIST|ALI|X01|K01|Split ");
                    // The pause makes the two halves arrive as separate reads.
                    Thread.Sleep(500);
                    // The rest of the record ("Title*$") comes first, then TRADERLISTCOMP, which
                    // the test waits on through ClientListComplete.
                    Write(s, "Title*$~TRADERLISTCOMP|$");
                    // Keeps the connection open while the test checks the result.
                    Thread.Sleep(5000);
                }
            }) { IsBackground = true }.Start();
            App.Start(false);
            App.Login("ALI");
            App.Until(() => Main.ClientListComplete, "the client list");
            // "Split Title" under key "X01" shows the two reads were joined into one record, with
            // the trailing '*' not kept in the title.
            Assert.Equal("Split Title", Main.ht_ListedClient["X01"].Title);
        }

        private static void Write(NetworkStream s, string text)
        {
            // ASCII gives one byte per character, so the '$' markers go out as single bytes.
            byte[] b = Encoding.ASCII.GetBytes(text);
            s.Write(b, 0, b.Length);
            s.Flush();
        }
    }
}
