/*
 * Fills the index grid from a sorted copy of MarketWatch.ht_Index and shows the advance/decline
 * counts from the static AdvDec. update rebuilds every row and runs whenever the window becomes
 * visible. It locks lockObject, then ht_Index just long enough to copy the values. Change and
 * percent cells take a grid style chosen by the sign of the change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// Index Watch: every index of MarketWatch.ht_Index with its day, and the market's advances,
    /// declines and unchanged, as the last EXG-STAT message gave them.
    /// </summary>
    public class ExchageStat : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>"advances;declines;unchanged" of the last EXG-STAT message.</summary>
        public static string AdvDec = "0;0;0";
        private C1FlexGrid grdIndex;
        private Label lblAdvDec;

        public ExchageStat(Main me)
        {
            Me = me;
            InitializeComponent();
            // InitializeComponent does not touch Me here, but initStyle needs Me, so it runs after
            // Me is set.
            Me.initStyle(grdIndex);
        }

        public void update()
        {
            lock (lockObject)
            {
                IndexData[] list;
                // Copying under the table's lock lets the grid fill from a snapshot without
                // holding that lock.
                lock (MarketWatch.ht_Index)
                {
                    list = MarketWatch.ht_Index.Values.Cast<IndexData>().OrderBy(i => i.Symbol).ToArray();
                }
                // One row per index plus caption row 0, so rows left over from a longer earlier
                // list disappear.
                grdIndex.Rows.Count = list.Length + 1;
                for (int r = 1; r <= list.Length; r++)
                {
                    IndexData d = list[r - 1];
                    grdIndex[r, "INDEX"] = d.Symbol;
                    grdIndex[r, "CURRENT"] = d.Current.ToString("#,##0.00");
                    grdIndex[r, "CHANGE"] = d.Change.ToString("0.00");
                    // Change 25 on a previous close of 5000 gives 25 * 100 / 5000 = 0.50.
                    grdIndex[r, "CHGP"] = (d.Change * 100 / d.Previous).ToString("0.00");
                    CellRange rg = grdIndex.GetCellRange(r, grdIndex.Cols["CHANGE"].Index, r, grdIndex.Cols["CHGP"].Index);
                    // The format yields "+", "-" or "=" by sign, e.g. a change of -3.2 picks the
                    // style named "-".
                    rg.Style = grdIndex.Styles[string.Format("{0:+;-;=}", d.Change * 100)];
                    grdIndex[r, "HIGH"] = d.High.ToString("#,##0.00");
                    grdIndex[r, "LOW"] = d.Low.ToString("#,##0.00");
                    grdIndex[r, "VOLUME"] = d.Volume.ToString("#,##0");
                    grdIndex[r, "VALUE"] = d.Value.ToString("#,##0.00");
                }
                string[] counts = AdvDec.Split(';');
                // With the default "0;0;0", all three counts show 0.
                lblAdvDec.Text = string.Format("Advances ▲ {0}     Declines ▼ {1}     Unchanged ■ {2}", counts[0], counts[1], counts[2]);
            }
        }

        private void ExchageStat_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Each showing refreshes the grid, so it never shows data older than the last time
                // it became visible.
                update();
            }
        }

        private void InitializeComponent()
        {
            this.grdIndex = Outstanding.NewGrid("grdIndex", "8,0,0,0,0,100,Columns:0{Width:80;Name:\"INDEX\";Caption:\"Index\";}\t"
                + "1{Width:90;Name:\"CURRENT\";Caption:\"Current\";TextAlign:RightCenter;}\t2{Width:70;Name:\"CHANGE\";Caption:\"Change\";TextAlign:RightCenter;}\t"
                + "3{Width:55;Name:\"CHGP\";Caption:\"%\";TextAlign:RightCenter;}\t4{Width:90;Name:\"HIGH\";Caption:\"High\";TextAlign:RightCenter;}\t"
                + "5{Width:90;Name:\"LOW\";Caption:\"Low\";TextAlign:RightCenter;}\t6{Width:100;Name:\"VOLUME\";Caption:\"Volume\";TextAlign:RightCenter;}\t"
                + "7{Width:120;Name:\"VALUE\";Caption:\"Value\";TextAlign:RightCenter;}\t");
            this.lblAdvDec = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // grdIndex
            // 
            this.grdIndex.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdIndex.TabIndex = 0;
            // 
            // lblAdvDec
            // 
            this.lblAdvDec.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblAdvDec.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblAdvDec.Name = "lblAdvDec";
            this.lblAdvDec.Size = new System.Drawing.Size(600, 22);
            this.lblAdvDec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExchageStat
            // 
            this.ClientSize = new System.Drawing.Size(600, 160);
            this.Controls.Add(this.grdIndex);
            this.Controls.Add(this.lblAdvDec);
            this.Name = "ExchageStat";
            this.Text = "Index Watch";
            this.VisibleChanged += new System.EventHandler(this.ExchageStat_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
