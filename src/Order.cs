/*
 * Builds, checks and sends one order, serving new orders, cancels and changes by Mode. A caller
 * fills the fields with init, which then runs setBackColor to enable what the mode allows. Submit
 * runs Refusal, asks a client login to confirm a new order, builds the line with Message and sends
 * it through Main. Typing a symbol looks up its market and publishes symbol and market in Main's
 * statics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The order window shared by new orders (mode "D"), cancels ("F") and changes ("G"). The
    /// exchange's answers come back as ~OrderPlace reports in the message window.
    /// </summary>
    public class Order : BaseClassDocking
    {
        /// <summary>
        /// Starts as a new order; init sets it, and Submit, SetFocus and setBackColor read it.
        /// </summary>
        private string Mode = "D";
        private string OrderTitle = "";
        /// <summary>
        /// Static, so it is shared by every Order window and the client fill happens once per
        /// process.
        /// </summary>
        private static bool ClientLoaded;

        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbSide;
        private ComboBox cmbMarket;
        private ComboBox cmbType;
        private ComboBox cmbClient;
        private TextBox txtVolume;
        private TextBox txtSymbol;
        private TextBox txtPrice;
        private TextBox txtAccount;
        private TextBox txtOrderNum;
        private TextBox txtKseOrder;
        private Label lblClientTitle;
        private Button cmdSubmit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>The side codes of the order message; any other side goes as "6Y".</summary>
        private static readonly Dictionary<string, string> SideCodes = new Dictionary<string, string>
        {
            { "BUY", "1Y" }, { "SELL", "2Y" }, { "LBUY-MTS", "GY" }, { "LBUY-MF", "1Y" }, { "SHORT", "5N" }, { "MSF", "TY" }
        };

        public Order(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        /// <summary>
        /// The same shape as the rectification's ~ORDER frame, with the mode as the request kind.
        /// LBUY-MF goes with the buy code and method "1" in field 10. Cancel and change name the
        /// order by its client order id and exchange order number.
        /// </summary>
        public static string Message(string mode, string side, string market, int volume, string symbol, decimal price,
            string account, string type, string orderNo, string kseOrderNo)
        {
            string code;
            // A side with no entry goes as "6Y"; LBUY-MF shares "1Y" with BUY and differs only in
            // the method field.
            if (!SideCodes.TryGetValue(side, out code)) code = "6Y";
            // Invariant culture keeps '.' as the decimal mark: volume 500 and price 12.5 go as
            // "500.00" and "12.5000".
            return string.Format(CultureInfo.InvariantCulture, "~ORDER|{0}|{1}|{2}|{3}|{4:0.00}|{5}|{6:0.0000}|{7}||{8}|-|{9}|{10}|{11}|{12}|$",
                Info.Login.SessionID, mode, code, market, volume, symbol, price, account, side == "LBUY-MF" ? "1" : "0",
                Info.Login.LoginID, type, orderNo, kseOrderNo);
        }

        /// <summary>
        /// The checks made before an order line is sent; the refusal text, or null with the
        /// client code (resolved through returnClientCode), the volume and the price.
        /// </summary>
        public static string Refusal(string account, string volumeText, string priceText, out string client, out int volume, out decimal price)
        {
            price = 0;
            // Commas are stripped, so "1,000" reads as 1000; text that fails to parse leaves
            // volume at 0, which the volume check refuses.
            Int32.TryParse(volumeText.Replace(",", ""), out volume);
            // The client is checked first, so a bad account is reported even when volume and price
            // are also wrong.
            if (!Info.Login.returnClientCode(account.Trim(), out client))
                return string.Format("Client code ({0}) not allowed.", account);
            if (volume <= 0)
                return "Invalid volume.";
            // At most two decimals: "12.345" is refused.
            if (!decimal.TryParse(priceText, NumberStyles.Number, CultureInfo.InvariantCulture, out price) || decimal.Round(price, 2) != price)
                return "Invalid Price";
            return null;
        }

        public void init(string mode, string symbol, string side, string title, string orderType, string market, string exchangeOrderNo, string clientOrderId, string price, string volume, string account, string time)
        {
            lock (lockObject)
            {
                Mode = mode;
                // Callers pass "LBUY", which is the combo item "LBUY-MTS".
                cmbSide.Text = side == "LBUY" ? "LBUY-MTS" : side;
                Text = OrderTitle = title;
                cmbType.Text = orderType;
                txtSymbol.Text = symbol;
                // Setting the symbol above may already have set a market through
                // txtSymbol_TextChanged; a non-empty market given here overrides it.
                if (market.Length > 0) cmbMarket.Text = market;
                txtKseOrder.Text = exchangeOrderNo;
                txtOrderNum.Text = clientOrderId;
                txtPrice.Text = price;
                txtVolume.Text = volume;
                // A new order keeps the client typed last.
                if (account.Length > 0) txtAccount.Text = account;
                toolStripStatusLabel1.Text = "";
            }
            // Runs after the lock is released, and takes the lock itself, to enable fields for the
            // new mode and recolour for the side.
            setBackColor();
        }

        /// <summary>New orders start at the symbol or volume, changes at the price, cancels at the button.</summary>
        public void SetFocus()
        {
            if (Mode == "F") cmdSubmit.Focus();
            else if (Mode == "G") txtPrice.Focus();
            else if (txtSymbol.Text == "") txtSymbol.Focus();
            else txtVolume.Focus();
        }

        private void cmdSubmit_Click(object sender, EventArgs e)
        {
            string client;
            lock (lockObject)
            {
                int volume;
                decimal price;
                string refusal = Refusal(txtAccount.Text, txtVolume.Text, txtPrice.Text, out client, out volume, out price);
                // Replaces whatever Refusal answered, so an empty symbol is reported as "Invalid
                // Symbol" even when other fields also fail.
                if (txtSymbol.Text.Trim() == "") refusal = "Invalid Symbol";
                if (refusal != null)
                {
                    toolStripStatusLabel1.Text = refusal;
                    return;
                }
                // The typed account becomes the code that returnClientCode resolved, so the
                // confirmation, the message and the next order all use it.
                txtAccount.Text = client;
                // Only a client login is asked to confirm a new order.
                if (Info.Login.Type == "C" && Mode == "D" && MessageBox.Show(
                    string.Format("The following order is going to place in account {0} \n\r Market :{1} \t Symbol :{2} \n\r Transaction Type :{3} \n\r Volume :{4} \t Price :{5} \n\r Order Type :{6}  ",
                        client, cmbMarket.Text, txtSymbol.Text, cmbSide.Text, volume, price, cmbType.Text),
                    "Order Placement Confirmation", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
                Me.send(Message(Mode, cmbSide.Text, cmbMarket.Text, volume, txtSymbol.Text.Trim(), price, client,
                    cmbType.Text, txtOrderNum.Text.Trim(), txtKseOrder.Text.Trim()));
                toolStripStatusLabel1.Text = "Order has been sent.";
                txtVolume.Text = "";
                txtPrice.Text = "";
                txtOrderNum.Text = "";
                txtVolume.Focus();
                // With the setting on, D, M and N logins start the next order with an empty
                // client.
                if (Selvaria.Properties.Settings.Default.OrderClientClear
                    && (Info.Login.Type == "D" || Info.Login.Type == "M" || Info.Login.Type == "N"))
                {
                    txtAccount.Text = "";
                }
                // A cancel or change window closes after one send.
                if (Mode == "F" || Mode == "G") Hide();
            }
            // Runs outside the lock and only after a send: a refusal or a declined confirmation
            // returns earlier and leaves the selected client as it was.
            System.Threading.Thread.Sleep(50);
            Me.SetSelectedClient(client);
        }

        /// <summary>
        /// A cancel locks every field, a change leaves volume and price open; buy sides take the
        /// buy colour.
        /// </summary>
        public void setBackColor()
        {
            lock (lockObject)
            {
                foreach (Control c in new Control[] { cmbSide, cmbMarket, cmbType, txtSymbol, txtAccount, cmbClient })
                {
                    // Only a new order may change side, market, type, symbol or client; a cancel
                    // or change keeps those of the order it names.
                    c.Enabled = Mode == "D";
                }
                txtVolume.Enabled = txtPrice.Enabled = Mode != "F";
                cmdSubmit.Text = Mode == "F" ? "Cancel" : Mode == "G" ? "Change" : "Submit";
                // Any side containing BUY, such as LBUY-MTS, takes the buy colour, and so does
                // MSF; SELL and SHORT take the sell colour.
                BackColor = cmbSide.Text.Contains("BUY") || cmbSide.Text == "MSF"
                    ? Selvaria.Properties.Settings.Default.BuyColor : Selvaria.Properties.Settings.Default.SellColor;
                statusStrip1.BackColor = BackColor;
            }
        }

        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            // The shared statics let other windows follow the symbol typed here.
            Main.OrderSymbol = txtSymbol.Text;
            string market, title;
            // For a listed symbol, the title gets its name and the market follows the lookup.
            // Otherwise only a FUT market from the lookup is applied.
            if (Me.ReturnSymbolDetail(txtSymbol.Text, out market, out title))
            {
                Text = string.Format("{0} - {1}", OrderTitle, title);
                // A listed REG symbol keeps a chosen ODL market.
                if (!(cmbMarket.Text == "ODL" && market == "REG")) cmbMarket.Text = market;
            }
            else if (market == "FUT")
            {
                cmbMarket.Text = market;
            }
            Main.OrderSymbolMkt = cmbMarket.Text;
        }

        private void txtAccount_TextChanged(object sender, EventArgs e)
        {
            string code, name;
            // The label shows a name only while the text is a code that returnClientCode accepts.
            lblClientTitle.Text = Info.Login.returnClientCode(txtAccount.Text, out code, out name) ? name : "";
        }

        private void cmbClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtAccount.Text = cmbClient.Text;
        }

        private void Order_Load(object sender, EventArgs e)
        {
            setLoginRights(txtAccount, cmdSubmit);
        }

        /// <summary>The client list fills once the main window has it complete; C and V logins have none.</summary>
        private void Order_Activated(object sender, EventArgs e)
        {
            // Until the main window's list is complete, the flag stays unset and each activation
            // tries again.
            if (ClientLoaded) return;
            if (Info.Login.Type == "C" || Info.Login.Type == "V")
            {
                cmbClient.Visible = false;
                ClientLoaded = true;
            }
            else if (Main.ClientListComplete)
            {
                foreach (Client client in Main.ht_ListedClient.Values)
                {
                    cmbClient.Items.Add(client.Code);
                }
                cmbClient.Sorted = true;
                ClientLoaded = true;
            }
        }

        /// <summary>Places a control of the order windows and returns it.</summary>
        internal static T Put<T>(Control parent, T c, string name, int x, int y, int width, string text = null) where T : Control
        {
            c.Name = name;
            c.Location = new Point(x, y);
            c.Width = width;
            if (text != null) c.Text = text;
            ComboBox combo = c as ComboBox;
            // Every combo placed here becomes a drop-down list, so the user picks an item rather
            // than typing.
            if (combo != null) combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Labels are transparent so they show the buy or sell colour that setBackColor paints
            // on the window.
            if (c is Label) c.BackColor = Color.Transparent;
            parent.Controls.Add(c);
            return c;
        }

        internal static ComboBox Items(ComboBox c, params string[] items)
        {
            c.Items.AddRange(items);
            return c;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            Put(this, new Label(), "label1", 12, 8, 140, "Side");
            Put(this, new Label(), "label3", 172, 8, 140, "Market");
            Put(this, new Label(), "label4", 12, 52, 140, "Volume");
            Put(this, new Label(), "label5", 172, 52, 140, "Symbol");
            Put(this, new Label(), "label8", 12, 96, 140, "Price");
            Put(this, new Label(), "label7", 172, 96, 140, "Order Type");
            Put(this, new Label(), "label6", 12, 140, 36, "Client");
            Put(this, new Label(), "label9", 12, 184, 150, "Order # / Exch. Order #");
            this.cmbSide = Put(this, Items(new ComboBox(), "BUY", "SELL", "LBUY-MTS", "LBUY-MF", "SHORT"), "cmbSide", 12, 25, 148);
            this.cmbMarket = Put(this, Items(new ComboBox(), "REG", "FUT", "ODL"), "cmbMarket", 172, 25, 146);
            this.txtVolume = Put(this, new TextBox(), "txtVolume", 12, 69, 148);
            this.txtSymbol = Put(this, new TextBox(), "txtSymbol", 172, 69, 146);
            this.txtPrice = Put(this, new TextBox(), "txtPrice", 12, 113, 148);
            this.cmbType = Put(this, Items(new ComboBox(), "LIMIT", "STOPLOSS", "MIT"), "cmbType", 172, 113, 146);
            this.lblClientTitle = Put(this, new Label(), "lblClientTitle", 50, 140, 110);
            this.txtAccount = Put(this, new TextBox(), "txtAccount", 12, 157, 70);
            this.cmbClient = Put(this, new ComboBox(), "cmbClient", 86, 157, 74);
            this.cmdSubmit = Put(this, new Button(), "cmdSubmit", 172, 155, 146, "Submit");
            this.txtOrderNum = Put(this, new TextBox(), "txtOrderNum", 12, 201, 70);
            this.txtKseOrder = Put(this, new TextBox(), "txtKseOrder", 86, 201, 74);
            this.txtSymbol.CharacterCasing = this.txtAccount.CharacterCasing = CharacterCasing.Upper;
            this.txtOrderNum.ReadOnly = this.txtKseOrder.ReadOnly = true;
            this.txtKseOrder.BackColor = Color.FromArgb(255, 255, 128);
            this.cmdSubmit.Height = 26;
            this.cmbSide.SelectedIndexChanged += (s, e) => setBackColor();
            this.txtSymbol.TextChanged += new EventHandler(this.txtSymbol_TextChanged);
            this.txtAccount.TextChanged += new EventHandler(this.txtAccount_TextChanged);
            this.cmbClient.SelectedIndexChanged += new EventHandler(this.cmbClient_SelectedIndexChanged);
            this.cmdSubmit.Click += new EventHandler(this.cmdSubmit_Click);
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.statusStrip1.Items.Add(this.toolStripStatusLabel1);
            this.statusStrip1.SizingGrip = false;
            this.Controls.Add(this.statusStrip1);
            this.AcceptButton = this.cmdSubmit;
            this.ClientSize = new System.Drawing.Size(330, 252);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "Order";
            this.Text = "Order";
            this.ShowInTaskbar = false;
            this.Activated += new EventHandler(this.Order_Activated);
            this.Load += new EventHandler(this.Order_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
