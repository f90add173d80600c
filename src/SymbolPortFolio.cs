/*
 * Lists who holds one symbol. Refresh checks the typed code against the login's symbol list and
 * asks the server for that symbol's holders. The reply reaches Update, which refills the grid
 * through the shared holding helpers. The grid reuses the holding columns with Symbol renamed to
 * Client.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// One symbol's holders: every client of the login holding it, with cost, market value and gain
    /// (~SWPF|symbol, answered as client,quantity,cost,last price*...).
    /// </summary>
    public class SymbolPortFolio : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grd;
        private Panel grp1;
        private TextBox txtSymbol;
        private Button cmdRefresh;
        private Label lblMessage;

        public SymbolPortFolio(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            Symbols symbol;
            // An unknown code clears the grid down to its header row and sends nothing.
            if (!Info.Login.oSymbolList.TryGetValue(txtSymbol.Text.Trim(), out symbol))
            {
                grd.Rows.Count = 1;
                lblMessage.Text = "Symbol Not Listed";
                return;
            }
            lblMessage.Text = symbol.Title;
            // The request carries the listed symbol's own Code, not the raw text typed in the box.
            Me.send("~SWPF|" + symbol.Code + "$");
        }

        /// <summary>The ~SWPF payload, symbol|client,quantity,cost,last price*..., replaces the rows.</summary>
        public void Update(string data)
        {
            string[] f = data.Split('|');
            // f[1] skips the symbol in field 0; the check state of the holding-colour menu item is
            // passed on to the fill.
            Outstanding.Run(this, () => Holding.Fill(grd, f[1], Me.mnuHoldingColor.Checked));
        }

        public void Colour()
        {
            Holding.Colour(grd, Me.mnuHoldingColor.Checked);
        }

        private void SymbolPortFolio_Load(object sender, EventArgs e)
        {
            setLoginRights(null, cmdRefresh);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grd = Outstanding.NewGrid("grd", Holding.Columns.Replace("Symbol", "Client"), Selvaria.Properties.Settings.Default.TradelogFontSize);
            this.Controls.Add(this.grd);
            Me.initStyle(this.grd);
            this.grp1 = new Panel();
            this.grp1.Name = "grp1";
            this.grp1.Dock = DockStyle.Top;
            this.grp1.Height = 30;
            Order.Put(this.grp1, new Label(), "label1", 6, 8, 45, "Symbol");
            this.txtSymbol = Order.Put(this.grp1, new TextBox(), "txtSymbol", 55, 5, 80);
            this.cmdRefresh = Order.Put(this.grp1, new Button(), "cmdRefresh", 141, 4, 70, "&Refresh");
            this.lblMessage = Order.Put(this.grp1, new Label(), "lblMessage", 217, 8, 300);
            this.txtSymbol.CharacterCasing = CharacterCasing.Upper;
            this.cmdRefresh.Click += new EventHandler(this.cmdRefresh_Click);
            this.Controls.Add(this.grp1);
            this.AcceptButton = this.cmdRefresh;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "SymbolPortFolio";
            this.Text = "Portfolio - Symbol Wise";
            this.Load += new EventHandler(this.SymbolPortFolio_Load);
            this.ResumeLayout(false);
        }
    }
}
