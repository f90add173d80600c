// Stand-in trading server for Selvaria: the exchange it simulates, with one order book per symbol
// and market, price-time matching, the negotiated deals between brokers and the day's trades.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradeServer
{
    /// <summary>
    /// A listed symbol and its day. [SYMBOLS] code|title|margin allowed (Y/N)|sector|previous
    /// close|shares (for the index weights)
    /// </summary>
    public class Symbol
    {
        public string Code, Title, Sector;
        public bool Margin;
        public double PrevClose, Shares;
        public double Last, Open, High, Low, Value, LastVol;
        public long Volume;
        public int Trades;

        public Symbol(string[] f)
        {
            Code = f[0]; Title = f[1]; Margin = f[2] == "Y"; Sector = f[3];
            PrevClose = Num.D(f[4]); Shares = Num.D(f[5]);
            Last = PrevClose;
        }

        public double Change { get { return Last - PrevClose; } }
    }

    /// <summary>
    /// An order. Type is LIMIT, STOPLOSS or MIT; Status is the terminal's report text: "queued",
    /// "Accepted" (a stop-loss or MIT order waiting for its trigger), "activated", "changed",
    /// "partially filled", "filled" or "canceled". CancelId is the client order id of the cancel
    /// request, the order's own when the exchange cancelled it by itself. A negotiated deal (market
    /// NDM) names the other broker (Counterparty, its TREC code) and its settlement date; the
    /// counterparty may have "declined" it.
    /// </summary>
    public class Order
    {
        public long Id;
        public string ClientOrderId, User, Client, Symbol, Market, Side, Type = "LIMIT", Status = "queued", CancelId = "", Counterparty = "";
        public double Price, Qty, Remaining, LastQty, LastPrice;
        public DateTime Time, Settlement;

        public bool Buy { get { return Side == "BUY" || Side.StartsWith("LBUY"); } }

        /// <summary>Resting in the book, waiting for its trigger or, a deal, for the counterparty.</summary>
        public bool Open { get { return Status != "filled" && Status != "canceled" && Status != "declined"; } }

        public Order Copy()
        {
            return (Order)MemberwiseClone();
        }

        public bool CanceledByExchange { get { return Status == "canceled" && CancelId == ClientOrderId; } }
    }

    /// <summary>A trade; a rectified one is booked again under a new ticket and keeps the one it had (OldTicket).</summary>
    public class Trade
    {
        public long Ticket, OldTicket;
        public string Symbol, Market;
        public double Price, Qty;
        public DateTime Time;
        public Order BuyOrder, SellOrder;
    }

    public class Book
    {
        public readonly List<Order> Bids = new List<Order>();
        public readonly List<Order> Asks = new List<Order>();
    }

    public class Exchange
    {
        public readonly Dictionary<string, Symbol> Symbols = new Dictionary<string, Symbol>();
        public readonly Dictionary<string, Book> Books = new Dictionary<string, Book>();
        public readonly List<Order> Orders = new List<Order>();
        /// <summary>Stop-loss and MIT orders waiting for the last price to reach theirs.</summary>
        public readonly List<Order> Waiting = new List<Order>();
        public readonly List<Trade> Trades = new List<Trade>();
        /// <summary>Negotiated deals offered to another broker, until accepted, declined or cancelled.</summary>
        public readonly List<Order> Deals = new List<Order>();
        /// <summary>[CAPS] market|upper %|lower %|minimum move: the day's price band.</summary>
        public readonly Dictionary<string, double[]> Caps = new Dictionary<string, double[]>();
        /// <summary>Ends the trading day at the data file's close time, once a session scheduled it.</summary>
        public System.Threading.Timer DayEnd;

        /// <summary>Raised for every new, changed, cancelled or (partly) filled order.</summary>
        public event Action<Order> OrderChanged = delegate { };
        /// <summary>Raised for every trade, after both orders were updated.</summary>
        public event Action<Trade> Traded = delegate { };
        /// <summary>Raised when the resting orders of a symbol and market change.</summary>
        public event Action<string, string> BookChanged = delegate { };

        private long nextOrderId = 1000;
        private long nextTicket = 5000;

        public Exchange(Data data)
        {
            foreach (string[] f in data["CAPS"])
            {
                Caps[f[0]] = new[] { Num.D(f[1]), Num.D(f[2]), Num.D(f[3]) };
            }
            foreach (string[] f in data["SYMBOLS"])
            {
                Symbols[f[0]] = new Symbol(f);
            }
        }

        public Book BookOf(string symbol, string market)
        {
            Book book;
            string key = symbol + "^" + market;
            if (!Books.TryGetValue(key, out book))
            {
                Books[key] = book = new Book();
            }
            return book;
        }

        /// <summary>
        /// The band the terminal computes too: the previous close plus or minus the market's
        /// percentage, but at least the minimum move (none for ETFs).
        /// </summary>
        public double Upper(Symbol s, string market) { return Band(s, market, 0, 1); }
        public double Lower(Symbol s, string market) { return Band(s, market, 1, -1); }

        private double Band(Symbol s, string market, int index, int sign)
        {
            double[] cap;
            if (!Caps.TryGetValue(market, out cap) && !Caps.TryGetValue("REG", out cap))
            {
                cap = new[] { 7.5, 7.5, 1 };
            }
            double min = s.Code.EndsWith("ETF") ? 0 : cap[2];
            return Math.Round(s.PrevClose + sign * Math.Max(s.PrevClose * cap[index] / 100, min) + 0.00001, 2);
        }

        /// <summary>
        /// Rests a new order and matches it against the opposite side: the best price first, the
        /// oldest order first at one price, each trade at the resting order's price. A stop-loss
        /// or MIT order waits outside the book until its trigger (see Match).
        /// </summary>
        public void Place(Order o)
        {
            o.Id = ++nextOrderId;
            o.Remaining = o.Qty;
            o.Time = DateTime.UtcNow;
            Orders.Add(o);
            if (o.Type == "LIMIT")
            {
                Rest(o, "queued");
            }
            else
            {
                o.Status = "Accepted";
                Waiting.Add(o);
                OrderChanged(o);
            }
            Match(o.Symbol, o.Market);
            BookChanged(o.Symbol, o.Market);
        }

        private void Rest(Order o, string status)
        {
            Book book = BookOf(o.Symbol, o.Market);
            (o.Buy ? book.Bids : book.Asks).Add(o);
            o.Status = status;
            OrderChanged(o);
        }

        public void Cancel(Order o)
        {
            Book book = BookOf(o.Symbol, o.Market);
            book.Bids.Remove(o);
            book.Asks.Remove(o);
            Waiting.Remove(o);
            o.Status = "canceled";
            OrderChanged(o);
            BookChanged(o.Symbol, o.Market);
        }

        /// <summary>The end of the trading day: the exchange cancels every open order by itself.</summary>
        public void EndOfDay()
        {
            foreach (Order o in Orders.Where(o => o.Open).ToList())
            {
                o.CancelId = o.ClientOrderId;
                Cancel(o);
            }
        }

        /// <summary>A change of price or volume loses the order's time priority.</summary>
        public void Change(Order o, double price, double qty)
        {
            double done = o.Qty - o.Remaining;
            o.Price = price;
            o.Qty = qty;
            o.Remaining = qty - done;
            o.Time = DateTime.UtcNow;
            o.Status = "changed";
            Book book = BookOf(o.Symbol, o.Market);
            List<Order> side = o.Buy ? book.Bids : book.Asks;
            if (side.Remove(o))
            {
                side.Add(o);
            }
            OrderChanged(o);
            Match(o.Symbol, o.Market);
            BookChanged(o.Symbol, o.Market);
        }

        /// <summary>Bids best (highest) first, asks best (lowest) first, then by time.</summary>
        public List<Order> Sorted(List<Order> side, bool bids)
        {
            return (bids ? side.OrderByDescending(x => x.Price) : side.OrderBy(x => x.Price))
                .ThenBy(x => x.Time).ThenBy(x => x.Id).ToList();
        }

        private void Match(string symbol, string market)
        {
            Book book = BookOf(symbol, market);
            while (true)
            {
                Order bid = Sorted(book.Bids, true).FirstOrDefault();
                Order ask = Sorted(book.Asks, false).FirstOrDefault();
                if (bid == null || ask == null || bid.Price < ask.Price)
                {
                    Order due = Waiting.FirstOrDefault(w => w.Symbol == symbol && w.Market == market && Triggered(w));
                    if (due == null)
                    {
                        return;
                    }
                    Waiting.Remove(due);
                    due.Time = DateTime.UtcNow;
                    Rest(due, "activated");
                    continue;
                }
                Order resting = bid.Time < ask.Time || (bid.Time == ask.Time && bid.Id < ask.Id) ? bid : ask;
                Trade t = new Trade
                {
                    Ticket = ++nextTicket, Symbol = symbol, Market = market, Price = resting.Price,
                    Qty = Math.Min(bid.Remaining, ask.Remaining), Time = DateTime.UtcNow,
                    BuyOrder = bid, SellOrder = ask
                };
                Record(t, book);
            }
        }

        /// <summary>
        /// Fills both orders by the trade (taking a filled one out of the book, if any) and books
        /// it; a trade in the book also moves the symbol's day.
        /// </summary>
        private void Record(Trade t, Book book)
        {
            foreach (Order o in new[] { t.BuyOrder, t.SellOrder })
            {
                o.Remaining -= t.Qty;
                o.LastQty = t.Qty;
                o.LastPrice = t.Price;
                o.Status = o.Remaining == 0 ? "filled" : "partially filled";
                if (o.Remaining == 0 && book != null)
                {
                    book.Bids.Remove(o);
                    book.Asks.Remove(o);
                }
            }
            Symbol s;
            if (book != null && Symbols.TryGetValue(t.Symbol, out s))
            {
                if (s.Trades == 0) s.Open = s.High = s.Low = t.Price;
                s.Last = t.Price;
                s.High = Math.Max(s.High, t.Price);
                s.Low = Math.Min(s.Low, t.Price);
                s.Volume += (long)t.Qty;
                s.Value += t.Qty * t.Price;
                s.LastVol = t.Qty;
                s.Trades++;
            }
            Trades.Add(t);
            OrderChanged(t.BuyOrder);
            OrderChanged(t.SellOrder);
            Traded(t);
        }

        /// <summary>A negotiated deal offered to its counterparty; it trades once accepted (Settle).</summary>
        public void Propose(Order deal)
        {
            deal.Id = ++nextOrderId;
            deal.Remaining = deal.Qty;
            deal.Time = DateTime.UtcNow;
            Deals.Add(deal);
            OrderChanged(deal);
        }

        /// <summary>Ends a deal without a trade: "canceled" by its proposer, "declined" by the counterparty.</summary>
        public void Withdraw(Order deal, string status)
        {
            Deals.Remove(deal);
            deal.Status = status;
            OrderChanged(deal);
        }

        /// <summary>The counterparty's acceptance: both sides trade the whole deal at its price, outside the book.</summary>
        public void Settle(Order deal, Order acceptance)
        {
            Deals.Remove(deal);
            acceptance.Id = ++nextOrderId;
            acceptance.Remaining = acceptance.Qty;
            acceptance.Time = DateTime.UtcNow;
            Record(new Trade
            {
                Ticket = ++nextTicket, Symbol = deal.Symbol, Market = deal.Market, Price = deal.Price, Qty = deal.Qty,
                Time = acceptance.Time, BuyOrder = deal.Buy ? deal : acceptance, SellOrder = deal.Buy ? acceptance : deal
            }, null);
        }

        /// <summary>
        /// Puts the changed copy of one of its orders (another client or side) in the trade, which
        /// is booked again under a new ticket in its place.
        /// </summary>
        public Trade Rectify(Trade t, Order was, Order now)
        {
            Trade n = new Trade
            {
                Ticket = ++nextTicket, OldTicket = t.Ticket, Symbol = t.Symbol, Market = t.Market, Price = t.Price,
                Qty = t.Qty, Time = t.Time, BuyOrder = t.BuyOrder == was ? now : t.BuyOrder,
                SellOrder = t.SellOrder == was ? now : t.SellOrder
            };
            Trades[Trades.IndexOf(t)] = n;
            return n;
        }

        /// <summary>
        /// A stop-loss buys once the last price has risen to its price and sells once it has
        /// fallen to it; a market-if-touched order the other way round.
        /// </summary>
        private bool Triggered(Order o)
        {
            Symbol s;
            if (!Symbols.TryGetValue(o.Symbol, out s))
            {
                return false;
            }
            return o.Buy == (o.Type == "STOPLOSS") ? s.Last >= o.Price : s.Last <= o.Price;
        }
    }
}
