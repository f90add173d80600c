/*
 * Stores trade log lines in an in-memory DataTable keyed by sequence number and lets callers query
 * it with DataTable filter expressions. The constructor builds the schema once. Add maps one split
 * record, by fixed positions, into a row and derives amount, placer and row style. Select runs a
 * filter over the same table.
 */
using System;
using System.Data;

namespace Selvaria
{
    public class TradeLogData
    {
        /// <summary>
        /// oDataRow is reused by each Add call and only holds the most recently added row.
        /// </summary>
        DataTable oDataTable;
        DataRow oDataRow;
        DataSet oDataSet = new DataSet();
        public TradeLogData()
        {
            oDataTable = new DataTable("TradeLog");
            DataColumn Symbol = new DataColumn("Symbol", Type.GetType("System.String"));
            DataColumn Market = new DataColumn("Market", Type.GetType("System.String"));
            DataColumn Volume = new DataColumn("Volume", Type.GetType("System.Double"));
            DataColumn Rate = new DataColumn("Rate", Type.GetType("System.Double"));
            DataColumn Amount = new DataColumn("Amount", Type.GetType("System.Double"));
            DataColumn OrderNo = new DataColumn("OrderNo", Type.GetType("System.String"));
            DataColumn Side = new DataColumn("Side", Type.GetType("System.String"));
            DataColumn Client = new DataColumn("Client", Type.GetType("System.String"));
            DataColumn Ticket = new DataColumn("Ticket", Type.GetType("System.String"));
            DataColumn Placer = new DataColumn("Placer", Type.GetType("System.String"));
            DataColumn Remk = new DataColumn("Remk", Type.GetType("System.String"));
            DataColumn Dealer = new DataColumn("Dealer", Type.GetType("System.String"));
            DataColumn Time = new DataColumn("Time", Type.GetType("System.String"));
            DataColumn Line = new DataColumn("Line", Type.GetType("System.String"));
            DataColumn SeqNo = new DataColumn("SeqNo", Type.GetType("System.Int32"));
            DataColumn RowStyle = new DataColumn("RowStyle", Type.GetType("System.String"));
            DataColumn OldTicket = new DataColumn("OldTicket", Type.GetType("System.String"));


            oDataTable.Columns.Add(Symbol);
            oDataTable.Columns.Add(Market);
            oDataTable.Columns.Add(Volume);
            oDataTable.Columns.Add(Rate);
            oDataTable.Columns.Add(Amount);
            oDataTable.Columns.Add(OrderNo);
            oDataTable.Columns.Add(Side);
            oDataTable.Columns.Add(Client);
            oDataTable.Columns.Add(Ticket);
            oDataTable.Columns.Add(Placer);
            oDataTable.Columns.Add(Remk);
            oDataTable.Columns.Add(Dealer);
            oDataTable.Columns.Add(Time);
            oDataTable.Columns.Add(SeqNo);
            oDataTable.Columns.Add(RowStyle);
            oDataTable.Columns.Add(OldTicket);
            oDataTable.Columns.Add(Line);

            // SeqNo is the key, so adding a second row with the same sequence number throws
            // ConstraintException from Rows.Add.
            oDataTable.PrimaryKey = new DataColumn[] { SeqNo };

            oDataSet.Tables.Add(oDataTable);
        }
        /// <summary>
        /// Where uses DataTable.Select filter syntax, for example "Symbol = 'ABC'"; an empty string
        /// returns all rows.
        /// </summary>
        public DataRow[] Select(string Where)
        {
            return oDataSet.Tables[0].Select(Where);
        }
        /// <summary>
        /// Col must have at least 14 entries (indexes 0-13 are read), or an
        /// IndexOutOfRangeException escapes to the caller.
        /// </summary>
        public void Add(string[] Col)
        {
            oDataRow = oDataTable.NewRow();
            oDataRow["Symbol"] = Col[1];
            oDataRow["Market"] = Col[6];
            double volume;
            double.TryParse(Col[2], out volume);
            double rate;
            double.TryParse(Col[3], out rate);
            // Unparseable volume or rate becomes 0, so the amount becomes 0 as well; for example
            // 100 at 12.5 gives 1250.
            double amount = volume * rate;
            oDataRow["Volume"] = volume;
            oDataRow["Rate"] = rate;
            oDataRow["Amount"] = amount;
            oDataRow["OrderNo"] = Col[7];
            oDataRow["Side"] = Col[4];
            oDataRow["Client"] = Col[0];
            oDataRow["Ticket"] = Col[11];
            string placer = "NA";
            // Placer is taken from order numbers that are exactly 10 characters long. Characters
            // 1-3 give the placer, so "XABC123456" gives "ABC", and "SLF" is replaced by the
            // client code. Any other length gives "NA".
            if (Col[7].Length == 10)
            {
                string placerTmp = Col[7].Substring(1, 3);
                placer = placerTmp == "SLF" ? Col[0] : placerTmp;
            }
            
            oDataRow["OldTicket"] = Col[13];
            // A non-empty old ticket marks the row as modified; a side of "B" then becomes the
            // style "B-MOD".
            if (Col[13].Length > 0)
            {
                oDataRow["RowStyle"] = string.Format("{0}-MOD",Col[4]);
            }
            else
            {
                oDataRow["RowStyle"] = Col[4];
            }
            oDataRow["Placer"] = placer;
            oDataRow["Remk"] = Col[10];
            oDataRow["Dealer"] = Col[12];
            oDataRow["Time"] = Col[5];
            oDataRow["Line"] = Col[1];

            int seqNo;
            // A non-numeric sequence number becomes 0, so a second such row collides on the
            // primary key.
            int.TryParse(Col[8], out seqNo);
            oDataRow["SeqNo"] = seqNo;
            oDataSet.Tables[0].Rows.Add(oDataRow);

        }
    }
}
