/*
 * Shows each symbol's prices and volume of the day. Showing the window sends ~PRICELST, and update
 * gets the unzipped reply. update rebuilds the rows through Outstanding.Run, so a reply that comes
 * before the first showing is dropped.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// Every symbol's open, high, low, close (its last price), change and volume of the day. Each
    /// time the window shows it asks for them (~PRICELST|); the zipped reply holds one
    /// symbol|open|high|low|close|change|volume record per symbol, each ending with '*'.
    /// </summary>
    public class PriceList : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grdPrice;

        public PriceList(Main me)
        {
            Me = me;
            InitializeComponent();
            // Runs after InitializeComponent, once NewGrid has built the grid and its styles.
            Me.initStyle(grdPrice);
        }

        /// <summary>The unzipped list replaces the rows.</summary>
        public void update(string data)
        {
            Outstanding.Run(this, () =>
            {
                grdPrice.Rows.Count = 1;
                foreach (string record in data.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] col = record.Split('|');
                    Row r = grdPrice.Rows.Add();
                    r["SYMBOL"] = col[0];
                    for (int i = 1; i <= 5; i++)
                    {
                        // Open, high, low, close and change get two decimals, so "12.5" shows as
                        // "12.50".
                        r[i] = double.Parse(col[i]).ToString("0.00");
                    }
                    r["VOLUME"] = double.Parse(col[6]).ToString("#,##0");
                    CellRange rg = grdPrice.GetCellRange(r.Index, grdPrice.Cols["CHANGE"].Index);
                    // The change's sign names the cell style: -0.25 times 100 is -25, formatted as
                    // "-"; a rise gives "+" and zero gives "=".
                    rg.Style = grdPrice.Styles[string.Format("{0:+;-;=}", double.Parse(col[5]) * 100)];
                }
            });
        }

        private void PriceList_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) Me.send("~PRICELST|$");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdPrice = Outstanding.NewGrid("grdPrice", "7,0,0,0,0,100,Columns:0{Width:90;Name:\"SYMBOL\";Caption:\"Symbol\";}\t"
                + "1{Width:70;Name:\"OPEN\";Caption:\"Open\";TextAlign:RightCenter;}\t2{Width:70;Name:\"HIGH\";Caption:\"High\";TextAlign:RightCenter;}\t"
                + "3{Width:70;Name:\"LOW\";Caption:\"Low\";TextAlign:RightCenter;}\t4{Width:70;Name:\"CLOSE\";Caption:\"Close\";TextAlign:RightCenter;}\t"
                + "5{Width:70;Name:\"CHANGE\";Caption:\"Change\";TextAlign:RightCenter;}\t6{Width:100;Name:\"VOLUME\";Caption:\"Volume\";TextAlign:RightCenter;}\t");
            this.SuspendLayout();
            this.grdPrice.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdPrice.TabIndex = 0;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.grdPrice);
            this.Name = "PriceList";
            this.Text = "Price List";
            this.VisibleChanged += new EventHandler(this.PriceList_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
