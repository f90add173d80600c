using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// Water Fall Ticker: the trades of the market feed after ~WFALL, newest first.
    /// </summary>
    public class WaterFall : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grdFall;

        public WaterFall(Main me)
        {
            Me = me;
            InitializeComponent();
            Me.initStyle(grdFall);
        }

        /// <summary>~WFALL|symbol|market|time|volume|price|change goes on top.</summary>
        public void add(string[] col)
        {
            lock (lockObject)
            {
                double volume, price, change;
                double.TryParse(col[4], out volume);
                double.TryParse(col[5], out price);
                double.TryParse(col[6], out change);
                Row r = grdFall.Rows.Insert(1);
                r["TIME"] = col[3];
                r["SYMBOL"] = col[1];
                r["MKT"] = col[2];
                r["VOLUME"] = volume.ToString("#,##0");
                r["PRICE"] = price.ToString("0.00");
                r["CHANGE"] = change.ToString("0.00");
                CellRange rg = grdFall.GetCellRange(r.Index, grdFall.Cols["CHANGE"].Index);
                rg.Style = grdFall.Styles[string.Format("{0:+;-;=}", change * 100)];
            }
        }

        private void InitializeComponent()
        {
            this.grdFall = Outstanding.NewGrid("grdFall", "6,0,0,0,0,100,Columns:0{Width:70;Name:\"TIME\";Caption:\"Time\";}\t"
                + "1{Width:80;Name:\"SYMBOL\";Caption:\"Symbol\";}\t2{Width:40;Name:\"MKT\";Caption:\"Mkt\";}\t"
                + "3{Width:80;Name:\"VOLUME\";Caption:\"Volume\";TextAlign:RightCenter;}\t4{Width:70;Name:\"PRICE\";Caption:\"Price\";TextAlign:RightCenter;}\t"
                + "5{Width:70;Name:\"CHANGE\";Caption:\"Change\";TextAlign:RightCenter;}\t");
            this.SuspendLayout();
            // 
            // grdFall
            // 
            this.grdFall.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdFall.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdFall.TabIndex = 0;
            // 
            // WaterFall
            // 
            this.ClientSize = new System.Drawing.Size(440, 300);
            this.Controls.Add(this.grdFall);
            this.Name = "WaterFall";
            this.Text = "Water Fall Ticker";
            this.ResumeLayout(false);
        }
    }
}
