/*
 * Builds a bunch of new orders for one symbol, market, order type and side from up to eight
 * client/volume/price lines. Each filled line is checked with Order.Refusal, and the formatted
 * orders are joined and sent in one Me.send call. Nothing is sent if any line is refused. init
 * sets the side and the buy/sell colours before use. Typing a symbol looks up its market and
 * copies both values into static fields on Main. init and the submit both run under lockObject.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// Bunch orders: several new orders of one symbol and side, one line each (client, volume,
    /// price), sent together; each comes back with its own report.
    /// </summary>
    public class AdvanceOrder : BaseClassDocking
    {
        /// <summary>
        /// The row count drives the three box arrays and the layout; the button sits at 73 + 8 * 24
        /// + 4 = 269.
        /// </summary>
        private const int Lines = 8;
        private string side = "BUY";

        private System.ComponentModel.IContainer components = null;
        private TextBox txtSymbol;
        private ComboBox cmbMarket;
        private ComboBox cmbType;
        private TextBox[] txtClient = new TextBox[Lines];
        private TextBox[] txtVolume = new TextBox[Lines];
        private TextBox[] txtPrice = new TextBox[Lines];
        private Button cmdSubmit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        public AdvanceOrder(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        /// <summary>The menu item gives the side; the market watch's selected side is not used.</summary>
        public void init(string symbol, string transType, string title, string orderType, string side)
        {
            lock (lockObject)
            {
                // "LBUY" is sent as "LBUY-MTS", and every other transType is sent as given.
                this.side = transType == "LBUY" ? "LBUY-MTS" : transType;
                Text = title;
                txtSymbol.Text = symbol;
                cmbType.Text = orderType;
                // Any side containing "BUY", including "LBUY-MTS", gets the buy colour; anything
                // else gets the sell colour.
                BackColor = this.side.Contains("BUY") ? Selvaria.Properties.Settings.Default.BuyColor : Selvaria.Properties.Settings.Default.SellColor;
                statusStrip1.BackColor = BackColor;
                toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>Every filled line is checked first; one refused line stops them all.</summary>
        private void cmdSubmit_Click(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                StringBuilder orders = new StringBuilder();
                int count = 0;
                // A blank symbol sets the refusal before the loop, so the loop never runs.
                string refusal = txtSymbol.Text.Trim() == "" ? "Invalid Symbol" : null;
                for (int i = 0; i < Lines && refusal == null; i++)
                {
                    // A line whose three boxes are all blank is skipped. A partly filled line
                    // still goes to Order.Refusal and is refused there.
                    if ((txtClient[i].Text + txtVolume[i].Text + txtPrice[i].Text).Trim() == "") continue;
                    string client;
                    int volume;
                    decimal price;
                    refusal = Order.Refusal(txtClient[i].Text, txtVolume[i].Text, txtPrice[i].Text, out client, out volume, out price);
                    if (refusal != null)
                    {
                        refusal = string.Format("Line {0}: {1}", i + 1, refusal);
                    }
                    else
                    {
                        orders.Append(Order.Message("D", side, cmbMarket.Text, volume, txtSymbol.Text.Trim(), price, client, cmbType.Text, "", ""));
                        count++;
                    }
                }
                // count 0 with no refusal means every line was blank, and that is reported as
                // "Invalid volume."
                if (refusal != null || count == 0)
                {
                    toolStripStatusLabel1.Text = refusal ?? "Invalid volume.";
                    return;
                }
                Me.send(orders.ToString());
                for (int i = 0; i < Lines; i++)
                {
                    // Only volume and price are cleared; client codes stay for the next bunch.
                    txtVolume[i].Text = txtPrice[i].Text = "";
                }
                toolStripStatusLabel1.Text = string.Format("{0} orders have been sent.", count);
            }
        }

        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            string market, title;
            Me.ReturnSymbolDetail(txtSymbol.Text, out market, out title);
            cmbMarket.Text = market;
            // These statics are updated on every keystroke in the symbol box.
            Main.AdvOrderSymbol = txtSymbol.Text;
            Main.AdvOrderSymbolMkt = market;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Order.Put(this, new Label(), "label1", 12, 8, 100, "Symbol");
            Order.Put(this, new Label(), "label2", 120, 8, 80, "Market");
            Order.Put(this, new Label(), "label3", 208, 8, 100, "Order Type");
            this.txtSymbol = Order.Put(this, new TextBox(), "txtSymbol", 12, 25, 100);
            this.cmbMarket = Order.Put(this, Order.Items(new ComboBox(), "REG", "FUT", "ODL"), "cmbMarket", 120, 25, 80);
            this.cmbType = Order.Put(this, Order.Items(new ComboBox(), "LIMIT", "STOPLOSS", "MIT"), "cmbType", 208, 25, 110);
            Order.Put(this, new Label(), "label4", 12, 56, 100, "Client");
            Order.Put(this, new Label(), "label5", 120, 56, 100, "Volume");
            Order.Put(this, new Label(), "label6", 228, 56, 90, "Price");
            for (int i = 0; i < Lines; i++)
            {
                int y = 73 + i * 24;
                this.txtClient[i] = Order.Put(this, new TextBox(), "txtClient" + i, 12, y, 100);
                this.txtVolume[i] = Order.Put(this, new TextBox(), "txtVolume" + i, 120, y, 100);
                this.txtPrice[i] = Order.Put(this, new TextBox(), "txtPrice" + i, 228, y, 90);
                this.txtClient[i].CharacterCasing = CharacterCasing.Upper;
            }
            this.cmdSubmit = Order.Put(this, new Button(), "cmdSubmit", 172, 73 + Lines * 24 + 4, 146, "Submit");
            this.cmdSubmit.Height = 26;
            this.txtSymbol.CharacterCasing = CharacterCasing.Upper;
            this.txtSymbol.TextChanged += new EventHandler(this.txtSymbol_TextChanged);
            this.cmdSubmit.Click += new EventHandler(this.cmdSubmit_Click);
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.statusStrip1.Items.Add(this.toolStripStatusLabel1);
            this.statusStrip1.SizingGrip = false;
            this.Controls.Add(this.statusStrip1);
            this.ClientSize = new System.Drawing.Size(330, 73 + Lines * 24 + 60);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AdvanceOrder";
            this.Text = "Bunch Order";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
