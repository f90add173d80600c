using System;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The selected client's portfolio: its holdings (the opening ones with the day's trades), their
    /// cost, market value at the last price and gain. Refresh selects the client, which asks for its
    /// net equity and holding; a fill of the selected client asks again (Main, ~OrderPlace).
    /// </summary>
    public class Holding : ClientWindow
    {
        internal const string Columns = "7,0,0,0,0,100,Columns:0{Width:80;Name:\"Symbol\";Caption:\"Symbol\";}\t"
            + "1{Width:80;Name:\"Quantity\";Caption:\"Quantity\";TextAlign:RightCenter;}\t2{Width:80;Name:\"AvgCost\";Caption:\"Avg. Cost\";TextAlign:RightCenter;}\t"
            + "3{Width:100;Name:\"Cost\";Caption:\"Cost\";TextAlign:RightCenter;}\t4{Width:70;Name:\"Last\";Caption:\"Last\";TextAlign:RightCenter;}\t"
            + "5{Width:100;Name:\"Value\";Caption:\"Market Value\";TextAlign:RightCenter;}\t6{Width:100;Name:\"Gain\";Caption:\"Gain / Loss\";TextAlign:RightCenter;}\t";

        public Holding(Main me) : base(me, "Holding", "Portfolio - Client Wise", Columns)
        {
        }

        protected override void Request(string client)
        {
            Me.SetSelectedClient(client);
        }

        /// <summary>The ~HOLDING payload, client|symbol,quantity,cost,last price*..., replaces the client, its name and the rows.</summary>
        public void update(string data)
        {
            string[] f = data.Split('|');
            string client, title;
            Info.Login.returnClientCode(f[0], out client, out title);
            Outstanding.Run(this, () =>
            {
                txtClient.Text = f[0];
                lblMessage.Text = title;
                Fill(grd, f[1], Me.mnuHoldingColor.Checked);
            });
        }

        public void Colour()
        {
            Colour(grd, Me.mnuHoldingColor.Checked);
        }

        /// <summary>
        /// One row per record key,quantity,cost,last price (the key a symbol or a client) with its
        /// average cost, market value and gain, then the total.
        /// </summary>
        internal static void Fill(C1FlexGrid grd, string records, bool colour)
        {
            grd.Rows.Count = 1;
            double cost = 0, value = 0;
            foreach (string record in records.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] r = record.Split(',');
                double qty = ClientWindow.Number(r[1]), c = ClientWindow.Number(r[2]), last = ClientWindow.Number(r[3]);
                Row row = grd.Rows.Add();
                row[0] = r[0];
                row["Quantity"] = qty.ToString("#,##0");
                row["AvgCost"] = (c / qty).ToString("#,##0.00");
                row["Last"] = last.ToString("#,##0.00");
                SetAmounts(row, c, qty * last);
                cost += c;
                value += qty * last;
            }
            Row total = grd.Rows.Add();
            total[0] = "Total";
            SetAmounts(total, cost, value);
            Colour(grd, colour);
        }

        private static void SetAmounts(Row row, double cost, double value)
        {
            row["Cost"] = cost.ToString("#,##0.00");
            row["Value"] = value.ToString("#,##0.00");
            row["Gain"] = (value - cost).ToString("#,##0.00");
            row.UserData = value - cost;
        }

        /// <summary>Services > Portfolio Color: gains in the rising colour, losses in the falling one.</summary>
        internal static void Colour(C1FlexGrid grd, bool on)
        {
            for (int i = 1; i < grd.Rows.Count; i++)
            {
                double gain = (double)grd.Rows[i].UserData;
                CellRange cell = grd.GetCellRange(i, grd.Cols["Gain"].Index);
                cell.Style = on ? grd.Styles[gain > 0 ? "+" : gain < 0 ? "-" : "="] : null;
            }
        }
    }
}
