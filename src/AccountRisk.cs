/*
 * Lists the clients whose equity is below the margin they need, with the shortfall, in a
 * five-column grid. Each call to update clears the grid and adds one row per '*'-separated record,
 * with the three amounts formatted through ClientWindow.Amount. The rebuild runs inside
 * Outstanding.Run.
 */
using System;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The clients at risk (~ARISK, asked for by the menu): those whose equity falls below the
    /// margin their open buy orders require, with the shortfall.
    /// </summary>
    public class AccountRisk : BaseClassDocking
    {
        /// <summary>
        /// Grid layout handed to Outstanding.NewGrid. update writes cells by the Name of each
        /// column, so renaming a Name here breaks update.
        /// </summary>
        private const string Columns = "5,0,0,0,0,100,Columns:0{Width:70;Name:\"Client\";Caption:\"Client\";}\t1{Width:160;Name:\"Title\";Caption:\"Title\";}\t"
            + "2{Width:100;Name:\"Equity\";Caption:\"Equity\";TextAlign:RightCenter;}\t3{Width:100;Name:\"Required\";Caption:\"Required Margin\";TextAlign:RightCenter;}\t"
            + "4{Width:100;Name:\"Shortfall\";Caption:\"Shortfall\";TextAlign:RightCenter;}\t";

        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grd;

        public AccountRisk(Main me)
        {
            // Me must be set before InitializeComponent, because InitializeComponent calls
            // Me.initStyle on the new grid.
            Me = me;
            InitializeComponent();
        }

        /// <summary>The records client|title|equity|required margin|shortfall*... replace the rows.</summary>
        public void update(string data)
        {
            Outstanding.Run(this, () =>
            {
                // Keeps only row 0, which holds the captions, so each update replaces the previous
                // list instead of adding to it.
                grd.Rows.Count = 1;
                // RemoveEmptyEntries means a trailing '*' adds no blank row, and empty data leaves
                // only the caption row; "A1|Ali|100|250|150*" gives one row.
                foreach (string record in data.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] f = record.Split('|');
                    Row row = grd.Rows.Add();
                    row["Client"] = f[0];
                    row["Title"] = f[1];
                    // Amount parses with the invariant culture, so "1234.5" shows as "1,234.50". A
                    // record with fewer than five fields throws at its missing index.
                    row["Equity"] = ClientWindow.Amount(f[2]);
                    row["Required"] = ClientWindow.Amount(f[3]);
                    row["Shortfall"] = ClientWindow.Amount(f[4]);
                }
            });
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
            Me.initStyle(this.grd);
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Name = "AccountRisk";
            this.Text = "Client At Risk";
            this.ResumeLayout(false);
        }
    }
}
