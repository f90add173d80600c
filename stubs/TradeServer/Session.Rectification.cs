// Stand-in trading server for Selvaria: trade rectification of the terminal's main session (stands
// in for the broker's back office changing booked trades): the trades of a lookup (~RECTI, ~MODIF,
// both answered with ~RECTI), a trade moved to another client (~ORDER kind AER) and a sell turned
// into a short sell (~ORDER kind AEM).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>~RECTI|orderno or ticket|number|TN, or ~RECTI|account|symbol|CS: the sides of those trades.</summary>
        void OnRECTI(string[] f)
        {
            SendTrades(f, s => true);
        }

        /// <summary>~MODIF with the same lookups: only the sells, the trades a short sell may replace.</summary>
        void OnMODIF(string[] f)
        {
            SendTrades(f, s => s.Item2.Side == "SELL");
        }

        /// <summary>The user's clients' trade sides found: client|symbol|volume|rate|side|time|market|client order id|ticket*</summary>
        private void SendTrades(string[] f, Func<Tuple<Trade, Order>, bool> kind)
        {
            HashSet<string> mine = MyClients();
            Send("~RECTI|" + string.Join("", TradeSides(s => mine.Contains(s.Item2.Client) && kind(s) && (f[3] == "CS"
                    ? s.Item2.Client == f[1] && s.Item1.Symbol == f[2]
                    : f[2] == (f[1] == "ticket" ? s.Item1.Ticket.ToString() : s.Item2.ClientOrderId)))
                .Select(s =>
                {
                    string[] r = TradeRecord(s, "HH:mm:ss").Split('|');
                    return string.Join("|", r.Take(8)) + "|" + r[11] + "*";
                })));
        }

        /// <summary>
        /// ~ORDER|SessionID|AER or AEM|side code|market|quantity|symbol|price|account|||-|user|LIMIT|
        /// client order id|ticket|: AER moves that order's side of the trade to the account, AEM
        /// turns that sell into a short sell. The trade gets a new ticket and keeps its old one; the
        /// report says "rectified", or why not.
        /// </summary>
        private void Rectify(string[] f)
        {
            HashSet<string> mine = MyClients();
            Tuple<Trade, Order> side = TradeSides(s => s.Item1.Ticket.ToString() == f[15] && s.Item2.ClientOrderId == f[14]
                && mine.Contains(s.Item2.Client)).FirstOrDefault();
            Order now = side == null
                ? new Order { Client = f[8], Symbol = f[6], Market = f[4], Side = f[3], ClientOrderId = f[14], Qty = Num.D(f[5]), Price = Num.D(f[7]) }
                : side.Item2.Copy();
            string reason = side == null ? "Trade not found"
                : f[2] == "AER" ? (mine.Contains(f[8]) ? null : "Client " + f[8] + " not allowed")
                : f[2] == "AEM" ? (now.Side == "SELL" ? null : "Only a sell becomes a short sell")
                : "Invalid request";
            Order report = now;
            if (reason == null)
            {
                if (f[2] == "AER") now.Client = f[8];
                else now.Side = "SHORT";
                Exchange.Rectify(side.Item1, side.Item2, now);
                report = now.Copy();
            }
            if (side != null)
            {
                report.Qty = side.Item1.Qty;
                report.Price = side.Item1.Price;
            }
            report.Status = reason ?? "rectified";
            Send(ReportOf(report, reason == null ? "P" : "R", DateTime.UtcNow));
        }
    }
}
