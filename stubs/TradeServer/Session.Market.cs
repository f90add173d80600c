// Stand-in trading server for Selvaria: what the main session (port 5004) pushes for the market
// view - the watch list, the index statistics and the price-lock alerts - computed from the
// exchange's prices and trades.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>
        /// ~SYMBOLS|symbol|market*...: every symbol as the default watch list; the index statistics,
        /// again after every trade together with the alerts of a symbol reaching its price lock.
        /// </summary>
        void WelcomeMarket()
        {
            Send("~SYMBOLS|" + string.Concat(Exchange.Symbols.Values.Select(s => s.Code + "|" + MarketSession.MarketOf(Server, s) + "*")));
            Send(IndexStatistics());
            Exchange.Traded += OnMarketTrade;
        }

        /// <summary>
        /// ~ULA|symbol|price (~LLA) when a trade reaches the upper (lower) end of the symbol's price
        /// band from inside it.
        /// </summary>
        private void OnMarketTrade(Trade t)
        {
            if (Closed)
            {
                Exchange.Traded -= OnMarketTrade;
                return;
            }
            Symbol s;
            if (Exchange.Symbols.TryGetValue(t.Symbol, out s))
            {
                double before = MarketSession.PriceBefore(Exchange, t), upper = Exchange.Upper(s, t.Market), lower = Exchange.Lower(s, t.Market);
                if (t.Price >= upper && before < upper)
                {
                    Send("~ULA|" + s.Code + "|" + Num.S(t.Price));
                }
                else if (t.Price <= lower && before > lower)
                {
                    Send("~LLA|" + s.Code + "|" + Num.S(t.Price));
                }
            }
            Send(IndexStatistics());
        }

        /// <summary>
        /// EXG-STAT|advances;declines;unchanged|index;current;volume;value;high;low;change|...: how
        /// many symbols are above, below and at their previous close, then each [INDEXES] index:
        /// its level now, with the day's high and low found by replaying the day's trades
        /// (IndexLevels), and its members' volume and value.
        /// </summary>
        private string IndexStatistics()
        {
            List<Symbol> all = Exchange.Symbols.Values.ToList();
            StringBuilder sb = new StringBuilder(string.Format("EXG-STAT|{0};{1};{2}|", all.Count(s => s.Last > s.PrevClose),
                all.Count(s => s.Last < s.PrevClose), all.Count(s => s.Last == s.PrevClose)));
            foreach (string[] index in Server.Data["INDEXES"])
            {
                List<Symbol> members = Members(index);
                double previous = Num.D(index[1]);
                List<double> levels = IndexLevels(index).Select(l => l.Item2).ToList();
                double current = levels.DefaultIfEmpty(previous).Last();
                levels.Add(previous);
                sb.Append(string.Join(";", index[0], Num.S(current), members.Sum(s => s.Volume), Num.S(members.Sum(s => s.Value)),
                    Num.S(levels.Max()), Num.S(levels.Min()), Num.S(current - previous))).Append('|');
            }
            return sb.ToString();
        }

        /// <summary>The symbols of an [INDEXES] index (all when none are named).</summary>
        private List<Symbol> Members(string[] index)
        {
            return index[2] == "" ? Exchange.Symbols.Values.ToList() : index[2].Split(',').Select(c => Exchange.Symbols[c]).ToList();
        }

        /// <summary>
        /// Each of the day's trades of the index's members with the index level after it: its
        /// previous close moved as its members' market value (shares x price). Negotiated deals
        /// (market NDM) are settled outside the book and do not move it.
        /// </summary>
        private List<Tuple<Trade, double>> IndexLevels(string[] index)
        {
            List<Symbol> members = Members(index);
            Dictionary<string, double> price = members.ToDictionary(s => s.Code, s => s.PrevClose);
            double previous = Num.D(index[1]), baseValue = members.Sum(s => s.Shares * s.PrevClose);
            List<Tuple<Trade, double>> levels = new List<Tuple<Trade, double>>();
            foreach (Trade t in Exchange.Trades.Where(t => t.Market != "NDM" && price.ContainsKey(t.Symbol)))
            {
                price[t.Symbol] = t.Price;
                levels.Add(Tuple.Create(t, previous * members.Sum(s => s.Shares * price[s.Code]) / baseValue));
            }
            return levels;
        }
    }
}
