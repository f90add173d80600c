using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The summary of the symbol the user enters. Refresh (or Enter) makes it the summary's symbol
    /// (Main.SymbolSumSymbol and its market) and asks for ~MKTSUM|symbol|market, whose reply fills
    /// the items (see Items), and for the symbol's intraday ticks (~CINTRA), which with the later
    /// ~INTRADAY pushes draw the price line of the small chart.
    /// </summary>
    public class SymbolSummary : BaseClassDocking
    {
        /// <summary>
        /// The ~MKTSUM fields after the symbol. A reply with fewer fields is the server's refusal,
        /// its last field the reason.
        /// </summary>
        private static readonly string[] Items = { "Last", "State", "Volume", "Average", "Last Volume", "Trades",
            "Buy Volume", "Best Buy", "Best Buy Volume", "Buy Orders", "Sell Volume", "Best Sell", "Best Sell Volume", "Sell Orders",
            "Value", "Low", "High", "Open", "Change", "Last Trade", "Margin" };

        private System.ComponentModel.IContainer components = null;
        private Panel grp1;
        private TextBox txtSymbol;
        private Button cmdRefresh;
        private Label lblTitle;
        private C1FlexGrid grdSummary;
        private C1Chart c1Chart1;
        private ChartDataSeries series0;

        public SymbolSummary(Main me)
        {
            Me = me;
            InitializeComponent();
            Me.initStyle(grdSummary);
            // One row per item after the header. Item i sits in row i + 1, matching reply field
            // f[i + 1].
            grdSummary.Rows.Count = Items.Length + 1;
            for (int i = 0; i < Items.Length; i++)
            {
                grdSummary[i + 1, "ITEM"] = Items[i];
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            string symbol = txtSymbol.Text.Trim(), market, title;
            // A blank entry changes nothing and keeps the current symbol.
            if (symbol == "") return;
            Me.ReturnSymbolDetail(symbol, out market, out title);
            Main.SymbolSumSymbol = symbol;
            Main.SymbolSumSymbolMkt = market;
            Text = "Symbol Summary - " + symbol;
            lblTitle.Text = title;
            // No ticks held gives 0. For symbol ABC on REG with none held, the send is
            // "~MKTSUM|ABC|REG$~CINTRA|ABC|0$", two frames each ended by $.
            int maxCount = Main.oIntradayDataContainer.ContainsKey(symbol) ? Main.oIntradayDataContainer[symbol].getMaxCount() : 0;
            Me.send(string.Format("~MKTSUM|{0}|{1}$~CINTRA|{0}|{2}$", symbol, market, maxCount));
        }

        /// <summary>The ticks held for the summary's symbol draw the price line.</summary>
        public void UpdateGraph(IntradayGraphData data)
        {
            // TIME must be a string DateTime.Parse accepts, and PRICE a boxed double, or the
            // conversion throws.
            DataRow[] rows = data.getData();
            Outstanding.Run(this, () =>
            {
                series0.X.CopyDataIn(rows.Select(r => DateTime.Parse((string)r["TIME"])).ToArray());
                series0.Y.CopyDataIn(rows.Select(r => (double)r["PRICE"]).ToArray());
                c1Chart1.Invalidate();
            });
        }

        /// <summary>The ~MKTSUM payload (without the tag) fills the items, or a refusal blanks them.</summary>
        public void UpdateMktSummary(string data)
        {
            string[] f = data.Split('|');
            Outstanding.Run(this, () =>
            {
                // A listed reply has the symbol plus 21 items, i.e. 22 fields, which is more than
                // 21. A shorter refusal blanks every value and shows its last field as the title.
                bool listed = f.Length > Items.Length;
                for (int i = 0; i < Items.Length; i++)
                {
                    // f[0] is the symbol, so item i is read from f[i + 1].
                    grdSummary[i + 1, "VALUE"] = listed ? f[i + 1] : "";
                }
                if (!listed) lblTitle.Text = f[f.Length - 1];
            });
        }

        private void txtSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                // The refresh handler ignores its sender and event arguments, so null is passed
                // for both.
                cmdRefresh_Click(null, null);
            }
        }

        private void SymbolSummary_Load(object sender, EventArgs e)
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
            this.grdSummary = Outstanding.NewGrid("grdSummary", "2,0,0,0,0,100,Columns:0{Width:120;Name:\"ITEM\";Caption:\"Item\";}\t"
                + "1{Width:100;Name:\"VALUE\";Caption:\"Value\";TextAlign:RightCenter;}\t");
            this.grdSummary.Dock = DockStyle.Left;
            this.grdSummary.Width = 240;
            this.c1Chart1 = new C1Chart();
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.Dock = DockStyle.Fill;
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
            this.c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DateManual;
            this.c1Chart1.ChartArea.AxisX.AnnoFormatString = "HH:mm";
            this.series0 = this.c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
            this.series0.LineStyle.Color = System.Drawing.Color.Blue;
            this.grp1 = new Panel();
            this.grp1.Name = "grp1";
            this.grp1.Dock = DockStyle.Top;
            this.grp1.Height = 30;
            Order.Put(this.grp1, new Label(), "label1", 6, 8, 50, "Symbol");
            this.txtSymbol = Order.Put(this.grp1, new TextBox(), "txtSymbol", 60, 5, 80);
            this.cmdRefresh = Order.Put(this.grp1, new Button(), "cmdRefresh", 146, 4, 65, "&Refresh");
            this.lblTitle = Order.Put(this.grp1, new Label(), "lblTitle", 220, 8, 300);
            this.txtSymbol.CharacterCasing = CharacterCasing.Upper;
            this.txtSymbol.KeyPress += new KeyPressEventHandler(this.txtSymbol_KeyPress);
            this.cmdRefresh.Click += new EventHandler(this.cmdRefresh_Click);
            this.Controls.Add(this.c1Chart1);
            this.Controls.Add(this.grdSummary);
            this.Controls.Add(this.grp1);
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Name = "SymbolSummary";
            this.Text = "Symbol Summary";
            this.Load += new EventHandler(this.SymbolSummary_Load);
            this.ResumeLayout(false);
        }
    }
}
