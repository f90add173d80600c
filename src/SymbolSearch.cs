/*
 * Searches the login's symbol master in memory, without asking the server. search filters symbols
 * by code or name, sorts them by code and writes one grid row per match, looking up each symbol's
 * sector for its title and market. The buttons and a double-click then act on the selected row:
 * they add its symbol to the Market Watch or open an MBO window for its symbol and market.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Selvaria;

namespace Symbol_Search
{
    /// <summary>
    /// Symbol Search: finds symbols by code or name in the symbol master of the login and opens
    /// the chosen one in the Market Watch or in an MBO window.
    /// </summary>
    public class SymbolSearch : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private Panel grp1;
        private TextBox txtSearch;
        private Button cmdSearch;
        private Button cmdWatch;
        private Button cmdMBO;
        private Label lblMessage;
        private C1FlexGrid grdSymbols;

        public SymbolSearch(Main me)
        {
            Me = me;
            InitializeComponent();
            Me.initStyle(grdSymbols);
        }

        /// <summary>Every symbol whose code or name contains the text, ignoring case.</summary>
        private void search()
        {
            // Upper-casing both sides makes the match ignore case; an empty search text matches
            // every symbol, since every string contains the empty string.
            string text = txtSearch.Text.Trim().ToUpper();
            Symbols[] found = Selvaria.Info.Login.oSymbolList.Values
                .Where(s => s.Code.ToUpper().Contains(text) || s.Title.ToUpper().Contains(text)).OrderBy(s => s.Code).ToArray();
            // Row 0 is the header, so matches fill rows 1 to n: three matches give Rows.Count 4,
            // with found[0] in row 1.
            grdSymbols.Rows.Count = found.Length + 1;
            for (int r = 1; r <= found.Length; r++)
            {
                Sector oSector;
                // A sector code missing from the list leaves oSector null, and that row shows an
                // empty sector and the market REG.
                Selvaria.Info.Login.oSectorList.TryGetValue(found[r - 1].SectorCode, out oSector);
                grdSymbols[r, "SYMBOL"] = found[r - 1].Code;
                grdSymbols[r, "TITLE"] = found[r - 1].Title;
                grdSymbols[r, "SECTOR"] = oSector == null ? "" : oSector.Title;
                grdSymbols[r, "MKT"] = oSector == null ? "REG" : oSector.Book;
            }
            lblMessage.Text = found.Length == 0 ? string.Format("No symbol matches \"{0}\"", text) : string.Format("{0} symbol(s) found", found.Length);
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            search();
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search, and Handled stops the text box from processing the key any
            // further.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                search();
            }
        }

        private void cmdWatch_Click(object sender, EventArgs e)
        {
            // Row > 0 means a data row is selected; the Market Watch is opened only when AddSymbol
            // returns true.
            if (grdSymbols.Row > 0 && Me.oMarketWatch.AddSymbol(grdSymbols[grdSymbols.Row, "SYMBOL"].ToString()))
            {
                Me.openWindow(Me.oMarketWatch);
            }
        }

        private void cmdMBO_Click(object sender, EventArgs e)
        {
            if (grdSymbols.Row > 0)
            {
                // The MKT column holds the sector's market, so the window opens on the symbol's
                // own market.
                Me.OpenMBO(grdSymbols[grdSymbols.Row, "SYMBOL"].ToString(), grdSymbols[grdSymbols.Row, "MKT"].ToString());
            }
        }

        private void grdSymbols_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double-click on a data row opens the window; the header row and empty space
            // give a row of 0 or less.
            if (grdSymbols.HitTest(e.X, e.Y).Row > 0)
            {
                cmdMBO_Click(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.grdSymbols = Outstanding.NewGrid("grdSymbols", "4,0,0,0,0,100,Columns:0{Width:80;Name:\"SYMBOL\";Caption:\"Symbol\";}\t"
                + "1{Width:230;Name:\"TITLE\";Caption:\"Name\";}\t2{Width:180;Name:\"SECTOR\";Caption:\"Sector\";}\t3{Width:40;Name:\"MKT\";Caption:\"Mkt\";}\t");
            this.grp1 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmdSearch = new System.Windows.Forms.Button();
            this.cmdWatch = new System.Windows.Forms.Button();
            this.cmdMBO = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.grp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdSymbols
            // 
            this.grdSymbols.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdSymbols.TabIndex = 1;
            this.grdSymbols.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdSymbols_MouseDoubleClick);
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.txtSearch);
            this.grp1.Controls.Add(this.cmdSearch);
            this.grp1.Controls.Add(this.cmdWatch);
            this.grp1.Controls.Add(this.cmdMBO);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(560, 31);
            this.grp1.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(4, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(180, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // cmdSearch
            // 
            this.cmdSearch.Location = new System.Drawing.Point(188, 4);
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(60, 22);
            this.cmdSearch.TabIndex = 1;
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // cmdWatch
            // 
            this.cmdWatch.Location = new System.Drawing.Point(262, 4);
            this.cmdWatch.Name = "cmdWatch";
            this.cmdWatch.Size = new System.Drawing.Size(100, 22);
            this.cmdWatch.TabIndex = 2;
            this.cmdWatch.Text = "Market Watch";
            this.cmdWatch.Click += new System.EventHandler(this.cmdWatch_Click);
            // 
            // cmdMBO
            // 
            this.cmdMBO.Location = new System.Drawing.Point(366, 4);
            this.cmdMBO.Name = "cmdMBO";
            this.cmdMBO.Size = new System.Drawing.Size(60, 22);
            this.cmdMBO.TabIndex = 3;
            this.cmdMBO.Text = "MBO";
            this.cmdMBO.Click += new System.EventHandler(this.cmdMBO_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(560, 20);
            // 
            // SymbolSearch
            // 
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.grdSymbols);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.grp1);
            this.Name = "SymbolSearch";
            this.Text = "Symbol Search";
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
