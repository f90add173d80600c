using System.Data;

namespace Selvaria
{
    /// <summary>
    /// The day's ticks of one symbol for the intraday chart: TIME ("HH:mm:ss"), PRICE and VOLUME,
    /// where VOLUME is the running total of the day. The server's high, low and point count come
    /// with each full reply; the count is asked for again so that only newer points are sent.
    /// </summary>
    public class IntradayGraphData
    {
        public string Symbol;
        public double HighPrice;
        public double LowPrice;
        private int maxCount;
        private DataTable oTable = new DataTable("Intraday");

        public IntradayGraphData(string symbol)
        {
            Symbol = symbol;
            oTable.Columns.Add("TIME", typeof(string));
            oTable.Columns.Add("PRICE", typeof(double));
            oTable.Columns.Add("VOLUME", typeof(int));
        }

        public void SetHighLowCount(double high, double low, int count)
        {
            HighPrice = high;
            LowPrice = low;
            maxCount = count;
        }

        public void Add(double last, string time, string volume)
        {
            oTable.Rows.Add(time, last, int.Parse(volume));
        }

        public DataRow[] getData()
        {
            return oTable.Select("", "TIME");
        }

        public int getMaxCount()
        {
            return maxCount;
        }
    }
}
