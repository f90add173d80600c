// Stand-in trading server for Selvaria: the orders of the terminal's main session (stands in for
// the broker's order routing to the exchange): new, change and cancel (~ORDER), the reports of
// every change of an order (~OrderPlace) to the sessions of the user who placed it, and the
// outstanding, auto-cancelled, trade log and history lists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>The terminal's side codes; a buy with method 1 is a leverage buy MF.</summary>
        private static readonly Dictionary<string, string> SideCodes = new Dictionary<string, string>
        {
            { "1Y", "BUY" }, { "2Y", "SELL" }, { "GY", "LBUY-MTS" }, { "5N", "SHORT" }
        };

        private static readonly Dictionary<string, string> TypeCodes = new Dictionary<string, string>
        {
            { "LIMIT", "2" }, { "STOPLOSS", "4" }, { "MIT", "J" }
        };

        /// <summary>
        /// The reports follow the orders from the login on; the exchange ends its day at the
        /// [SETTINGS] close time (HH:mm, local) when the data file sets one.
        /// </summary>
        void WelcomeOrders()
        {
            Exchange.OrderChanged += Report;
            string close = Server.Data.Value("SETTINGS", "close", "");
            if (close != "" && Exchange.DayEnd == null)
            {
                TimeSpan due = DateTime.Today + TimeSpan.Parse(close) - DateTime.Now;
                Exchange.DayEnd = new Timer(_ =>
                {
                    lock (Server.Sync) Exchange.EndOfDay();
                }, null, due < TimeSpan.Zero ? TimeSpan.Zero : due, Timeout.InfiniteTimeSpan);
            }
        }

        private void Report(Order o)
        {
            if (Closed)
            {
                Exchange.OrderChanged -= Report;
            }
            else if (o.User == User.Id)
            {
                Send(ReportOf(o, o.Open ? "I" : o.Status == "filled" ? "E" : "C", DateTime.UtcNow));
            }
        }

        /// <summary>
        /// ~OrderPlace|account|kind|market|counterparty of a deal|quantity|price|remaining|last fill
        /// quantity|last fill price|exchange order no|client order id|symbol|UTC time|status|side|
        /// order type code|market|client order id of the cancel request. Kind I: the order is open,
        /// E: filled, C: cancelled, R: rejected (the status holds the reason).
        /// </summary>
        private static string ReportOf(Order o, string kind, DateTime time)
        {
            string code;
            TypeCodes.TryGetValue(o.Type, out code);
            return string.Join("|", "~OrderPlace", o.Client, kind, o.Market, o.Counterparty, Num.S(o.Qty), Num.S(o.Price),
                Num.S(o.Remaining), Num.S(o.LastQty), Num.S(o.LastPrice), o.Id.ToString(), o.ClientOrderId, o.Symbol,
                time.ToString("yyyyMMdd-HH:mm:ss.fff"), o.Status, o.Side.StartsWith("LBUY") ? "LBUY" : o.Side, code,
                o.Market, o.CancelId);
        }

        /// <summary>
        /// ~ORDER|SessionID|kind|side code|market|quantity|symbol|price|account||method|-|user|order
        /// type|client order id|exchange order no|: kind D places a new order, G changes the
        /// price and quantity of the user's open order with that client order id, F cancels it.
        /// What the exchange refuses comes back as a reject report.
        /// </summary>
        void OnORDER(string[] f)
        {
            // The rectification kinds (AER, AEM) act on trades, not on the book.
            if (f[2] != "D" && f[2] != "F" && f[2] != "G")
            {
                Rectify(f);
                return;
            }
            double qty = Num.D(f[5]), price = Num.D(f[7]);
            string side;
            SideCodes.TryGetValue(f[3], out side);
            Order o = f[2] == "D"
                ? new Order
                {
                    User = User.Id, ClientOrderId = Server.NewClientOrderId(User), Client = f[8], Symbol = f[6],
                    Market = f[4], Side = side == "BUY" && f[10] == "1" ? "LBUY-MF" : side, Type = f[13],
                    Price = price, Qty = qty
                }
                : Exchange.Orders.FirstOrDefault(x => x.ClientOrderId == f[14] && x.User == User.Id && x.Open);
            string reason = o == null ? "Order not found"
                : f[2] == "F" ? null : Refusal(o, price, qty, f[2] == "D" ? 0 : o.Qty - o.Remaining);
            if (reason != null)
            {
                Send(ReportOf(new Order
                {
                    Client = f[8], Symbol = f[6], Market = f[4], Side = side ?? f[3], Type = f[13], Price = price,
                    Qty = qty, ClientOrderId = f[2] == "D" ? o.ClientOrderId : f[14], Status = reason
                }, "R", DateTime.UtcNow));
            }
            else if (f[2] == "D")
            {
                Exchange.Place(o);
            }
            else if (f[2] == "G")
            {
                Exchange.Change(o, price, qty);
            }
            else
            {
                o.CancelId = Server.NewClientOrderId(User);
                Exchange.Cancel(o);
            }
        }

        /// <summary>
        /// Why the exchange refuses the order at that price and quantity (done of it already
        /// traded), or null.
        /// </summary>
        private string Refusal(Order o, double price, double qty, double done)
        {
            Symbol s;
            if (!Server.ClientsOf(User).Any(c => c.Code == o.Client))
            {
                return "Client " + o.Client + " not allowed";
            }
            if (!Exchange.Symbols.TryGetValue(o.Symbol, out s))
            {
                return "Symbol " + o.Symbol + " not listed";
            }
            if (o.Side == null || !TypeCodes.ContainsKey(o.Type))
            {
                return "Invalid side or order type";
            }
            if (qty <= done)
            {
                return "Invalid volume";
            }
            double upper = Exchange.Upper(s, o.Market), lower = Exchange.Lower(s, o.Market);
            if (price > upper || price < lower)
            {
                return string.Format("Price outside the band {0} - {1}", Num.S(lower), Num.S(upper));
            }
            return null;
        }

        /// <summary>The clients whose orders and trades the user sees.</summary>
        private HashSet<string> MyClients()
        {
            return new HashSet<string>(Server.ClientsOf(User).Select(c => c.Code));
        }

        /// <summary>The open orders of the user's clients, as their reports separated by '*'.</summary>
        void OnCOUTSTANDING(string[] f)
        {
            HashSet<string> mine = MyClients();
            SendZipped("~COUTSTANDING", string.Join("*", Exchange.Orders.Where(o => o.Open && mine.Contains(o.Client))
                .Select(o => ReportOf(o, "I", o.Time))));
        }

        /// <summary>The orders of the user's clients that the exchange cancelled by itself.</summary>
        void OnCPSX_CANCEL(string[] f)
        {
            HashSet<string> mine = MyClients();
            SendZipped("~CPSX_CANCEL", string.Join("*", Exchange.Orders.Where(o => o.CanceledByExchange && mine.Contains(o.Client))
                .Select(o => ReportOf(o, "C", o.Time))));
        }

        /// <summary>
        /// ~CTRADELOG|last sequence number held: the later trades of the user's clients, one
        /// record per side, then ~TLOGCMP.
        /// </summary>
        void OnCTRADELOG(string[] f)
        {
            long after;
            long.TryParse(f.Length > 1 ? f[1] : "", out after);
            HashSet<string> mine = MyClients();
            SendZipped("~CTRADELOG", string.Join("", TradeSides(t => mine.Contains(t.Item2.Client) && Seq(t) > after)
                .Select(t => TradeRecord(t, "HH:mm:ss"))));
            Send("~TLOGCMP|");
        }

        /// <summary>~HISTRADE|client|from yyyyMMdd|to yyyyMMdd: the client's trades of those days.</summary>
        void OnHISTRADE(string[] f)
        {
            string day = "yyyyMMdd";
            bool mine = MyClients().Contains(f[1]);
            SendZipped("~HISTRADE", string.Join("", TradeSides(t => mine && t.Item2.Client == f[1]
                    && string.CompareOrdinal(ExchangeTime(t.Item1.Time).ToString(day), f[2]) >= 0
                    && string.CompareOrdinal(ExchangeTime(t.Item1.Time).ToString(day), f[3]) <= 0)
                .Select(t => TradeRecord(t, "yyyy-MM-dd HH:mm:ss"))));
        }

        /// <summary>Both sides of every trade, each with its order, that pass the filter.</summary>
        private IEnumerable<Tuple<Trade, Order>> TradeSides(Func<Tuple<Trade, Order>, bool> filter)
        {
            return Exchange.Trades.SelectMany(t => new[] { Tuple.Create(t, t.BuyOrder), Tuple.Create(t, t.SellOrder) }).Where(filter);
        }

        private static long Seq(Tuple<Trade, Order> side)
        {
            return side.Item1.Ticket * 10 + (side.Item2.Buy ? 1 : 2);
        }

        /// <summary>The exchange's clock, five hours ahead of UTC, as the terminal shows times.</summary>
        private static DateTime ExchangeTime(DateTime utc)
        {
            return utc.AddHours(5);
        }

        /// <summary>
        /// client|symbol|volume|rate|side|time|market|client order id|sequence number||remark|
        /// ticket|dealer|old ticket*
        /// </summary>
        private string TradeRecord(Tuple<Trade, Order> side, string timeFormat)
        {
            Trade t = side.Item1;
            Order o = side.Item2;
            Client c;
            Server.Clients.TryGetValue(o.Client, out c);
            return string.Join("|", o.Client, t.Symbol, Num.S(t.Qty, "0"), Num.S(t.Price),
                o.Side.StartsWith("LBUY") ? "LBUY" : o.Side, ExchangeTime(t.Time).ToString(timeFormat), t.Market,
                o.ClientOrderId, Seq(side).ToString(), "", "", t.Ticket.ToString(), c == null ? "" : c.Dealer,
                t.OldTicket == 0 ? "" : t.OldTicket.ToString()) + "*";
        }
    }
}
