// Stand-in trading server for Selvaria: what the main session (port 5004) serves the monitor and
// chart windows - the top 25 lists, the price list, a symbol's summary, the intraday ticks of a
// symbol or an index and the daily history - computed per request from the exchange's prices, its
// book and the day's trades, and from the [HISTORY] rows of the data file. After a trade it pushes
// the new ticks of what the session asked about, after a change of the book the summary again.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>Days of [HISTORY] in one ~HGRAPH reply.</summary>
        private const int HistoryDays = 5;

        /// <summary>The symbols and indexes whose ticks the session asked for, with the count sent so far.</summary>
        private readonly Dictionary<string, int> intraday = new Dictionary<string, int>();
        /// <summary>The symbol and market of the session's summary.</summary>
        private string summary = "", summaryMarket = "";

        void WelcomeCharts()
        {
            Exchange.Traded += OnChartTrade;
            Exchange.BookChanged += OnSummaryBook;
        }

        private void OnChartTrade(Trade t)
        {
            if (Closed)
            {
                Exchange.Traded -= OnChartTrade;
                return;
            }
            foreach (string code in intraday.Keys.ToList())
            {
                int sent = intraday[code];
                string ticks = Intraday(code, ref sent);
                if (sent > intraday[code])
                {
                    Send("~INTRADAY|" + ticks);
                    intraday[code] = sent;
                }
            }
        }

        private void OnSummaryBook(string symbol, string market)
        {
            if (Closed)
            {
                Exchange.BookChanged -= OnSummaryBook;
            }
            else if (symbol == summary && market == summaryMarket)
            {
                Send(MarketSummary(Exchange.Symbols[symbol], market));
            }
        }

        /// <summary>
        /// ~T25|VOLUME (GAINERS, LOSERS, UPPER, LOWER): up to 25 symbols as symbol|change|previous
        /// close|last|volume|trades records, each ending with '*': the traded ones by volume, those
        /// above (below) their previous close by change, or those whose last trade is at the top
        /// (bottom) of the price band by volume.
        /// </summary>
        void OnT25(string[] f)
        {
            IEnumerable<Symbol> all = Exchange.Symbols.Values;
            Func<Symbol, string> market = s => MarketSession.MarketOf(Server, s);
            IEnumerable<Symbol> list = f[1] == "GAINERS" ? all.Where(s => s.Change > 0).OrderByDescending(s => s.Change)
                : f[1] == "LOSERS" ? all.Where(s => s.Change < 0).OrderBy(s => s.Change)
                : f[1] == "UPPER" ? all.Where(s => s.Trades > 0 && s.Last >= Exchange.Upper(s, market(s))).OrderByDescending(s => s.Volume)
                : f[1] == "LOWER" ? all.Where(s => s.Trades > 0 && s.Last <= Exchange.Lower(s, market(s))).OrderByDescending(s => s.Volume)
                : all.Where(s => s.Volume > 0).OrderByDescending(s => s.Volume);
            Send("~T25|" + string.Concat(list.Take(25).Select(s => string.Join("|", s.Code, Num.S(s.Change), Num.S(s.PrevClose),
                Num.S(s.Last), s.Volume, s.Trades) + "*")));
        }

        /// <summary>
        /// ~PRICELST|: every symbol's day as symbol|open|high|low|close (the last price)|change|volume
        /// records, each ending with '*', zipped (open, high and low are 0 until it trades).
        /// </summary>
        void OnPRICELST(string[] f)
        {
            SendZipped("~PRICELST", string.Concat(Exchange.Symbols.Values.OrderBy(s => s.Code).Select(s => string.Join("|", s.Code,
                Num.S(s.Open), Num.S(s.High), Num.S(s.Low), Num.S(s.Last), Num.S(s.Change), s.Volume) + "*")));
        }

        /// <summary>
        /// ~MKTSUM|symbol|market: the summary of the symbol in that market (see MarketSummary), sent
        /// again whenever its book changes; an unknown symbol gets ~MKTSUM|symbol|reason.
        /// </summary>
        void OnMKTSUM(string[] f)
        {
            Symbol s;
            bool listed = Exchange.Symbols.TryGetValue(f[1], out s);
            summary = listed ? s.Code : "";
            summaryMarket = f[2];
            Send(listed ? MarketSummary(s, f[2]) : "~MKTSUM|" + f[1] + "|Symbol " + f[1] + " is not listed");
        }

        /// <summary>
        /// ~MKTSUM|symbol|last|state|volume|average|last volume|trades|buy volume|best buy|its
        /// volume|buy orders|sell volume|best sell|its volume|sell orders|value|low|high|open|change|
        /// last trade time|margin allowed (Y/N). The state is "Circuit Buy" ("Circuit Sell") while
        /// the last trade is at the top (bottom) of the price band, else the market's.
        /// </summary>
        private string MarketSummary(Symbol s, string market)
        {
            Book book = Exchange.BookOf(s.Code, market);
            Trade last = Exchange.Trades.LastOrDefault(t => t.Symbol == s.Code);
            string state = last != null && s.Last >= Exchange.Upper(s, market) ? "Circuit Buy"
                : last != null && s.Last <= Exchange.Lower(s, market) ? "Circuit Sell" : Server.Data.Value("SETTINGS", "market", "OPENED");
            return string.Join("|", "~MKTSUM", s.Code, Num.S(s.Last), state, s.Volume, Num.S(s.Volume == 0 ? 0 : s.Value / s.Volume),
                Num.S(s.LastVol, "0"), s.Trades, BookSide(book.Bids, true), BookSide(book.Asks, false), Num.S(s.Value), Num.S(s.Low),
                Num.S(s.High), Num.S(s.Open), Num.S(s.Change), last == null ? "" : last.Time.ToLocalTime().ToString("HH:mm:ss"), s.Margin ? "Y" : "N");
        }

        /// <summary>volume|best price|volume at the best price|orders of one side of a book.</summary>
        private string BookSide(List<Order> side, bool bids)
        {
            Order best = Exchange.Sorted(side, bids).FirstOrDefault();
            return string.Join("|", Num.S(side.Sum(o => o.Remaining), "0"), Num.S(best == null ? 0 : best.Price),
                Num.S(side.Where(o => o.Price == best.Price).Sum(o => o.Remaining), "0"), side.Count);
        }

        /// <summary>
        /// ~CINTRA|symbol|count held: the day's ticks after the first count, zipped (see Intraday);
        /// from then on new ticks come as ~INTRADAY pushes.
        /// </summary>
        void OnCINTRA(string[] f)
        {
            int sent = int.Parse(f[2]);
            SendZipped("~CINTRA", Intraday(f[1], ref sent));
            intraday[f[1]] = sent;
        }

        /// <summary>
        /// symbol|low|high|count|time,price,running volume*...: the ticks of the day after the first
        /// sent ones, with the low, high and number of all; sent becomes that number. A symbol's
        /// ticks are its trades, an index's its level after each trade of its members.
        /// </summary>
        private string Intraday(string code, ref int sent)
        {
            string[] index = Server.Data["INDEXES"].FirstOrDefault(r => r[0] == code);
            List<Tuple<Trade, double>> ticks = index != null ? IndexLevels(index)
                : Exchange.Trades.Where(t => t.Symbol == code).Select(t => Tuple.Create(t, t.Price)).ToList();
            double volume = 0;
            List<string> points = ticks.Select(t => string.Join(",", t.Item1.Time.ToLocalTime().ToString("HH:mm:ss"), Num.S(t.Item2),
                Num.S(volume += t.Item1.Qty, "0")) + "*").ToList();
            IEnumerable<double> prices = ticks.Select(t => t.Item2).DefaultIfEmpty(0);
            string reply = string.Join("|", code, Num.S(prices.Min()), Num.S(prices.Max()), ticks.Count, string.Concat(points.Skip(sent)));
            sent = ticks.Count;
            return reply;
        }

        /// <summary>
        /// ~HGRAPH|symbol|na|na: its last HistoryDays days of [HISTORY] (symbol|date|open|high|low|
        /// close|volume); ~HGRAPH|symbol|first|last (yyyy-MM-dd, the days the terminal holds): the
        /// HistoryDays days before the first and those after the last. Zipped as
        /// symbol*date,open,high,low,close,volume*...*
        /// </summary>
        void OnHGRAPH(string[] f)
        {
            List<string[]> days = Server.Data["HISTORY"].Where(r => r[0] == f[1]).OrderBy(r => r[1]).ToList();
            IEnumerable<string[]> rows = f[2] == "na" ? days.Skip(days.Count - HistoryDays)
                : days.Where(r => string.CompareOrdinal(r[1], f[2]) < 0).Reverse().Take(HistoryDays).Reverse()
                    .Concat(days.Where(r => string.CompareOrdinal(r[1], f[3]) > 0));
            SendZipped("~HGRAPH", f[1] + "*" + string.Concat(rows.Select(r => string.Join(",", r.Skip(1)) + "*")));
        }
    }
}
