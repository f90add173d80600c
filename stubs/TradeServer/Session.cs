// Stand-in trading server for Selvaria: the terminal's main session (port 5004): login,
// heartbeat, exit and the reference data pushed after login. Other files add the messages of the
// terminal's windows as further On<TAG> methods of this partial class, and what they push after
// login as Welcome<Area>() methods.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Selvaria;

namespace TradeServer
{
    public partial class Session : Connection
    {
        public User User;
        public string SessionID = "";

        public Session(Server server, TcpClient client) : base(server, client)
        {
        }

        public Exchange Exchange { get { return Server.Exchange; } }

        /// <summary>~LOGIN|id|Encrypt.ENCRYPT(password)|version|computer information</summary>
        void OnLOGIN(string[] f)
        {
            User u;
            if (!Server.Users.TryGetValue(f[1], out u) || Encrypt.ENCRYPT(u.Password) != f[2])
            {
                Send("~LOGINFAIL|Invalid User ID or Password");
                Close();
                return;
            }
            foreach (Session old in Server.Sessions.Where(s => s.User.Id == u.Id).ToList())
            {
                old.Disconnect("You have logged in from another computer");
            }
            User = u;
            SessionID = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper();
            Server.Sessions.Add(this);
            Send(string.Join("|", "~LOGIN", u.Type, u.Title, Broker[1], Encrypt.ENCRYPT(u.Pin),
                Server.Data.Value("SETTINGS", "market", "OPENED"), SessionID, u.ForcePwdChange ? "Y" : "N", "Y",
                u.LockMinutes.ToString(), Num.S(u.MaxLimit), u.Uin, YN(u.CapitalStake), YN(u.ClientPortal),
                YN(u.SecondPwd != ""), YN(u.CashWithdraw), YN(u.Ndm), YN(u.WebPortal)));
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(m => m.Name.StartsWith("Welcome")).OrderBy(m => m.Name))
            {
                m.Invoke(this, null);
            }
        }

        private static string YN(bool b)
        {
            return b ? "Y" : "N";
        }

        /// <summary>[BROKERS] code|name|address|area|city|phone|fax|FIX id|NTN|e-mail|member id|CDC id</summary>
        public string[] Broker
        {
            get { return Server.Data["BROKERS"].First(b => b[0] == User.Broker); }
        }

        void OnHEARTBEAT(string[] f)
        {
        }

        void OnBYE(string[] f)
        {
            Close();
        }

        /// <summary>Ends the session as the terminal expects: a ~DISCONNECTED frame, then the close.</summary>
        public void Disconnect(string text)
        {
            Send("~DISCONNECTED|" + text);
            Close();
        }

        public override void Close()
        {
            base.Close();
            lock (Server.Sync)
            {
                Server.Sessions.Remove(this);
            }
        }

        /// <summary>Sends a payload the way the terminal unpacks it with CompressString.UnZip.</summary>
        public void SendZipped(string tag, string payload)
        {
            Send(tag + "|" + CompressString.Zip(payload));
        }

        /// <summary>The company, about text, logo and the symbol, client and index lists.</summary>
        void Welcome0Reference()
        {
            Send("~COMPANYINFO|" + AES.Encrypt(string.Join("|", Broker), "COMPANYINFO"));
            string rtf = @"{\rtf1\ansi " + string.Join(@"\par ", Server.Data["ABOUT"].Select(r => string.Join("|", r))) + "}";
            Send("~ABOUTUS|" + Convert.ToBase64String(Encoding.UTF8.GetBytes(rtf)));
            Send("~LOGO|" + Logo(Broker[1]));
            Send("~SECTOR01|" + string.Join("*", Server.Data["SECTORS"].Select(r => string.Join("|", r))) + "*");
            Send("~SYMBOL01|" + string.Join("*", Exchange.Symbols.Values.Select(s =>
                string.Join("|", s.Code, s.Title, YN(s.Margin), s.Sector))) + "*");
            Send("~CAPSPARA|" + string.Join("*", Exchange.Caps.Select(c =>
                string.Join("|", c.Key, Num.S(c.Value[0]), Num.S(c.Value[1]), Num.S(c.Value[2])))));
            Send("~INDEXDATA|" + string.Join("", Server.Data["INDEXES"].Select(r => r[0] + "|")));
            Send("~TRECHOLDER|" + string.Join("", Server.Data["BROKERS"].Where(b => b[0] != User.Broker).Select(b => b[0] + "|")));
            SendZipped("~CCLST", ClientRecords());
            Send("~TRADERLISTCOMP|");
            foreach (string[] etf in Server.Data["ETF"])
            {
                Send("~ETFFORMATION|" + etf[0] + "|" + etf[2]);
            }
            Send("~TICKER|" + DateTime.Now.ToString("yyyy-MM-dd|HH:mm:ss") + "|NEWS|" + Broker[0] + "|"
                + string.Join("  ***  ", Server.Data["TICKER"].Select(r => r[0])));
        }

        /// <summary>The clients of this login as dealer|code|kats|title records.</summary>
        private string ClientRecords()
        {
            return string.Join("", Server.ClientsOf(User).Select(c => string.Join("|", c.Dealer, c.Code, c.Kats, c.Title) + "*"));
        }

        void OnTRADERLIST(string[] f)
        {
            Send("~TRADERLIST|" + ClientRecords());
            Send("~TRADERLISTCOMP|");
        }

        /// <summary>The broker's name drawn on a small image, as PNG in Base64.</summary>
        private static string Logo(string name)
        {
            using (Bitmap bmp = new Bitmap(160, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(name, font, Brushes.SteelBlue, 4, 10);
                bmp.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
