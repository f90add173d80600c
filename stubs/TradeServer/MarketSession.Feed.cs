// Stand-in trading server for Selvaria: what the market-data connection (port 5005) serves - the
// quotes, the market depth, the ETFs' indicative NAV and the trades, all computed from the
// exchange's books, prices and trades, first as they are and then as they change.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradeServer
{
    public partial class MarketSession
    {
        /// <summary>"symbol^market" of the open MBO windows and of the MBP window.</summary>
        private readonly HashSet<string> mbo = new HashSet<string>();
        private string mbp = "";
        private bool waterfall, inav;

        private Exchange Exchange { get { return Server.Exchange; } }

        /// <summary>
        /// ~MKTLOGIN|id|session id: the feed of a logged-in session. It gets every symbol's quote,
        /// then the quotes and the depth it asked for again whenever trades or books change.
        /// </summary>
        void OnMKTLOGIN(string[] f)
        {
            if (!Server.Sessions.Any(s => s.User.Id == f[1] && s.SessionID == f[2]))
            {
                Close();
                return;
            }
            Server.MarketSessions.Add(this);
            foreach (Symbol s in Exchange.Symbols.Values)
            {
                Send(Feed(s, MarketOf(Server, s)));
            }
            Exchange.Traded += OnTrade;
            Exchange.BookChanged += OnBook;
        }

        /// <summary>~MBOLST|symbol^market,symbol^market,|: the open MBO windows.</summary>
        void OnMBOLST(string[] f)
        {
            mbo.Clear();
            mbo.UnionWith(f[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>~MBO|symbol|market|: the depth by order and the quote of one symbol.</summary>
        void OnMBO(string[] f)
        {
            mbo.Add(f[1] + "^" + f[2]);
            SendDepth("MBO", f[1], f[2]);
        }

        /// <summary>
        /// ~MBP|symbol|market|: the depth by price and the quote, and after the market has closed
        /// ~CLP|symbol|market|closing price (the last price).
        /// </summary>
        void OnMBP(string[] f)
        {
            mbp = f[1] + "^" + f[2];
            SendDepth("MBP", f[1], f[2]);
            Symbol s;
            if (Server.Data.Value("SETTINGS", "market", "OPENED") != "OPENED" && Exchange.Symbols.TryGetValue(f[1], out s))
            {
                Send(string.Join("|", "~CLP", s.Code, f[2], Num.S(s.Last)));
            }
        }

        /// <summary>~WFALL|: the day's trades so far (the first time), then each new one.</summary>
        void OnWFALL(string[] f)
        {
            if (!waterfall)
            {
                Exchange.Trades.ForEach(t => Send(Waterfall(t)));
            }
            waterfall = true;
        }

        /// <summary>~INAVon|: every ETF's NAV now, then whenever one of its formation trades.</summary>
        void OnINAVon(string[] f)
        {
            inav = true;
            foreach (string[] etf in Server.Data["ETF"])
            {
                Send(Inav(etf));
            }
        }

        private void OnTrade(Trade t)
        {
            if (Closed)
            {
                Exchange.Traded -= OnTrade;
                return;
            }
            Symbol s;
            if (Exchange.Symbols.TryGetValue(t.Symbol, out s))
            {
                Send(Feed(s, t.Market));
            }
            if (waterfall)
            {
                Send(Waterfall(t));
            }
            foreach (string[] etf in Server.Data["ETF"].Where(e => inav && Formation(e).ContainsKey(t.Symbol)))
            {
                Send(Inav(etf));
            }
        }

        /// <summary>The depth first, then the quote: an MBO or MBP update blanks the NAV the quote shows.</summary>
        private void OnBook(string symbol, string market)
        {
            if (Closed)
            {
                Exchange.BookChanged -= OnBook;
                return;
            }
            string key = symbol + "^" + market;
            if (mbo.Contains(key))
            {
                Send(Depth("MBO", symbol, market));
            }
            if (mbp == key)
            {
                Send(Depth("MBP", symbol, market));
            }
            Send(string.Join("|", "~HFEED", symbol, market, Touch(symbol, market)));
        }

        private void SendDepth(string kind, string symbol, string market)
        {
            Send(Depth(kind, symbol, market));
            Symbol s;
            if (Exchange.Symbols.TryGetValue(symbol, out s))
            {
                Send(Feed(s, market));
            }
        }

        /// <summary>The market of a symbol: that of its sector.</summary>
        public static string MarketOf(Server server, Symbol s)
        {
            return server.Data["SECTORS"].Where(r => r[0] == s.Sector).Select(r => r[2]).DefaultIfEmpty("REG").First();
        }

        /// <summary>The price of the symbol before the trade: its previous trade's, or the previous close.</summary>
        public static double PriceBefore(Exchange exchange, Trade t)
        {
            return exchange.Trades.Where(x => x.Symbol == t.Symbol && x.Ticket < t.Ticket).Select(x => x.Price)
                .DefaultIfEmpty(exchange.Symbols[t.Symbol].PrevClose).Last();
        }

        /// <summary>
        /// ~FEED|symbol|market|-|-|bid vol|bid|ask|ask vol|last|last vol|last time|previous close|
        /// direction of the last trade|average price|high|low|change|volume|trades|open, the order
        /// Feed.SetFeed reads (fields 3 and 4 are not read).
        /// </summary>
        private string Feed(Symbol s, string market)
        {
            Trade last = Exchange.Trades.LastOrDefault(t => t.Symbol == s.Code);
            string direction = last == null ? "" : string.Format("{0:+;-;=}", last.Price - PriceBefore(Exchange, last));
            return string.Join("|", "~FEED", s.Code, market, "", "", Touch(s.Code, market), Num.S(s.Last), Num.S(s.LastVol, "0"),
                last == null ? "" : last.Time.ToLocalTime().ToString("HH:mm:ss"), Num.S(s.PrevClose), direction,
                Num.S(s.Volume == 0 ? 0 : s.Value / s.Volume), Num.S(s.High), Num.S(s.Low), Num.S(s.Change), s.Volume, s.Trades, Num.S(s.Open));
        }

        /// <summary>bid vol|bid|ask|ask vol: the best prices and the volume resting at each.</summary>
        private string Touch(string symbol, string market)
        {
            Book book = Exchange.BookOf(symbol, market);
            Order bid = Exchange.Sorted(book.Bids, true).FirstOrDefault(), ask = Exchange.Sorted(book.Asks, false).FirstOrDefault();
            Func<List<Order>, Order, string> volume = (side, best) => Num.S(best == null ? 0 : side.Where(o => o.Price == best.Price).Sum(o => o.Remaining), "0");
            return string.Join("|", volume(book.Bids, bid), Num.S(bid == null ? 0 : bid.Price), Num.S(ask == null ? 0 : ask.Price), volume(book.Asks, ask));
        }

        /// <summary>
        /// ~MBO|symbol;market;buy orders;rate,volume,flag,order no|...;sell orders;...|: the ten
        /// best orders of each side (flag: the order type's initial), or ~MBP|symbol;market;buy
        /// levels;orders,volume,price|...;sell levels;...|: the ten best prices of each side.
        /// </summary>
        private string Depth(string kind, string symbol, string market)
        {
            Book book = Exchange.BookOf(symbol, market);
            List<string>[] sides = new[] { Exchange.Sorted(book.Bids, true), Exchange.Sorted(book.Asks, false) }.Select(side => kind == "MBO"
                ? side.Select(o => string.Join(",", Num.S(o.Price), Num.S(o.Remaining, "0"), o.Type.Substring(0, 1), o.Id) + "|").ToList()
                : side.GroupBy(o => o.Price).Select(g => string.Join(",", g.Count(), Num.S(g.Sum(o => o.Remaining), "0"), Num.S(g.Key)) + "|").ToList()).ToArray();
            return string.Format("~{0}|{1};{2};{3};{4};{5};{6}", kind, symbol, market,
                sides[0].Count, string.Concat(sides[0].Take(10)), sides[1].Count, string.Concat(sides[1].Take(10)));
        }

        /// <summary>[ETF] symbol|units|formation "symbol:quantity,...": the formation's quantities.</summary>
        private static Dictionary<string, double> Formation(string[] etf)
        {
            return etf[2].Split(',').Select(p => p.Split(':')).ToDictionary(p => p[0], p => Num.D(p[1]));
        }

        /// <summary>~INAV|ETF|NAV|time: the formation at the last prices, per unit.</summary>
        private string Inav(string[] etf)
        {
            double value = Formation(etf).Sum(p => p.Value * Exchange.Symbols[p.Key].Last);
            return string.Join("|", "~INAV", etf[0], Num.S(value / Num.D(etf[1]), "0.0000"), DateTime.Now.ToString("HH:mm:ss"));
        }

        /// <summary>~WFALL|symbol|market|time|volume|price|change from the previous close.</summary>
        private string Waterfall(Trade t)
        {
            return string.Join("|", "~WFALL", t.Symbol, t.Market, t.Time.ToLocalTime().ToString("HH:mm:ss"), Num.S(t.Qty, "0"),
                Num.S(t.Price), Num.S(t.Price - Exchange.Symbols[t.Symbol].PrevClose));
        }
    }
}
