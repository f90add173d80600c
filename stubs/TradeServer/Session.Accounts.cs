// Stand-in trading server for Selvaria: the client accounts of the terminal's main session (stands
// in for the broker's back office): holdings, net equity, margin, positions, net trading summary,
// ledger, client details, clients at risk, payment requests, online clients and entitlements,
// each computed from the data file's clients, opening holdings ([HOLDINGS]), margin rule
// ([MARGIN]), payment requests ([WITHDRAWALS]) and entitlements ([ENTITLEMENTS]) and from the
// day's orders and trades.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TradeServer
{
    /// <summary>
    /// A client's account now: the data file's cash and opening holdings with the day's trades,
    /// its open buy orders and pending payment requests. The margin rule: equity (cash plus the
    /// margin-allowed holdings at the last price) must cover the margin percentage of the open
    /// buy orders; what is left, grossed up by that percentage, is the buying power.
    /// </summary>
    public class Account
    {
        public Client Client;
        public double Cash, Sold, OpenBuys, Requested, Percent;
        /// <summary>Symbol to {quantity, cost}; a buy adds at its price, a sale takes out at the average cost.</summary>
        public readonly SortedDictionary<string, double[]> Holdings = new SortedDictionary<string, double[]>();
        public double MarketValue, MarginValue;

        public Account(Server server, Client client)
        {
            Client = client;
            Cash = client.Cash;
            Percent = Num.D(server.Data.Value("MARGIN", "percent", "50"));
            foreach (string[] h in server.Data["HOLDINGS"].Where(h => h[0] == client.Code))
            {
                Add(h[1], Num.D(h[2]), Num.D(h[3]));
            }
            foreach (Trade t in server.Exchange.Trades)
            {
                if (t.BuyOrder.Client == client.Code)
                {
                    Add(t.Symbol, t.Qty, t.Price);
                    Cash -= t.Qty * t.Price;
                }
                if (t.SellOrder.Client == client.Code)
                {
                    Add(t.Symbol, -t.Qty, t.Price);
                    Cash += t.Qty * t.Price;
                    Sold += t.Qty * t.Price;
                }
            }
            OpenBuys = server.Exchange.Orders.Where(o => o.Open && o.Buy && o.Client == client.Code).Sum(o => o.Remaining * o.Price);
            Requested = server.Data["WITHDRAWALS"].Where(r => r[1] == client.Code && r[4] == "Pending").Sum(r => Num.D(r[2]));
            foreach (KeyValuePair<string, double[]> h in Holdings)
            {
                Symbol s = server.Exchange.Symbols[h.Key];
                MarketValue += h.Value[0] * s.Last;
                if (s.Margin) MarginValue += h.Value[0] * s.Last;
            }
        }

        private void Add(string symbol, double qty, double price)
        {
            double[] h;
            if (!Holdings.TryGetValue(symbol, out h)) Holdings[symbol] = h = new double[2];
            h[1] += qty * (qty > 0 || h[0] == 0 ? price : h[1] / h[0]);
            h[0] += qty;
            if (h[0] == 0) Holdings.Remove(symbol);
        }

        public double Equity { get { return Cash + MarginValue; } }
        public double Required { get { return OpenBuys * Percent / 100; } }
        public double BuyingPower { get { return (Equity - Required) * 100 / Percent; } }
        /// <summary>What may still be withdrawn: the cash not held by open buy orders or earlier requests.</summary>
        public double Available { get { return Cash - OpenBuys - Requested; } }
    }

    public partial class Session
    {
        /// <summary>The account of one of this login's clients, or null for any other code.</summary>
        private Account AccountOf(string code)
        {
            Client c = Server.ClientsOf(User).FirstOrDefault(x => x.Code == code);
            return c == null ? null : new Account(Server, c);
        }

        /// <summary>~HOLDING|client: ~HOLDING|client|symbol,quantity,cost,last price*...</summary>
        void OnHOLDING(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            Send("~HOLDING|" + a.Client.Code + "|" + string.Join("", a.Holdings.Select(h => HoldingRecord(h.Key, h.Value, h.Key))));
        }

        /// <summary>~SWPF|symbol: ~SWPF|symbol|client,quantity,cost,last price*... of every client holding it.</summary>
        void OnSWPF(string[] f)
        {
            Symbol s;
            if (!Exchange.Symbols.TryGetValue(f[1], out s)) return;
            Send("~SWPF|" + s.Code + "|" + string.Join("", Server.ClientsOf(User).Select(c => new Account(Server, c))
                .Where(a => a.Holdings.ContainsKey(s.Code)).Select(a => HoldingRecord(a.Client.Code, a.Holdings[s.Code], s.Code))));
        }

        private string HoldingRecord(string key, double[] h, string symbol)
        {
            return string.Join(",", key, Num.S(h[0], "0"), Num.S(h[1]), Num.S(Exchange.Symbols[symbol].Last)) + "*";
        }

        /// <summary>
        /// ~EQUATION|client: the 24 fields of the net equity window: client, cash, credit limit,
        /// cash exposure, open buy orders, future exposure, profits, market value, margin value of
        /// the holdings, future margin value, margin percentages, policies, cash limit, buying
        /// power, future limit, payment requests, today's sales, utilized cash, profit withheld,
        /// MTM and the holdings' reduced value.
        /// </summary>
        void OnEQUATION(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            Send(string.Join("|", "~EQUATION", a.Client.Code, Num.S(a.Cash), "0", "0", Num.S(a.OpenBuys), "0", "0", "0",
                Num.S(a.MarketValue), Num.S(a.MarginValue), "0", Num.S(a.Percent, "0"), Num.S(a.Percent, "0"), "2", "3",
                Num.S(a.Available), Num.S(a.BuyingPower), "0", Num.S(a.Requested), Num.S(a.Sold), "0", "0", "0", Num.S(a.MarginValue)));
        }

        /// <summary>
        /// ~MARGINEQ|client: ~MARGINEQ|client|cash|margin value|equity|open buy orders|margin
        /// %|required margin|buying power|symbol,quantity,last price*... of the margin-allowed holdings.
        /// </summary>
        void OnMARGINEQ(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            Send(string.Join("|", "~MARGINEQ", a.Client.Code, Num.S(a.Cash), Num.S(a.MarginValue), Num.S(a.Equity),
                Num.S(a.OpenBuys), Num.S(a.Percent, "0"), Num.S(a.Required), Num.S(a.BuyingPower),
                string.Join("", a.Holdings.Where(h => Exchange.Symbols[h.Key].Margin)
                    .Select(h => string.Join(",", h.Key, Num.S(h.Value[0], "0"), Num.S(Exchange.Symbols[h.Key].Last)) + "*"))));
        }

        /// <summary>~ARISK|: ~ARISK|client|title|equity|required margin|shortfall*... of the clients below the margin rule.</summary>
        void OnARISK(string[] f)
        {
            Send("~ARISK|" + string.Join("", Server.ClientsOf(User).Select(c => new Account(Server, c)).Where(a => a.Equity < a.Required)
                .Select(a => string.Join("|", a.Client.Code, a.Client.Title, Num.S(a.Equity), Num.S(a.Required), Num.S(a.Required - a.Equity)) + "*")));
        }

        /// <summary>~CLIENTINFO|client: ~CLIENTINFO|code|kats|title|dealer|CNIC|e-mail|mobile|address</summary>
        void OnCLIENTINFO(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            Client c = a.Client;
            Send(string.Join("|", "~CLIENTINFO", c.Code, c.Kats, c.Title, c.Dealer, c.Cnic, c.Email, c.Mobile, c.Address));
        }

        /// <summary>
        /// ~NEP|client: symbol|title|bought|sold|open buy|open sell|* per symbol of the client's
        /// trades and open orders.
        /// </summary>
        void OnNEP(string[] f)
        {
            if (AccountOf(f[1]) == null) return;
            IEnumerable<Order> open = Exchange.Orders.Where(o => o.Open && o.Client == f[1]);
            Send("~NEP|" + string.Join("", Traded(f[1]).Select(t => t.Symbol).Union(open.Select(o => o.Symbol)).OrderBy(s => s).Select(s =>
                string.Join("|", s, Exchange.Symbols[s].Title, Qty(Traded(f[1], s, true)), Qty(Traded(f[1], s, false)),
                    Num.S(open.Where(o => o.Symbol == s && o.Buy).Sum(o => o.Remaining), "0"),
                    Num.S(open.Where(o => o.Symbol == s && !o.Buy).Sum(o => o.Remaining), "0")) + "|*")));
        }

        /// <summary>~OEP|client: client|symbol|buy quantity|buy rate|sell quantity|sell rate|* of the open orders per symbol.</summary>
        void OnOEP(string[] f)
        {
            if (AccountOf(f[1]) == null) return;
            Send("~OEP|" + string.Join("", Exchange.Orders.Where(o => o.Open && o.Client == f[1]).GroupBy(o => o.Symbol).OrderBy(g => g.Key)
                .Select(g => string.Join("|", f[1], g.Key, Remaining(g, true), Rate(g, true), Remaining(g, false), Rate(g, false)) + "|*")));
        }

        private static string Remaining(IEnumerable<Order> orders, bool buy)
        {
            return Num.S(orders.Where(o => o.Buy == buy).Sum(o => o.Remaining), "0");
        }

        /// <summary>The average price of the open quantity of a side, 0 without any.</summary>
        private static string Rate(IEnumerable<Order> orders, bool buy)
        {
            double qty = orders.Where(o => o.Buy == buy).Sum(o => o.Remaining);
            return Num.S(qty == 0 ? 0 : orders.Where(o => o.Buy == buy).Sum(o => o.Remaining * o.Price) / qty, "0.0000");
        }

        /// <summary>The client's trades (of one symbol and side).</summary>
        private IEnumerable<Trade> Traded(string client, string symbol = null, bool? buy = null)
        {
            return Exchange.Trades.Where(t => (symbol == null || t.Symbol == symbol)
                && ((buy != false && t.BuyOrder.Client == client) || (buy != true && t.SellOrder.Client == client)));
        }

        private static string Qty(IEnumerable<Trade> trades)
        {
            return Num.S(trades.Sum(t => t.Qty), "0");
        }

        /// <summary>
        /// ~TNETPOS|login|market|symbol: client,symbol,bought,sold,buy value,sell value,market* of
        /// the login's clients' trades in the market (every market for ALL) whose symbol holds the
        /// text; the terminal narrows the symbol match itself.
        /// </summary>
        void OnTNETPOS(string[] f)
        {
            HashSet<string> mine = MyClients();
            var sides = TradeSides(t => mine.Contains(t.Item2.Client) && (f[2] == "ALL" || t.Item1.Market == f[2]) && t.Item1.Symbol.Contains(f[3]));
            Send("~TNETPOS|" + string.Join("", sides.GroupBy(t => t.Item2.Client + "," + t.Item1.Symbol + "," + t.Item1.Market).OrderBy(g => g.Key).Select(g =>
            {
                string[] k = g.Key.Split(',');
                Func<bool, Func<Trade, double>, string> sum = (buy, x) => Num.S(g.Where(t => t.Item2.Buy == buy).Sum(t => x(t.Item1)));
                return string.Join(",", k[0], k[1], sum(true, t => t.Qty), sum(false, t => t.Qty),
                    sum(true, t => t.Qty * t.Price), sum(false, t => t.Qty * t.Price), k[2]) + "*";
            })));
        }

        /// <summary>
        /// ~CLGR|client: the ledger, zipped: client|voucher|date|narration|credit|debit|* with the
        /// opening balance first and a debit for each purchase and a credit for each sale.
        /// </summary>
        void OnCLGR(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            StringBuilder sb = new StringBuilder();
            double open = a.Client.Cash;
            sb.Append(string.Join("|", f[1], "", DateTime.Today.ToString("yyyy-MM-dd"), "OPENING BALANCE",
                Num.S(Math.Max(open, 0)), Num.S(Math.Max(-open, 0))) + "|*");
            foreach (Trade t in Traded(f[1]))
            {
                foreach (bool buy in new[] { true, false }.Where(b => (b ? t.BuyOrder : t.SellOrder).Client == f[1]))
                {
                    string value = Num.S(t.Qty * t.Price);
                    sb.Append(string.Join("|", f[1], t.Ticket.ToString(), ExchangeTime(t.Time).ToString("yyyy-MM-dd HH:mm:ss"),
                        string.Format("{0} {1} {2} @ {3}", buy ? "Bought" : "Sold", Num.S(t.Qty, "0"), t.Symbol, Num.S(t.Price)),
                        buy ? "0.00" : value, buy ? value : "0.00") + "|*");
                }
            }
            SendZipped("~CLGR", sb.ToString());
        }

        /// <summary>~BALANCE|client: ~BALANCE|client|available balance|message</summary>
        void OnBALANCE(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a != null) Send(string.Join("|", "~BALANCE", a.Client.Code, Num.S(a.Available), ""));
        }

        /// <summary>
        /// ~WITHDRAW|client|amount: a payment request, kept as pending when the available balance
        /// covers it; then the balance (with the refusal, if any) and the list of requests.
        /// </summary>
        void OnWITHDRAW(string[] f)
        {
            Account a = AccountOf(f[1]);
            if (a == null) return;
            double amount;
            double.TryParse(f[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out amount);
            string refusal = amount <= 0 ? "Invalid amount" : amount > a.Available ? "Amount exceeds the available balance" : "";
            if (refusal == "")
            {
                List<string[]> requests = Server.Data["WITHDRAWALS"];
                requests.Add(new[] { (requests.Count + 1).ToString(), f[1], Num.S(amount), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Pending" });
                a = AccountOf(f[1]);
            }
            Send(string.Join("|", "~BALANCE", a.Client.Code, Num.S(a.Available), refusal));
            OnLISTWITHDRAW(f);
        }

        /// <summary>~LISTWITHDRAW|client: ~LISTWITHDRAW|client|number,time,amount,status*... of its payment requests.</summary>
        void OnLISTWITHDRAW(string[] f)
        {
            if (AccountOf(f[1]) == null) return;
            Send("~LISTWITHDRAW|" + f[1] + "|" + string.Join("", Server.Data["WITHDRAWALS"].Where(r => r[1] == f[1])
                .Select(r => string.Join(",", r[0], r[3], r[2], r[4]) + "*")));
        }

        /// <summary>~EntitleDiv|: symbol|description (Base64 of UTF-8)|last trading date|ex-date* of [ENTITLEMENTS].</summary>
        void OnEntitleDiv(string[] f)
        {
            Send("~EntitleDiv|" + string.Join("", Server.Data["ENTITLEMENTS"].Select(e =>
                string.Join("|", e[0], Convert.ToBase64String(Encoding.UTF8.GetBytes(e[1])), e[2], e[3]) + "*")));
        }
    }
}
