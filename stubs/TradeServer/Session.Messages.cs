// Stand-in trading server for Selvaria: what the terminal's message window, tray notices and web
// links get from the server: the market state (the price-lock alerts come with the market view,
// Session.Market.cs), the day's announcements and board meetings ([ANNOUNCEMENTS]), and the analytics and web-portal addresses ([PORTALS]).
using System;
using System.Linq;
using System.Text;
using Selvaria;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>
        /// A market-state line as the terminal reads it: a short "S" report whose text ends with
        /// the state and the time ("REG market OPENED 09:30:00").
        /// </summary>
        private void SendMarketState()
        {
            DateTime now = DateTime.Now;
            string state = Server.Data.Value("SETTINGS", "market", "OPENED");
            Send(string.Join("|", "~OrderPlace", now.ToUniversalTime().ToString("yyyyMMdd-HH:mm:ss"), "S", "REG", state,
                string.Format("REG market {0} {1:HH:mm:ss}", state, now)));
        }

        /// <summary>
        /// The exchange changes the state of its market (PRE_OPEN, OPENED, CLOSED, ...): later logins
        /// get the new state and every session a market-state line.
        /// </summary>
        public static void SetMarketState(Server server, string state)
        {
            server.Data["SETTINGS"].First(r => r[0] == "market")[1] = state;
            foreach (Session s in server.Sessions)
            {
                s.SendMarketState();
            }
        }

        /// <summary>The state of the market.</summary>
        void Welcome1MarketState()
        {
            SendMarketState();
        }

        /// <summary>
        /// The day's announcements so far, sent after login as already known: their number 0 raises
        /// no notice (the terminal notifies an announcement whose number is above the number it
        /// has read).
        /// </summary>
        void Welcome2Announcements()
        {
            foreach (string[] a in Server.Data["ANNOUNCEMENTS"])
            {
                SendAnnouncement(a, 0);
            }
        }

        /// <summary>
        /// The exchange publishes an announcement, a record as in [ANNOUNCEMENTS]: it joins the day's
        /// list and every session gets it as new, with its number in the day.
        /// </summary>
        public static void Announce(Server server, string record)
        {
            string[] a = record.Split('|');
            server.Data["ANNOUNCEMENTS"].Add(a);
            foreach (Session s in server.Sessions)
            {
                s.SendAnnouncement(a, server.Data["ANNOUNCEMENTS"].Count);
            }
        }

        /// <summary>
        /// An announcement as Base64 of a flat JSON object, its slashes escaped ("\/") as JSON
        /// encoders write them. [ANNOUNCEMENTS] posting time|symbol|type|
        /// title|attachments (a,b)|and for a board meeting (type BM...): held in days from today|
        /// held time|held place|period ended
        /// </summary>
        private void SendAnnouncement(string[] a, int number)
        {
            string json = string.Format("{{\"AnnouncementId\":\"{0}\",\"SymbolCode\":\"{1}\",\"AnnouncementType\":\"{2}\","
                + "\"AnnouncementTitle\":\"{3}\",\"PostingDate\":\"{4:yyyy-MM-dd}\",\"PostingTime\":\"{5}\",\"Attachment\":\"{6}\"",
                Server.Data["ANNOUNCEMENTS"].IndexOf(a) + 1, a[1], a[2], a[3], DateTime.Today, a[0], a[4].Replace(',', '|'));
            if (a[2].StartsWith("BM"))
            {
                json += string.Format(",\"Held-Date\":\"{0:yyyy-MM-dd}\",\"Held-Time\":\"{1}\",\"Held-Place\":\"{2}\",\"Period-Ended\":\"{3}\"",
                    DateTime.Today.AddDays(int.Parse(a[5])), a[6], a[7], a[8]);
            }
            Send("~AU|" + Convert.ToBase64String(Encoding.UTF8.GetBytes((json + "}").Replace("/", "\\/"))) + "|" + number);
        }

        /// <summary>
        /// ~CAPITALSTAKE|: the analytics portal of this user, as a JSON reply with the address's
        /// slashes escaped; the terminal reads what follows its last ':' and puts "http:" before it.
        /// </summary>
        void OnCAPITALSTAKE(string[] f)
        {
            if (!User.CapitalStake) return;
            string url = Server.Data.Value("PORTALS", "analytics", "") + "?user=" + User.Id;
            Send("~CAPITALSTAKE|{\"status\":\"OK\",\"url\":\"" + url.Replace("/", "\\/") + "\"}|");
        }

        /// <summary>
        /// ~WEBXS_SELVARIA|AES(Encrypt.ENCRYPT(user id), session id): the web portal's single-sign-on
        /// address for the user of this session, whose token is the session id, AES-encrypted the
        /// same way.
        /// </summary>
        void OnWEBXS_SELVARIA(string[] f)
        {
            if (!User.WebPortal || AES.Decrypt(f[1], SessionID) != Encrypt.ENCRYPT(User.Id)) return;
            string url = Server.Data.Value("PORTALS", "webportal", "") + "?user=" + User.Id + "&token=" + SessionID;
            Send("~WEBXS_SELVARIA|" + AES.Encrypt(url, SessionID));
        }
    }
}
