/*
 * Shows one grid row per ETF symbol found in either the formation container or the indicative NAV
 * container, with that symbol's NAV, time and formation text. update rebuilds every row under
 * lockObject and runs each time the window becomes visible.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// ETF's NAV: each ETF of the ~ETFFORMATION messages with the indicative NAV and its time from
    /// the market feed (Main.oInavContainer), which starts with ~INAVon.
    /// </summary>
    public class NAV : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grdNav;

        public NAV(Main me)
        {
            Me = me;
            InitializeComponent();
            Me.initStyle(grdNav);
        }

        public void update()
        {
            lock (lockObject)
            {
                // Union drops duplicate symbols and OrderBy sorts them, so formation keys {B, A}
                // and NAV keys {A, C} give A, B, C.
                string[] etfs = ETFContainer.oContainer.Keys.Union(Main.oInavContainer.Keys).OrderBy(s => s).ToArray();
                // Row 0 is the header, so three symbols need four rows.
                grdNav.Rows.Count = etfs.Length + 1;
                for (int r = 1; r <= etfs.Length; r++)
                {
                    INAV oInav;
                    string formation;
                    // A symbol with no NAV entry leaves oInav null, which blanks its NAV and time
                    // cells.
                    Main.oInavContainer.TryGetValue(etfs[r - 1], out oInav);
                    ETFContainer.oContainer.TryGetValue(etfs[r - 1], out formation);
                    grdNav[r, "SYMBOL"] = etfs[r - 1];
                    grdNav[r, "NAV"] = oInav == null ? "" : oInav.NAV;
                    grdNav[r, "TIME"] = oInav == null ? "" : oInav.Time;
                    grdNav[r, "FORMATION"] = formation;
                }
            }
        }

        private void NAV_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                update();
            }
        }

        private void InitializeComponent()
        {
            this.grdNav = Outstanding.NewGrid("grdNav", "4,0,0,0,0,100,Columns:0{Width:90;Name:\"SYMBOL\";Caption:\"ETF\";}\t"
                + "1{Width:80;Name:\"NAV\";Caption:\"NAV\";TextAlign:RightCenter;}\t2{Width:70;Name:\"TIME\";Caption:\"Time\";}\t"
                + "3{Width:300;Name:\"FORMATION\";Caption:\"Formation\";}\t");
            this.SuspendLayout();
            // 
            // grdNav
            // 
            this.grdNav.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdNav.TabIndex = 0;
            // 
            // NAV
            // 
            this.ClientSize = new System.Drawing.Size(560, 160);
            this.Controls.Add(this.grdNav);
            this.Name = "NAV";
            this.Text = "ETF's NAV";
            this.VisibleChanged += new System.EventHandler(this.NAV_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
