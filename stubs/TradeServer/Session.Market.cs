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
        /// its previous close moved as its members' market value (shares x price), with the day's
        /// high and low found by replaying the day's trades, and its members' volume and value.
        /// </summary>
        private string IndexStatistics()
        {
            List<Symbol> all = Exchange.Symbols.Values.ToList();
            StringBuilder sb = new StringBuilder(string.Format("EXG-STAT|{0};{1};{2}|", all.Count(s => s.Last > s.PrevClose),
                all.Count(s => s.Last < s.PrevClose), all.Count(s => s.Last == s.PrevClose)));
            foreach (string[] index in Server.Data["INDEXES"])
            {
                List<Symbol> members = index[2] == "" ? all : index[2].Split(',').Select(c => Exchange.Symbols[c]).ToList();
                Dictionary<string, double> price = members.ToDictionary(s => s.Code, s => s.PrevClose);
                double previous = Num.D(index[1]), baseValue = members.Sum(s => s.Shares * s.PrevClose);
                Func<double> level = () => previous * members.Sum(s => s.Shares * price[s.Code]) / baseValue;
                double high = previous, low = previous;
                foreach (Trade t in Exchange.Trades.Where(t => price.ContainsKey(t.Symbol)))
                {
                    price[t.Symbol] = t.Price;
                    high = Math.Max(high, level());
                    low = Math.Min(low, level());
                }
                double current = level();
                sb.Append(string.Join(";", index[0], Num.S(current), members.Sum(s => s.Volume), Num.S(members.Sum(s => s.Value)),
                    Num.S(high), Num.S(low), Num.S(current - previous))).Append('|');
            }
            return sb.ToString();
        }
    }
}
