using System;
using System.Data;
using System.IO;
using System.Linq;

namespace Selvaria
{
    /// <summary>
    /// Daily open, high, low, close and volume of each symbol for the history chart. Save and Load
    /// keep it in the day's file under Data, so a symbol already fetched today is drawn from it.
    /// </summary>
    public class HistoryDataSet
    {
        private DataTable oTable = new DataTable("History");

        public HistoryDataSet()
        {
            oTable.Columns.Add("SYMBOL", typeof(string));
            oTable.Columns.Add("HDateTime", typeof(DateTime));
            oTable.Columns.Add("OPEN", typeof(double));
            oTable.Columns.Add("HIGH", typeof(double));
            oTable.Columns.Add("LOW", typeof(double));
            oTable.Columns.Add("CLOSE", typeof(double));
            oTable.Columns.Add("VOLUME", typeof(long));
            oTable.PrimaryKey = new DataColumn[] { oTable.Columns["SYMBOL"], oTable.Columns["HDateTime"] };
        }

        private static string FileName
        {
            get { return Main.GlobalPath + "/Data/" + DateTime.Now.ToString("yyyyMMdd-") + "History.xml"; }
        }

        /// <summary>
        /// Adds one day of a symbol, or replaces that day when it is already held.
        /// </summary>
        public void Add(string symbol, string open, string high, string low, string close, string volume, string date)
        {
            lock (oTable)
            {
                DateTime day = DateTime.Parse(date);
                DataRow row = oTable.Rows.Find(new object[] { symbol, day });
                if (row == null)
                {
                    row = oTable.NewRow();
                    row["SYMBOL"] = symbol;
                    row["HDateTime"] = day;
                    oTable.Rows.Add(row);
                }
                row["OPEN"] = double.Parse(open);
                row["HIGH"] = double.Parse(high);
                row["LOW"] = double.Parse(low);
                row["CLOSE"] = double.Parse(close);
                row["VOLUME"] = long.Parse(volume);
            }
        }

        public DataRow[] Select(string symbol)
        {
            lock (oTable)
            {
                return oTable.Rows.Cast<DataRow>().Where(r => (string)r["SYMBOL"] == symbol)
                    .OrderBy(r => (DateTime)r["HDateTime"]).ToArray();
            }
        }

        public double High(string symbol)
        {
            return Select(symbol).Max(r => (double)r["HIGH"]);
        }

        public double Low(string symbol)
        {
            return Select(symbol).Min(r => (double)r["LOW"]);
        }

        public long HighVolume(string symbol)
        {
            return Select(symbol).Max(r => (long)r["VOLUME"]);
        }

        /// <summary>
        /// The first and last day held for the symbol as "yyyy-MM-dd", or "na" when none is held.
        /// </summary>
        public void MaxMinDateTime(string symbol, out string min, out string max)
        {
            DataRow[] rows = Select(symbol);
            min = rows.Length == 0 ? "na" : ((DateTime)rows[0]["HDateTime"]).ToString("yyyy-MM-dd");
            max = rows.Length == 0 ? "na" : ((DateTime)rows[rows.Length - 1]["HDateTime"]).ToString("yyyy-MM-dd");
        }

        public void Save()
        {
            lock (oTable)
            {
                oTable.WriteXml(FileName, XmlWriteMode.WriteSchema);
            }
        }

        public void Load()
        {
            lock (oTable)
            {
                if (File.Exists(FileName))
                {
                    oTable.Clear();
                    oTable.ReadXml(FileName);
                }
            }
        }
    }
}
