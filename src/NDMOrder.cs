/*
 * Provides an order-entry window that checks the typed order, builds a pipe-separated payload, and
 * sends it encrypted through the Main instance passed to the constructor. Callers prepare the
 * window with init, which stores Mode and fills the fields. setBackColor then enables or disables
 * controls and colours the form from Mode and the side text. Key handlers filter input, and Enter
 * walks focus through validateAndFocus toward Submit. The Activated handler fills the client and
 * house lists, guarded by the static ClientLoaded flag shared by every instance. Load restores the
 * window position from a per-form settings file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Selvaria
{
    public partial class NDMOrder:BaseClassDocking
    {
        /// <summary>
        /// Mode decides which controls setBackColor enables, which colour it picks, and whether the
        /// window hides after sending ("F" or "G"). It is also sent as the second payload field.
        /// </summary>
        private string Mode = "AE0";

        /// <summary>
        /// Kept apart from Text so the symbol handlers can rebuild the caption as "title - name"
        /// without piling names onto an earlier caption.
        /// </summary>
        private string OrderTitle = "";

        /// <summary>
        /// Me is assigned before the checkbox is given Me.imageList2, so the field is set by the
        /// time the image list is read. ImageIndex 1 matches the unchecked image used by
        /// checkBox1_CheckedChanged.
        /// </summary>
        public NDMOrder(Main me)
        {
            Me = me;
            this.InitializeComponent();
            checkBox1.ImageList = Me.imageList2;
            checkBox1.ImageIndex = 1;
        }

        /// <summary>
        /// Maps the side text to a side code and a Method flag, then runs the checks in order. Each
        /// failed check sets a status message and returns early. For example, "LBUY-MF" sends the
        /// same side code as "BUY" but with Method "1".
        /// </summary>
        public void cmdSummit_Click(Object sender, EventArgs e)
        {
           String side;
           String Method = "0";
            switch (cmbSide.Text)
            {
                case "BUY":
                    side = "1Y";
                    break;
                case "SELL":
                    side = "2Y";
                    break;
                case "LBUY-MTS":
                    side = "GY";
                    break;
                case "LBUY-MF":
                    Method = "1";
                    side = "1Y";
                    break;
                case "SHORT":
                    side = "5N";
                    break;
                case "MSF":
                    side = "TY";
                    break;
                // Any side text not listed above, including an empty selection, gets this code.
                default:
                    side = "6Y";
                    break;
            }

            // init, setBackColor and txtSymbol_Validating lock the same object, so an order is
            // never built while another path is rewriting the fields.
            lock (lockObject)
            {
                // Disabled while checking. Every early return below re-enables the button, so any
                // new return path must do the same or Submit stays dead.
                cmdSubmit.Enabled = false;
                toolStripStatusLabel1.Text = "";
                txtAccount.Text = txtAccount.Text.Trim();
                string mNemonic;

                // The lookup both checks the typed code and returns the mnemonic that replaces it.
                // The payload therefore carries the mnemonic, not the text as typed.
                if (!Info.Login.returnClientCode(txtAccount.Text, out mNemonic))
                {
                    toolStripStatusLabel1.Text = string.Format(format: "Client code ({0}) not allowed.", arg0: txtAccount.Text);
                    txtAccount.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                txtAccount.Text = mNemonic;

                // The PIN must encrypt to the stored login value and be exactly 4 characters long.
                // On failure the remember checkbox is cleared too, so a bad PIN cannot stay
                // remembered.
                if (Info.Login.Pin != Encrypt.ENCRYPT(txtPin.Text) || txtPin.Text.Length != 4)
                {
                    checkBox1.Checked = false;
                    txtPin.Text = "";
                    toolStripStatusLabel1.Text = "Invalid Pin.";
                    txtPin.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                // Read from Value, which is limited to 0–9999999 with two decimals. The
                // decimal-places check below looks at the displayed Text instead.
                Decimal price = txtPrice.Value;
                // In the SQR market, only the side text "SELL" gets past this check.
                if (cmbMarket.Text == "SQR" && cmbSide.Text != "SELL")
                {
                    toolStripStatusLabel1.Text = "Sell order is not allowed in SQR market.";
                    cmdSubmit.Enabled = true;
                    return;
                }
                // An empty or one-character house entry is rejected.
                if (cboHouse.Text.Length < 2)
                {
                    toolStripStatusLabel1.Text = "Counter TREC not selected";
                    cboHouse.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                // Rejects more than two digits after the point. For "12.345", the '.' is at index
                // 2 and the length is 6, so 6-2=4 is greater than 3 and the price is rejected.
                // "12.34" gives 3 and passes.
                if ((txtPrice.Text.IndexOf('.') >= 0) && ((txtPrice.Text.Length - txtPrice.Text.IndexOf('.')) > 3))
                {
                    txtPrice.Focus();
                    toolStripStatusLabel1.Text = "Invalid Price";
                    cmdSubmit.Enabled = true;
                    return;
                }
                if ((txtVolume.Text == ""))
                {
                    toolStripStatusLabel1.Text = "Invalid Volume";
                    txtVolume.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                if (txtSymbol.Text == "")
                {
                    toolStripStatusLabel1.Text = "Invalid Symbol";
                    txtSymbol.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                Int32 Volume;
                // Commas are stripped first, so "1,500" becomes 1500. Text that fails to parse or
                // overflows leaves Volume at 0, which the next check rejects.
                Int32.TryParse(s: txtVolume.Text.Replace(oldValue: ",", newValue: ""), result: out Volume);

                if (Volume <= 0)
                {
                    toolStripStatusLabel1.Text = "Invalid volume.";
                    txtVolume.Focus();
                    cmdSubmit.Enabled = true;
                    return;
                }
                // Only login type "C" with Mode "D" is asked to confirm. Cancel leaves the
                // form as it was.
                if (Info.Login.Type == "C" && Mode == "D")
                {
                    String message = $"The following order is going to place in account {txtAccount.Text} \n\r Market :{cmbMarket.Text} \t Symbol :{txtSymbol.Text} \n\r Transaction Type :{cmbSide.Text} \n\r Volume :{txtVolume.Text} \t Price :{txtPrice.Text} \n\r Order Type :LIMIT  ";
                    if (MessageBox.Show(text: message, caption: $@"Order Placement Confirmation", buttons: MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        cmdSubmit.Enabled = true;
                        return;
                    }
                }
                // Volume is formatted with two decimals and price with four: 1500 and 12.5 become
                // "1500.00" and "12.5000". The settlement date goes out as yyyyMMdd. The eleventh
                // field is always empty, and every field, including the last, ends with '|'.
                String payload =
                String.Format("{0}|{1}|{2}|{3}|{4:0.00}|{5}|{6:0.0000}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|",
                Info.Login.SessionID, Mode, side, cmbMarket.Text, Volume, txtSymbol.Text.Trim(), price,
                txtAccount.Text.Trim(), cboHouse.Text, dtpSettlement.Value.ToString("yyyyMMdd"),
                "", Method, "LIMIT", txtOrderNum.Text.Trim(), txtKseOrder.Text.Trim());
                // The payload is AES-encrypted with the session ID as the key and wrapped as
                // ~NDMODR|...$. Fields are read by position, so adding or reordering fields in
                // payload changes what the receiver reads.
                Me.send(string.Format(format: "~NDMODR|{0}$", arg0: AES.Encrypt(payload, Info.Login.SessionID)));
                // Volume, price and order number are cleared after sending. Symbol, side, market
                // and house stay filled for the next order.
                toolStripStatusLabel1.Text = "Order has been sent.";
                txtVolume.Text = "";
                txtPrice.Text = "";
                txtOrderNum.Text = "";
                cmdSubmit.Enabled = true;
                txtVolume.Focus();

                // With the OrderClientClear setting on, the account is cleared only for login
                // types D, M and N.
                if (Selvaria.Properties.Settings.Default.OrderClientClear)
                {
                    if (Info.Login.Type == "D" || Info.Login.Type == "M" || Info.Login.Type == "N")
                    {
                        txtAccount.Text = "";
                    }
                }

                // The PIN survives a send only while the remember checkbox is ticked.
                if (!checkBox1.Checked) txtPin.Text = "";
                // Hide keeps the instance alive, so a later init can reuse the same window.
                if (Mode == "F" || Mode == "G") Hide();
            }

            // Runs outside the lock. It passes the account text as it is after the clearing above,
            // which may be empty.
            System.Threading.Thread.Sleep(millisecondsTimeout: 50);
            Me.SetSelectedClient(txtAccount.Text);
        }

        /// <summary>
        /// Passes remark as the settlement date and an empty house. With Mode "AEA" or "AED",
        /// remark must therefore parse as dd-MMM-yyyy, or ParseExact throws FormatException.
        /// </summary>
        public void init(String Mode, String symbol, String Side, String orderTitle, string type, string book, string kseOrderNo, string OrderNo, String Price, String Volume, String Account, string remark) => this.init(Mode: Mode, symbol: symbol, Side: Side, orderTitle: orderTitle, type: type, book: book, kseOrderNo: kseOrderNo, OrderNo: OrderNo, Price: Price, Volume: Volume, Account: Account, stdate: remark, Countra: "");

        /// <summary>
        /// Fills the form for a given Mode. A side of "LBUY" is shown as "LBUY-MTS". Setting
        /// cmbSide raises SelectedIndexChanged, which calls setBackColor and takes the same lock
        /// again on this thread. Setting txtSymbol last raises its TextChanged, which can replace
        /// the "NDM" market and the caption. OrderTitle is therefore stored first, so the rebuilt
        /// caption uses the new title.
        /// </summary>
        public void init(String Mode, String symbol, String Side, String orderTitle, string type, string book, string kseOrderNo, string OrderNo, String Price, String Volume, String Account, string stdate, string Countra)
        {
            lock (lockObject)
            {
                this.Mode = Mode;
                cmbSide.Text = Side == "LBUY" ? "LBUY-MTS" : Side;
                Text = orderTitle;
                this.OrderTitle = orderTitle;
                cboHouse.Text = Countra;
                cmbMarket.Text = "NDM";
                txtKseOrder.Text = kseOrderNo;
                // Only "AEA" and "AED" clear the account and take the settlement date from the
                // caller. In other modes the date picker keeps its value.
                if (Mode == "AEA" || Mode == "AED")
                {
                    txtAccount.Text = "";
                    dtpSettlement.Value = DateTime.ParseExact(s: stdate, format: "dd-MMM-yyyy",
                        provider: System.Globalization.CultureInfo.InvariantCulture);
                }

                txtOrderNum.Text = OrderNo;
                txtPrice.Text = Price;
                txtVolume.Text = Volume;
                txtPrice.Text = Price;
                // Same rule as after a send: the PIN is kept only while remember is ticked.
                if (!checkBox1.Checked) txtPin.Text = "";
                txtSymbol.Text = symbol;
            }

            // Called after the fields are set, because the colours and enabled state depend on
            // Mode and the side text.
            setBackColor();
        }

        /// <summary>
        /// Returns true, meaning the key should be blocked, for anything other than a digit,
        /// backspace (8) or an ASCII letter.
        /// </summary>
        private Boolean DigitAlphaNumaric(KeyPressEventArgs e)
        {

            if (Char.IsDigit(c: e.KeyChar) || (e.KeyChar == 8) || ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z')))
                return false;
            return true;
        }

        /// <summary>
        /// Returns true for anything other than a digit or backspace. Enter is also marked handled,
        /// yet the caller still reacts to it.
        /// </summary>
        private Boolean DigitChk(KeyPressEventArgs e)
        {
            return !(Char.IsDigit(c: e.KeyChar) || (e.KeyChar == 8));
        }

        /// <summary>
        /// Allows digits, backspace and a single '.'. For example, with "12.5" already typed,
        /// another '.' returns true and is blocked.
        /// </summary>
        private Boolean DigitPrice(KeyPressEventArgs e, Control txt)
        {
            return !((Char.IsDigit(c: e.KeyChar) || e.KeyChar == 8 || e.KeyChar == '.') && !((txt.Text.Contains(value: ".")) && (e.KeyChar == '.')));
        }

        /// <summary>
        /// Trims each field and focuses the first empty one, in the order volume, symbol, price,
        /// account. If all are filled, it focuses Submit. PIN and house are not checked here.
        /// Writing the trimmed text back raises the TextChanged handlers again, such as the volume
        /// formatting and the symbol lookup.
        /// </summary>
        private void validateAndFocus()
        {
            txtVolume.Text = txtVolume.Text.Trim();

            if (txtVolume.Text == "")
            {
                txtVolume.Focus();
                return;
            }

            txtSymbol.Text = txtSymbol.Text.Trim();
            if ((txtSymbol.Text == ""))
            {
                txtSymbol.Focus();
                return;
            }

            txtPrice.Text = txtPrice.Text.Trim();
            if ((txtPrice.Text == ""))
            {
                txtPrice.Focus();
                return;
            }

            txtAccount.Text = txtAccount.Text.Trim();
            if ((txtAccount.Text == ""))
            {
                txtAccount.Focus();
                toolStripStatusLabel1.Text = "";
                return;
            }

            cmdSubmit.Focus();
        }

        /// <summary>
        /// Enter triggers the focus walk. The status text is cleared on every key, so an error
        /// message disappears once the user types.
        /// </summary>
        private void txtVolume_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = DigitChk(e: e);
            if (e.KeyChar == '\r')
            {
                validateAndFocus();

            }
            toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// On Enter, the focus walk runs only when some price text is present, so an empty price
        /// keeps the focus here.
        /// </summary>
        private void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = DigitPrice(e: e, txt: txtPrice);

            if (e.KeyChar == '\r')
            {
                if (txtPrice.Text != "")
                {
                    validateAndFocus();
                }
            }
        }

        /// <summary>
        /// Changing the side recolours the form, since buy-type and sell-type sides use different
        /// colours in Mode "AE0".
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e) => this.setBackColor();

        /// <summary>
        /// Sets enabled state by Mode first, then the colour. Mode "F" leaves cboHouse as it was
        /// and enables only the date among the order fields. Any Mode not named here re-enables
        /// every field. The colour is set only for "AEA", "AED" and "AE0"; other modes keep the
        /// previous BackColor. Only "AE0" differs by side. Side text containing "BUY" (BUY,
        /// LBUY-MTS, LBUY-MF) or equal to "MSF" counts as buy.
        /// </summary>
        public void setBackColor()
        {
            lock(lockObject)
            {
                if (Mode == "F")
                {
                    txtVolume.Enabled = false;
                    txtPrice.Enabled = false;
                    txtOrderNum.Enabled = false;
                    txtSymbol.Enabled = false;
                    txtAccount.Enabled = false;
                    cmbMarket.Enabled = false;
                    cmbSide.Enabled = false;
                    cmdSubmit.Text = "Cancel";
                    dtpSettlement.Enabled = true;
                }
                else if (Mode == "AEA")
                {
                    txtOrderNum.Enabled = false;
                    txtSymbol.Enabled = false;
                    txtAccount.Enabled = true;
                    cmbMarket.Enabled = false;
                    cmbSide.Enabled = false;
                    txtVolume.Enabled = false;
                    txtPrice.Enabled = false;
                    cmdSubmit.Text = "Accept";
                    dtpSettlement.Enabled = false;
                    cboHouse.Enabled = false;
                }
                else if (Mode == "AED")
                {
                    txtOrderNum.Enabled = false;
                    txtSymbol.Enabled = false;
                    txtAccount.Enabled = true;
                    cmbMarket.Enabled = false;
                    cmbSide.Enabled = false;
                    txtVolume.Enabled = false;
                    txtPrice.Enabled = false;
                    cmdSubmit.Text = "Decline";
                    dtpSettlement.Enabled = false;
                    cboHouse.Enabled = false;
                }
                else
                {
                    txtVolume.Enabled = true;
                    txtPrice.Enabled = true;
                    txtOrderNum.Enabled = true;
                    txtSymbol.Enabled = true;
                    txtAccount.Enabled = true;
                    dtpSettlement.Enabled = true;
                    cmbMarket.Enabled = true;
                    cboHouse.Enabled = true;
                    cmbSide.Enabled = true;
                    cmdSubmit.Text = "Submit";
                }

                if (cmbSide.Text.Contains(value: "BUY") || cmbSide.Text == "MSF")
                {
                    if (Mode == "AEA")
                    {
                        BackColor = Color.FromArgb(red: 243, green: 165, blue: 118);
                    }
                    if (Mode == "AED")
                    {
                        BackColor = Color.FromArgb(red: 102, green: 170, blue: 122);
                    }
                    if (Mode == "AE0")
                    {
                        BackColor = Selvaria.Properties.Settings.Default.BuyColor;
                    }
                }
                else
                {
                    if (Mode == "AEA")
                    {
                        BackColor = Color.FromArgb(red: 243, green: 165, blue: 118);
                    }
                    if (Mode == "AED")
                    {
                        BackColor = Color.FromArgb(red: 102, green: 170, blue: 122);
                    }
                    if (Mode == "AE0")
                    {
                        BackColor = Selvaria.Properties.Settings.Default.SellColor;
                    }
                }

                // Keeps the status strip the same colour as the form.
                statusStrip1.BackColor = BackColor;
            }
        }

        /// <summary>
        /// Runs when focus leaves the symbol box. A known symbol sets the caption and market, but
        /// an ODL market is kept when the lookup says REG. An unknown symbol containing '-' gets
        /// FUT; any other unknown symbol gets REG. The event is never cancelled, so focus always
        /// moves on.
        /// </summary>
        private void txtSymbol_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            lock (lockObject)
            {
                var market = "REG";
                var underlying = "";
                if (Me.ReturnSymbolDetail(txtSymbol.Text.Trim(), out market, out underlying))
                {
                    Text = String.Format(format: "{0} - {1}", arg0: OrderTitle, arg1: underlying);

                    if (cmbMarket.Text == "ODL" && market == "REG")
                    {
                    }
                    else
                    {
                        cmbMarket.Text = market;
                    }
                }
                else if (txtSymbol.Text.Contains(value: "-"))
                {
                    cmbMarket.Text = "FUT";
                    market = "FUT";
                }
                else
                {
                    cmbMarket.Text = "REG";
                    market = "REG";
                }
            }
        }

        /// <summary>
        /// Restores the saved window position when the form loads.
        /// </summary>
        private void Order_Load(object sender, EventArgs e) => this.load();

        private void txtSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                validateAndFocus();
        }

        /// <summary>
        /// Enter on a code that resolves replaces the text with the code, shows the client name,
        /// tells Main about the client, and advances focus. For an unresolved code, Enter does
        /// nothing and the key is not suppressed.
        /// </summary>
        private void txtAccount_KeyPress(object sender, KeyPressEventArgs e)
        {
            string clientCode;
            string clientName;
  
            if (e.KeyChar == '\r' && Info.Login.returnClientCode(txtAccount.Text, out clientCode, out clientName))
            {
                e.Handled = true;
                txtAccount.Text = clientCode;
                lblClientTitle.Text = clientName;
                Me.SetSelectedClient(txtAccount.Text);
                validateAndFocus();
            }
        }

        /// <summary>
        /// Ticking sticks only if the PIN matches, with no length check here. On a mismatch the box
        /// unticks itself, which raises this handler again through the else branch. Image 0 shows
        /// ticked and 1 unticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                if (Info.Login.Pin == Encrypt.ENCRYPT(txtPin.Text))
                {
                    txtPin.ReadOnly = true;
                }
                else
                {
                    checkBox1.Checked = false;
                    txtPin.Text = "";
                    toolStripStatusLabel1.Text = "Invalid Pin.";
                    txtPin.ReadOnly = false;
                }
            }
            else
            {
                txtPin.ReadOnly = false;
            }

            if (checkBox1.Checked)
            {
                checkBox1.ImageIndex = 0;
            }
            else
            {
                checkBox1.ImageIndex = 1;
            }
        }

        /// <summary>
        /// Enter in a combo box sends Tab, moving focus to the next control in tab order.
        /// </summary>
        private void cmbMoveNext_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SendKeys.Send(keys: "{TAB}");
            }
        }

        /// <summary>
        /// Shared Enter handler. It casts sender to TextBox, so attaching it to any other control
        /// type would throw InvalidCastException.
        /// </summary>
        private void txtSelectAll_Enter(object sender, EventArgs e) => ((TextBox)sender).SelectAll();

        /// <summary>
        /// Enter moves from the PIN to the remember checkbox, where a second Enter runs the focus
        /// walk.
        /// </summary>
        private void txtPin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                checkBox1.Focus();
            }
        }

        private void checkBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                validateAndFocus();
        }

        /// <summary>
        /// The settings file is named after the form's Name property. The Settings folder is
        /// created when missing. The outer catch also swallows errors from creating the directory.
        /// Convert.ToInt16 throws for coordinates outside the short range, and that exception is
        /// swallowed too.
        /// </summary>
        public void load()
        {
            try
            {
                if (!Directory.Exists(path: Application.StartupPath + "\\Settings"))
                {
                    Directory.CreateDirectory(path: Application.StartupPath + "\\Settings");
                }
                if (File.Exists(path: Application.StartupPath + "/Settings/" + Name + ".inf"))
                {
                    var fileStream = new FileStream(path: Application.StartupPath + "\\Settings\\" + Name + ".inf", mode: FileMode.Open,
                        access: FileAccess.Read);
                    var streamReader = new StreamReader(stream: fileStream);
                    // The first line holds "left,top". Any read or parse error is swallowed, and
                    // the window keeps its default position; the file is closed either way.
                    try
                    {
                        var array = streamReader.ReadLine().Split(',');
                        Left = Convert.ToInt16(value: array[0]);
                        Top = Convert.ToInt16(value: array[1]);
                    }
                    finally
                    {
                        streamReader.Close();
                        fileStream.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also wired to cmbMarket's SelectedIndexChanged, so changing the market reruns the
        /// lookup. Each change publishes the symbol to the static Main.OrderSymbol. ODL or SQR is
        /// kept when the lookup says REG. Unlike Validating, an unknown symbol leaves the market
        /// untouched.
        /// </summary>
        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            Main.OrderSymbol = txtSymbol.Text;
            var text = txtSymbol.Text;

            string market = String.Empty, longName = String.Empty;
            if (Me.ReturnSymbolDetail(text, out market, out longName))
            {
                Text = String.Format(format: "{0} - {1}", arg0: OrderTitle, arg1: longName);

                if ((cmbMarket.Text == "ODL" || cmbMarket.Text == "SQR") && market == "REG")
                {
                }
                else
                {
                    cmbMarket.Text = market;
                }
            }
        }

        /// <summary>
        /// Client and house lists are filled only while the static flag is false, so once any
        /// instance sets it, later windows skip filling. If the list is incomplete and the login
        /// type is neither C nor V, the flag stays false and the next activation retries.
        /// </summary>
        private void Order_Activated(object sender, EventArgs e)
        {
            if (ClientLoaded == false)
            {
                if (Main.ClientListComplete)
                {
                    foreach (KeyValuePair<string, Client> keyValuePair in Main.ht_ListedClient)
                    {
                        var client = keyValuePair.Value;
                        cmbClient.Items.Add(item: client.Code);
                        cmbClient.Refresh();
                    }
                    // Turning Sorted on after adding sorts the items already in the list.
                    cmbClient.Sorted = true;
                    ClientLoaded = true;
                }

                // For login types C and V the client combo is hidden and the flag is set, even
                // when the lists were not yet available.
                if (Info.Login.Type == "C" || Info.Login.Type == "V")
                {
                    cmbClient.Visible = false;
                    ClientLoaded = true;
                }

                if (Main.ClientListComplete)
                {
                    foreach (KeyValuePair<string, string> keyValuePair1 in Main.ht_ListedTRECHolder)
                    {
                        cboHouse.Items.Add(item: keyValuePair1.Value);
                    }
                    cboHouse.Refresh();
                    cboHouse.Sorted = true;
                    ClientLoaded = true;
                }
            }
        }

        /// <summary>
        /// Painting is handed to Main.setOrderGradient with this form as sender.
        /// </summary>
        private void Order_Paint(object sender, PaintEventArgs e) => Main.setOrderGradient(sender, e);

        /// <summary>
        /// Reformats with thousands separators, so typing "15000" shows "15,000". The caret is
        /// moved to the end because setting Text resets it. The reformat raises TextChanged again,
        /// but it parses back to the same text, so it stops. Zero or text that does not parse is
        /// left as typed.
        /// </summary>
        private void txtVolume_TextChanged(object sender, EventArgs e)
        {
            var textBox = (TextBox)sender;
            Int32 volume = 0;
            Int32.TryParse(s: textBox.Text.Replace(oldValue: ",", newValue: ""), result: out volume);
            if (volume > 0)
            {
                textBox.Text = String.Format(format: "{0:#,#}", arg0: volume);
                textBox.SelectionStart = textBox.Text.Length;
            }

        }

        /// <summary>
        /// Copying the code into the account box raises its TextChanged, which updates the client
        /// name label.
        /// </summary>
        private void cmbClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtAccount.Text = cmbClient.Text;
            txtAccount.Focus();
        }
        /// <summary>
        /// Shows the name for a code that resolves and clears the label otherwise, so the label
        /// follows every keystroke.
        /// </summary>
        private void txtAccount_TextChanged(object sender, EventArgs e)
        {
            string clientCode;
            string name;
            if (Info.Login.returnClientCode(txtAccount.Text, out clientCode, out name))
            {
                lblClientTitle.Text = name;
            }
            else
            {
                lblClientTitle.Text = "";
            }
        }

        /// <summary>
        /// Selects all price text on entry, so typing replaces the old value.
        /// </summary>
        private void txtPrice_Enter(object sender, EventArgs e)
        {
            txtPrice.Select(start: 0,
                length: txtPrice.Text.Length);
        }
    }
}
