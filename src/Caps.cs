/*
 * Computes upper and lower price limits from a symbol's previous close, using per-market
 * percentage caps from a shared static table, falling back to its "REG" entry and then to
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace Selvaria
{
	public class CapInfo
	{
		public decimal UpperCap = 7.5m;
		public decimal LowerCap = 7.5m;
		public decimal MinCap = 1m;
	}

	class Caps
	{
		public static Dictionary<string, CapInfo> dictionary = new Dictionary<string, CapInfo>();

		public static void Calculate(string Symbol, string market, double lastDayClosePrice, out string upper, out string lower)
		{
			decimal lastClose = (decimal)lastDayClosePrice;
			CapInfo info;

			if (dictionary.ContainsKey(market))
			{
				info = dictionary[market];
			}
			else if (dictionary.ContainsKey("REG"))
			{
				info = dictionary["REG"];
			}
			else
			{
				info =  new CapInfo();
			}

			decimal upperDiff = lastClose * info.UpperCap / 100;
			decimal lowerDiff = lastClose * info.LowerCap / 100;
			decimal minCap = info.MinCap;

			if(Symbol.EndsWith("ETF")) {
				minCap = 0;
			}

			// Each side moves by the larger of the percentage and MinCap: close 10 at 7.5% gives
			// 0.75, so the minimum of 1 yields "11.00"; ETF symbols skip the minimum, giving
			// "10.75".
			upper = Math.Round(lastClose + Math.Max(upperDiff, minCap) + 0.00001m, 2).ToString("0.00");
			lower = Math.Round(lastClose - Math.Max(lowerDiff, minCap) + 0.00001m, 2).ToString("0.00");
		}
	}
}
