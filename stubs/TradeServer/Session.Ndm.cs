// Stand-in trading server for Selvaria: negotiated deals of the terminal's main session (stands in
// for the exchange's negotiated deal market): a user offers a deal to another broker (~NDMODR,
// AES-encrypted with the session id), whose users accept or decline it, or the user cancels it;
// the lists of the clients' pending deals (~CNDMOUTST) and of the deals offered to the broker
// (~CNDMREQ).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Selvaria;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>The deals offered to the user's broker follow from the login on.</summary>
        void WelcomeNdm()
        {
            Exchange.OrderChanged += Offered;
        }

        private void Offered(Order o)
        {
            if (Closed)
            {
                Exchange.OrderChanged -= Offered;
            }
            else if (o.Market == "NDM" && o.Counterparty == User.Broker)
            {
                OnCNDMREQ(null);
            }
        }

        /// <summary>
        /// ~NDMODR|AES(SessionID|kind|side code|market|quantity|symbol|price|account|counter TREC|
        /// settlement yyyyMMdd||method|LIMIT|client order id|exchange order no|, SessionID): kind AE0
        /// offers a new deal to the counter TREC, AE1 cancels the user's own deal with that client
        /// order id, AEA accepts for the account and AED declines a deal offered to the user's
        /// broker. What is refused comes back as a reject report.
        /// </summary>
        void OnNDMODR(string[] f)
        {
            string[] p = AES.Decrypt(f[1], SessionID).Split('|');
            string side;
            SideCodes.TryGetValue(p[2], out side);
            Order o = new Order
            {
                User = User.Id, ClientOrderId = p[13], Client = p[7], Symbol = p[5], Market = p[3],
                Side = side == "BUY" && p[11] == "1" ? "LBUY-MF" : side, Price = Num.D(p[6]), Qty = Num.D(p[4]),
                Counterparty = p[8], Settlement = DateTime.ParseExact(p[9], "yyyyMMdd", CultureInfo.InvariantCulture)
            };
            Order deal = Exchange.Deals.FirstOrDefault(d => d.ClientOrderId == p[13]
                && (p[1] == "AE1" ? d.User == User.Id : d.Counterparty == User.Broker));
            string reason = null;
            if (p[1] == "AE0")
            {
                o.ClientOrderId = Server.NewClientOrderId(User);
                reason = Refusal(o, o.Price, o.Qty, 0) ?? (Server.Data["BROKERS"].Any(b => b[0] == o.Counterparty && b[0] != User.Broker)
                    ? null : "Counter TREC " + o.Counterparty + " not known");
            }
            else if (deal == null)
            {
                reason = "Order not found";
            }
            else if (p[1] == "AE1")
            {
                deal.CancelId = Server.NewClientOrderId(User);
            }
            else if (p[1] == "AEA")
            {
                string account = o.Client;
                o = deal.Copy();
                o.User = User.Id;
                o.ClientOrderId = Server.NewClientOrderId(User);
                o.Client = account;
                o.Side = deal.Buy ? "SELL" : "BUY";
                o.Counterparty = Server.Users[deal.User].Broker;
                reason = Refusal(o, o.Price, o.Qty, 0);
            }
            if (reason != null)
            {
                o.Status = reason;
                o.Side = o.Side ?? p[2];
                Send(ReportOf(o, "R", DateTime.UtcNow));
            }
            else if (p[1] == "AE0")
            {
                Exchange.Propose(o);
            }
            else if (p[1] == "AEA")
            {
                Exchange.Settle(deal, o);
            }
            else if (p[1] == "AE1" || p[1] == "AED")
            {
                Exchange.Withdraw(deal, p[1] == "AE1" ? "canceled" : "declined");
            }
        }

        /// <summary>The pending deals of the user's clients, as their reports separated by '*'.</summary>
        void OnCNDMOUTST(string[] f)
        {
            HashSet<string> mine = MyClients();
            SendZipped("~CNDMOUTST", string.Join("*", Exchange.Deals.Where(d => mine.Contains(d.Client)).Select(d => ReportOf(d, "I", d.Time))));
        }

        /// <summary>
        /// The deals other brokers offered to the user's broker: time|symbol|side to take|volume|
        /// price|settlement dd-MMM-yyyy|TREC of the offer|exchange order no|client order id*
        /// </summary>
        void OnCNDMREQ(string[] f)
        {
            SendZipped("~CNDMREQ", string.Join("", Exchange.Deals.Where(d => d.Counterparty == User.Broker).Select(d => string.Join("|",
                ExchangeTime(d.Time).ToString("HH:mm:ss"), d.Symbol, d.Buy ? "SELL" : "BUY", Num.S(d.Qty, "0"), Num.S(d.Price),
                d.Settlement.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture), Server.Users[d.User].Broker, d.Id, d.ClientOrderId) + "*")));
        }
    }
}
