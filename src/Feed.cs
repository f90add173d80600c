/*
 * Fills a market quote object from one row of string columns: SetFeed reads a full row and derives
 * average, change sign and percent change, while SetHFeed updates only bid and ask from a shorter
 * layout and marks the quote as partial. A failed numeric parse leaves the field at zero, and any
 * exception, such as a row with too few columns, is logged and leaves fields set before it in
 * place.
 */
using System;

namespace Selvaria
{
    public class Feed
    {
        public string SymbolCode, MarketCode, SymbolFlag;
        public double BidVolume, BidPrice;
        public double AskPrice, AskVolume, LastTradePrice, LastTradeVol;
        public string LastTradeTime;
        public double LastDayClosePrice;
        public string SymbolDirection;
        public double Average, High, Low, Change, ChgPercent, TotalTradedVolume;
        public int TotalTrades;
        public double OpenPrice;
        public string ChangeSign;
        public bool FullFeed = true;

        public Feed()
        {

        }

        public void SetFeed(string[] dataCol)
        {
            try
            {
                SymbolCode = dataCol[1];
                MarketCode = dataCol[2];
                SymbolFlag = dataCol[4];
                Double.TryParse(dataCol[5], out BidVolume);
                Double.TryParse(dataCol[6], out BidPrice);
                Double.TryParse(dataCol[7], out AskPrice);
                Double.TryParse(dataCol[8], out AskVolume);
                Double.TryParse(dataCol[9], out LastTradePrice);
                Double.TryParse(dataCol[10], out LastTradeVol);
                LastTradeTime = dataCol[11];
                Double.TryParse(dataCol[12], out LastDayClosePrice);
                SymbolDirection = dataCol[13];
                Double.TryParse(dataCol[14], out Average);
                Double.TryParse(dataCol[15], out High);
                Double.TryParse(dataCol[16], out Low);
				Double.TryParse(dataCol[17], out Change);

				Double.TryParse(dataCol[18], out TotalTradedVolume);
                Int32.TryParse(dataCol[19], out TotalTrades);
                Double.TryParse(dataCol[20], out OpenPrice);

                // An Average above High is taken as a total traded value and turned into a
                // per-unit average by dividing by the traded volume.
                if (Average > High)
                {
                        Average = Math.Round(Average / TotalTradedVolume, 2);
                }

                // Gives "+", "-" or "=" for a positive, negative or zero change; scaling by 100
                // keeps a change of 0.01 from rounding to zero under this digitless format.
                ChangeSign = string.Format("{0:+;-;=}", Change*100);

                // Example: a change of 2 on a previous close of 40 gives 5.
                ChgPercent = Change == 0 ? 0 : Math.Round((Change / LastDayClosePrice) * 100, 2);
            }
            catch (Exception ex)
            {
                Main.ErrorLog.WriteError("Feed.Set", ex.ToString());
            }
        }
        public void SetHFeed(string[] dataCol)
        {
            try
            {
                FullFeed = false;
                SymbolCode = dataCol[1];
                MarketCode = dataCol[2];
                Double.TryParse(dataCol[3], out BidVolume);
                Double.TryParse(dataCol[4], out BidPrice);
                Double.TryParse(dataCol[5], out AskPrice);
                Double.TryParse(dataCol[6], out AskVolume);

            }
            catch (Exception ex)
            {
                Main.ErrorLog.WriteError("Feed.Set", ex.ToString());
            }
        }
    }

}
