using System.Collections.Generic;

namespace Selvaria
{
    /// <summary>
    /// One executed trade of the trade log (~CTRADELOG / ~TRADELOG), kept by its sequence number.
    /// </summary>
    public class TradeLogDataSet
    {
        public static Dictionary<string, TradeLogDataSet> th_Data = new Dictionary<string, TradeLogDataSet>();
        public static int MaxCount = 0;

        public string[] Fields;

        public TradeLogDataSet(string[] fields)
        {
            Fields = fields;
        }
    }
}
