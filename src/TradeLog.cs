using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// Executed orders: the trades held in Main.oTradeLogData. Each time the window shows it asks
    /// for the trades after the last sequence number held (~CTRADELOG|n); the records go through
    /// Main.processTradelog and ~TLOGCMP redraws the rows. A fill report shows at once.
    /// </summary>
    public class TradeLog : BaseClassDocking
    {
        private const string Columns = "12,0,0,0,0,100,Columns:0{Width:65;Name:\"Time\";Caption:\"Time\";}\t1{Width:70;Name:\"Client\";Caption:\"Client\";}\t"
            + "2{Width:70;Name:\"Symbol\";Caption:\"Symbol\";}\t3{Width:50;Name:\"Market\";Caption:\"Market\";}\t4{Width:50;Name:\"Side\";Caption:\"Side\";}\t"
            + "5{Width:70;Name:\"Volume\";Caption:\"Volume\";TextAlign:RightCenter;}\t6{Width:65;Name:\"Rate\";Caption:\"Rate\";TextAlign:RightCenter;}\t"
            + "7{Width:90;Name:\"Amount\";Caption:\"Amount\";TextAlign:RightCenter;}\t8{Width:90;Name:\"OrderNo\";Caption:\"Order #\";}\t"
            + "9{Width:70;Name:\"Ticket\";Caption:\"Ticket #\";}\t10{Width:55;Name:\"Placer\";Caption:\"Placer\";}\t11{Width:55;Name:\"Dealer\";Caption:\"Dealer\";}\t";

        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grd;

        public TradeLog(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        /// <summary>A fill report (~OrderPlace fields) as a trade row until the trade log brings the trade.</summary>
        public void InsertOrder(string[] fields)
        {
            TradeLogData fill = new TradeLogData();
            fill.Add(new[] { fields[1], fields[12], fields[8], fields[9], fields[15], Outstanding.ReportTime(fields[13]), fields[17],
                fields[11], "0", "", "", "", Me.GetDealer(fields[1]), "" });
            Outstanding.Run(this, () => AddRows(grd, fill.Select("")));
        }

        /// <summary>The trade log is complete (~TLOGCMP): the rows are drawn again from it.</summary>
        public void update()
        {
            Outstanding.Run(this, () =>
            {
                grd.Rows.Count = 1;
                AddRows(grd, Main.oTradeLogData.Select(""));
            });
        }

        /// <summary>One row per trade, the grid's columns taken by name, coloured by its RowStyle.</summary>
        internal static void AddRows(C1FlexGrid grd, DataRow[] trades)
        {
            foreach (DataRow t in trades)
            {
                Row row = grd.Rows.Add();
                for (int c = 0; c < grd.Cols.Count; c++)
                {
                    if (t.Table.Columns.Contains(grd.Cols[c].Name)) row[c] = t[grd.Cols[c].Name];
                }
                row.Style = grd.Styles[t["RowStyle"].ToString()];
            }
        }

        private void TradeLog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) Me.send("~CTRADELOG|" + TradeLogDataSet.MaxCount + "$");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grd = Outstanding.NewGrid("grd", Columns, Selvaria.Properties.Settings.Default.TradelogFontSize);
            this.Controls.Add(this.grd);
            this.ClientSize = new System.Drawing.Size(850, 300);
            this.Name = "TradeLog";
            this.Text = "Executed Orders";
            this.VisibleChanged += new EventHandler(this.TradeLog_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
