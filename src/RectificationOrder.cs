/*
 * Shows a docked list of trades, found either by an order or ticket number or by an account and
 * symbol, and resubmits the ticked rows either under a new client or as short sells.
 * cmdRefresh_Click builds a "~RECTI" or "~MODIF" request, chosen by IsRecti as set through
 * SetType, and hands it to Me.send. The reply reaches the grid through update, which does nothing
 * until Load has set isLoaded. The two Submit buttons walk the ticked rows and send one "~ORDER"
 * message per row. The refresh, update, load and submit paths all take lockObject around their
 * grid and control work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System.Drawing.Printing;

namespace Selvaria
{
    /// <summary>
    /// Window whose mode, held in IsRecti, picks the visible bottom panel, the title and the
    /// request keyword that refreshes send.
    /// </summary>
    public class RectificationOrder : BaseClassDocking
    {
        /// <summary>
        /// Static, so every instance of the window shares it. update keeps it only for the row it
        /// is styling.
        /// </summary>
        static CellRange rg;
        /// <summary>
        /// Static scratch reference that initStyle reassigns for each style it adds.
        /// </summary>
        static CellStyle cs;
        /// <summary>
        /// Window titles that SetType applies for the two modes.
        /// </summary>
        private string Title1 = "Trade Rectification (Change client)";
        private string Title2 = "Trade Modification (Change Sell to Short)";
        /// <summary>
        /// True sends "~RECTI" and shows pnlCTC. False sends "~MODIF" and shows pnlSTS.
        /// </summary>
        private bool IsRecti = true;
        /// <summary>
        /// Gate for update: replies are dropped until RectificationOrder_Load has finished its
        /// setup, and again once the window has really closed.
        /// </summary>
        private bool isLoaded;
        private IContainer components;
        private C1FlexGrid grd;
        private Panel grp1;
        private TextBox txtClient;
        private TextBox txtNumber;
        private Button cmdRefresh;
        private Button cmdPrint;
        private Label label3;
        private Label lblCount;
        private CheckBox chkAll;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDocument printDocument1;
        private Button cmdCancelSelected;
        private Panel panel1;
        private ComboBox txtType;
        private Panel pnlCTC;
        private Panel pnlSTS;
        private Selvaria.pk.alravia.Selvaria selvaria1;
        private Label label1;
        private Button cmbSelltoShort;
        private Label label2;
        private Label label4;
        private TextBox txtAccount;
        private TextBox txtSymbol;
        private RadioButton rdo2;
        private RadioButton rdo1;

        public void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Clearing chkAll here clears every row tick through chkAll_CheckedChanged before the
            // old rows are dropped.
            lock (lockObject)
            {
                ((RowColCollection)grd.Rows).MinSize = 25;
                chkAll.Checked = false;
                cmdRefresh.Enabled = false;
                ((RowColCollection)grd.Rows).Count = 1;
                StringBuilder rdata = new StringBuilder();
                // The keyword is only used in number mode, but it is always computed.
                string Type = SelectType();
                if (IsRecti)
                {
                    // Number mode example: "Ticket Number" and "123" give "~RECTI|ticket|123|TN$".
                    // Account mode with "AB1" and "XYZ" gives "~RECTI|AB1|XYZ|CS$".
                    if (rdo1.Checked)
                        rdata.AppendFormat("~RECTI|{0}|{1}|TN$", Type, txtNumber.Text);
                    else
                        rdata.AppendFormat("~RECTI|{0}|{1}|CS$", txtAccount.Text, txtSymbol.Text);
                }
                else
                {
                    if (rdo1.Checked)
                        rdata.AppendFormat("~MODIF|{0}|{1}|TN$", Type, txtNumber.Text);
                    else
                        rdata.AppendFormat("~MODIF|{0}|{1}|CS$", txtAccount.Text, txtSymbol.Text);
                }
                // Collapses doubled hyphens that txt_KeyPress lets through, so "AB--1" becomes
                // "AB-1". One pass turns "----" into "--", not "-".
                rdata.Replace("--", "-");
                // Nothing comes back from this call. The grid is filled later, when update is
                // called with the reply text.
                Me.send(rdata.ToString());

                // Re-enabled right after the send, without waiting for the reply. update enables
                // it again once rows are loaded.
                cmdRefresh.Enabled = true;
            }
        }
        /// <summary>
        /// Maps the combo text to the request keyword. Any other text, including the empty text
        /// before a selection, yields "orderno".
        /// </summary>
        public string SelectType()
        {
            string res = "orderno";
            if (txtType.Text == "Order Number")
                res = "orderno";
            if (txtType.Text == "Ticket Number")
                res = "ticket";

            return res;
        }
        /// <summary>
        /// Lets other windows open this list on a given number: "Ticket" selects "Ticket Number"
        /// (index 1), any other value selects "Order Number".
        /// </summary>
        public void SetNumber(string Type, string Number)
        {
            lock (lockObject)
            {
                // Forces number mode, so the refresh below sends a "TN" request whatever mode the
                // user had picked.
                rdo1.Checked = true;
                if (Type == "Ticket")
                {
                    txtType.SelectedIndex = 1;
                }
                else
                {
                    txtType.SelectedIndex = 0;
                }

                txtNumber.Text = Number;
            }
            // Runs after the lock is released. cmdRefresh_Click takes lockObject itself.
            cmdRefresh_Click(null, null);
        }
        /// <summary>
        /// Switches between the change-client panel (New Client box and its Submit) and the
        /// sell-to-short panel, then refreshes with the matching request kind.
        /// </summary>
        public void SetType(bool IsRecti)
        {
            this.IsRecti = IsRecti;
            lock (lockObject)
            {
                if (IsRecti)
                {
                    pnlCTC.Visible = true;
                    pnlSTS.Visible = false; 
                    Text = Title1;
                }
                else
                {
                    pnlCTC.Visible = false;
                    pnlSTS.Visible = true; 
                    Text = Title2;
                }
            }
                // Refreshes right away, so the list always matches the mode just set.
                cmdRefresh_Click(null, null);
        }
        /// <summary>
        /// Fills the grid from a reply made of '*'-separated records, each of nine '|'-separated
        /// fields: client, symbol, volume, rate, side, time, market, order and ticket.
        /// </summary>
        public void update(string data)
        {
            try
            {
                // Replies that arrive before Load, or after a real close, are dropped without
                // touching the grid.
                if (isLoaded)
                {

                    string[] rows = data.Split('*');

                    ((RowColCollection)grd.Rows).Count = 1;
                    lock (lockObject)
                    {
                        Thread.Sleep(10);
                        ((RowColCollection)grd.Rows).Count = rows.Length;
                        try
                        {
                            for (int i = 0; i < rows.Length - 1; i++)
                            {
                                // Fields are split and converted before any cell is written. A
                                // record with fewer than nine fields, or a volume or rate that
                                // will not convert, throws here, and its grid row stays blank. The
                                // count below still includes that row.
                                try
                                {
                                    int j = i + 1;
                                    string[] values = rows[i].Split('|');

                                    string Client = values[0].ToString();
                                    string Symbol = values[1].ToString();
                                    int Volume = Convert.ToInt32(values[2]);
                                    double Rate = Convert.ToDouble(values[3]);
                                    string Side = values[4].ToString();
                                    string Time = values[5].ToString();
                                    string market = values[6].ToString();
                                    string Order = values[7].ToString();
                                    string ticket = values[8].ToString();

                                    grd[j, "symbol"] = Symbol;
                                    grd[j, "market"] = market;
                                    grd[j, "Volume"] = Volume;
                                    grd[j, "Rate"] = Rate;
                                    // Range covering every column of row j, so the style tints the
                                    // whole row.
                                    rg = grd.GetCellRange(j, 0, j, grd.Cols.Count - 1);
                                    // BUY, LBUY and MSF rows take the BUY style. Any other side,
                                    // including SHORT, takes SELL.
                                    if (Side == "BUY" || Side == "LBUY" || Side == "MSF")
                                        rg.Style = grd.Styles["BUY"];
                                    else
                                        rg.Style = grd.Styles["SELL"];

                                    // Column 0 is the tick box that the Submit buttons read. Each
                                    // new row starts unticked.
                                    grd[j, 0] = false;
                                    grd[j, "Client"] = Client;
                                    grd[j, "SIDE"] = Side;
                                    grd[j, "Order#"] = Order;
                                    grd[j, "Time"] = Time;
                                    grd[j, "ticket"] = ticket;
                                }
                                catch { }
                            }
                        }
                        catch { }
                        cmdRefresh.Enabled = true;
                        // Data rows only: Count minus the header.
                        lblCount.Text = string.Format("{0}", ((RowColCollection)grd.Rows).Count - 1);

                        grd.Refresh();
                    }
                }
            }
            catch
            {
            }
        }

        public RectificationOrder(Main main)
        {
            // Main window, used here to send requests and to open the order window.
            Me = main;
            InitializeComponent();
        }

        private void RectificationOrder_Load(object sender, EventArgs e)
        {
            lock (lockObject)
            {

                // Called before the colours are copied and the grid is set up.
                setLoginRights(txtClient, cmdRefresh);
                // The Submit and Print buttons take the Refresh button's colours so all buttons
                // match.
                cmdCancelSelected.BackColor = cmdRefresh.BackColor;
                cmdCancelSelected.ForeColor = cmdRefresh.ForeColor;
                cmbSelltoShort.BackColor = cmdRefresh.BackColor;
                cmbSelltoShort.ForeColor = cmdRefresh.ForeColor;
                cmdPrint.BackColor = cmdRefresh.BackColor;
                cmdPrint.ForeColor = cmdRefresh.ForeColor;

                lblCount.Text = "   ";
                // Starts number mode on "Order Number", so SelectType yields "orderno" until the
                // user changes it.
                txtType.SelectedIndex = 0;

                grd.Cols[0].Style.Display = DisplayEnum.Stack;
                initStyle(Selvaria.Properties.Settings.Default.OutstandingFontSize);
                // Column 0 must stay editable for the user to tick rows.
                grd.Cols[0].AllowEditing = true;

                // Set last and inside the lock, so update only fills a grid whose styles exist.
                isLoaded = true;
            }
            // First load of the list, made after the lock is released because cmdRefresh_Click
            // takes lockObject itself.
            cmdRefresh_Click(null, null);
            txtClient.Focus();
        }
        /// <summary>
        /// Adds the named row styles in the given font size, each bold. The font family comes from
        /// the first style added, which starts from the grid's defaults. update applies BUY or SELL
        /// to each row.
        /// </summary>
        public void initStyle(float fontsize)
        {
            cs = grd.Styles.Add("SELL");
            string fontName = cs.Font.FontFamily.Name;
            cs.BackColor = Color.FromArgb(227, 211, 162);
            cs.ForeColor = Color.FromArgb(126, 95, 1);
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("SELLS");
            cs.BackColor = Color.FromArgb(240, 230, 200);
            cs.ForeColor = Color.Black;
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("SHORT");
            cs.BackColor = Color.FromArgb(227, 211, 162);
            cs.ForeColor = Color.FromArgb(126, 95, 1);
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("BUY");
            cs.BackColor = Color.FromArgb(167, 220, 246);
            cs.ForeColor = Color.FromArgb(9, 116, 168);
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("BUYS");
            cs.BackColor = Color.FromArgb(190, 230, 250);
            cs.ForeColor = Color.Black;
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("LBUY");
            cs.BackColor = Color.FromArgb(167, 220, 246);
            cs.ForeColor = Color.FromArgb(9, 116, 168);
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);


            cs = grd.Styles.Add("subTotClient");
            cs.ForeColor = Color.Black;
            cs.BackColor = Color.LightGray;
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);
            cs = grd.Styles.Add("subTotSymbol");
            cs.ForeColor = Color.Black;
            cs.BackColor = Color.LightGray;
            fontName = cs.Font.FontFamily.Name;
            cs.Font = new Font(fontName, fontsize, FontStyle.Bold);
        }

        private void grdClientList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            lock (lockObject)
            {
                // Maps the mouse position to a cell. Row 0 is the header, and a negative row
                // (outside any row) is caught by the check below.
                HitTestInfo hi = grd.HitTest(e.X, e.Y);
                if (hi.Row != 0 && e.Button == MouseButtons.Left)
                {
                    int aRow = hi.Row;
                    if (aRow <= 0)
                        return;
                    // Subtotal rows have no order behind them. A row left blank by update reads
                    // as empty text.
                    if (Convert.ToString(grd[aRow, "Symbol"]).Contains("Total"))
                        return;

                    string symbol = Convert.ToString(grd[aRow, "Symbol"]);
                    string side = Convert.ToString(grd[aRow, "SIDE"]);
                    try
                    {
                        string ordertype = grd[aRow, "oType"].ToString() ?? "";
                        if (ordertype != "LIMIT")
                            return;
                    }
                    // A row without an order type (a trade of this list) is no order to cancel.
                    catch { return; }
                    string market = grd[aRow, "MARKET"].ToString();

                    string clientcode = grd[aRow, "Account#"].ToString();
                    string countra = grd[aRow, "Countra"].ToString();
                    string kseOrderNO = grd[aRow, "kseOrder"].ToString();
                    // A row whose kseOrder value is "0" opens nothing.
                    if (kseOrderNO == "0")
                        return;
                    string orderNo = grd[aRow, "Order#"].ToString();

                    string status = grd[aRow, "Status"].ToString();
                    // Stays "0" for any side other than the four handled below.
                    string volume = "0";


                    string account = grd[aRow, "Account#"].ToString();
                    string BuyVol = grd[aRow, "BuyVol"].ToString();
                    string Price = grd[aRow, "Price"].ToString();
                    // volume carries the sell volume for SHORT and SELL rows and the buy volume for
                    // BUY and LBUY rows. Any other side keeps "0".
                    if (grd[aRow, "SIDE"].ToString() == "SHORT" || grd[aRow, "SIDE"].ToString() == "SELL")
                    {
                        volume = grd[aRow, "SellVol"].ToString();
                    }
                    else if (grd[aRow, "SIDE"].ToString() == "BUY" || grd[aRow, "SIDE"].ToString() == "LBUY")
                    {
                        volume = grd[aRow, "BuyVol"].ToString();
                    }
                   
                    // Fills the main window's order form with this row's values and a LIMIT type,
                    // then shows it through openWindow.
                    Me.oNDMOrder.init("AE1", symbol, side, "Cancle NDM Order", "LIMIT", market, kseOrderNO, orderNo, Price, volume,"","", countra);
                    Me.openWindow(Me.oNDMOrder);
                }
            }
        }

        private void clearSubTotal()
        {
            try
            {
                // Walks the rows and removes the subtotal rows and the "Lastrow" marker.
                for (int i = 1; i < ((RowColCollection)grd.Rows).Count; i++)
                {
                    if (grd[i, "Symbol"].ToString().Contains("Total ") || grd[i, "Symbol"].ToString().Contains("Lastrow"))
                    {
                        grd.Rows.Remove(i);
                        // Steps back because Remove shifts the next row into index i, which must
                        // be checked as well.
                        i--;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sorts by account and then by symbol, and inserts a "Symbol Total (X)" row after each
        /// symbol group, giving its buy and sell volumes and its weighted rates.
        /// </summary>
        private void SymbolSort()
        {

            int sc = grd.Cols["Symbol"].DataIndex;
            int ac = grd.Cols["Account#"].DataIndex;

            grd.Sort(SortFlags.Ascending, ac);
            grd.Sort(SortFlags.Ascending, sc);
            // add last row
            ((RowColCollection)grd.Rows).Count = ((RowColCollection)grd.Rows).Count + 1;
            grd[((RowColCollection)grd.Rows).Count - 1, sc] = "Lastrow";
            grd[((RowColCollection)grd.Rows).Count - 1, ac] = "Lastrow";
            grd[((RowColCollection)grd.Rows).Count - 1, "BuyVol"] = 0;
            grd[((RowColCollection)grd.Rows).Count - 1, "SellVol"] = 0;
            grd[((RowColCollection)grd.Rows).Count - 1, "BuyRate"] = 0;
            grd[((RowColCollection)grd.Rows).Count - 1, "SellRate"] = 0;

            // Assumes at least one row under the header. When the grid has no data rows, that row
            // is the marker.
            string prev = grd[1, "Symbol"].ToString();

            int buyVolume = 0;
            int sellVolume = 0;

            double buyAmount = 0;
            double sellAmount = 0;

            for (int i = 1; i < ((RowColCollection)grd.Rows).Count; i++)
            {
                // A change of symbol marks the end of the previous group. Its total row is
                // inserted at i, which pushes the new group's first row to i+1, where the next
                // pass adds it up.
                if (prev != grd[i, "Symbol"].ToString())
                {
                    string prevS = prev;
                    prev = grd[i, "Symbol"].ToString();

                    grd.Rows.Insert(i);
                    grd[i, "Symbol"] = "Symbol Total (" + prevS + ")";

                    grd[i, "BuyVol"] = buyVolume;
                    grd[i, "SellVol"] = sellVolume;

                    // Weighted average: for buys of 100 at 10 and 300 at 12, buyAmount is 4200
                    // and buyVolume is 400, so the rate is 10.5. A zero amount gives 0 instead of
                    // dividing by a zero volume.
                    grd[i, "BuyRate"] = Math.Round( buyAmount == 0 ? 0 : buyAmount / buyVolume, 2);
                    grd[i, "SellRate"] = Math.Round( sellAmount == 0 ? 0 : sellAmount / sellVolume, 2);

                    buyVolume = 0;
                    sellVolume = 0;

                    buyAmount = 0;
                    sellAmount = 0;
                }
                else
                {
                    // A SHORT or SELL row adds to the sell side and any other side adds to the buy
                    // side. A cell that will not parse leaves 0.
                    int onBuy = 0;
                    int onSell = 0;
                    try
                    {

                        if ((grd[i, "SIDE"].ToString() == "SHORT" || grd[i, "SIDE"].ToString() == "SELL"))
                        {
                            int.TryParse(grd[i, "SellVol"].ToString(), out onSell);
                        }
                        else
                        {
                            int.TryParse(grd[i, "BuyVol"].ToString(), out onBuy);

                        }
                    }
                    catch (Exception xe) { xe.ToString(); }
                    buyVolume += onBuy;
                    sellVolume += onSell;

                    double onBuyRate = 0;
                    double onSellRate = 0;
                    try
                    {

                        if ((grd[i, "SIDE"].ToString() == "SHORT" || grd[i, "SIDE"].ToString() == "SELL"))
                        {
                            double.TryParse(grd[i, "SellRate"].ToString(), out onSellRate);
                        }
                        else
                        {
                            double.TryParse(grd[i, "BuyRate"].ToString(), out onBuyRate);

                        }
                    }
                    catch (Exception xe) { xe.ToString(); }
                    // Amount is rate times volume, the numerator of the weighted average above.
                    buyAmount += onBuyRate * onBuy;
                    sellAmount += onSellRate * onSell;
                }
            }
            // Drops the marker row, which after the inserts is again the last row.
            grd.Rows.Remove(((RowColCollection)grd.Rows).Count - 1);
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Stores 1 or 0 in the "Selected" column of every data row.
            for (int i = 1; i < ((RowColCollection)grd.Rows).Count; i++)
            {
                grd[i, "Selected"] = Convert.ToInt32(chkAll.Checked);
            }
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) starts a refresh from either text box. Enter then falls into the filter
            // below and is swallowed, so it is never typed into the multiline txtNumber.
            if (e.KeyChar == 13)
            {
                cmdRefresh_Click(sender, null);
            }
            // Allows letters, digits, Backspace (8), '-', '/', '\' and Ctrl+V (22). Every other
            // character is dropped.
            if (!((e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 45 || e.KeyChar == 47 || e.KeyChar == 92 || e.KeyChar == 22))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Selects the whole text on entry, so typing replaces the old value.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void Outstanding_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // An editable client box is emptied and focused each time the window is shown. A
                // read-only one sends focus to the number box instead.
                if (!txtClient.ReadOnly)
                {
                    txtClient.Text = "";
                    txtClient.Focus();
                }
                else
                {
                    txtNumber.Focus();
                }
            }
        }

        /// <summary>
        /// Resends each ticked row with the "AER" code under the client typed in txtClient, one
        /// "~ORDER" message per row.
        /// </summary>
        private void cmdCancelSelected_Click(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                try
                {
                    for (int i = 1; i < ((RowColCollection)grd.Rows).Count; i++)
                    {
                        try
                        {
                            // Casting a cell with no value throws. The inner catch skips that row,
                            // and later rows are still sent.
                            if ((bool)grd[i, "Selected"])
                            {
                                string symbol = grd[i, "Symbol"].ToString();
                                string side = grd[i, "SIDE"].ToString();
                                string client = txtClient.Text;
                                double qty;
                                // A volume or rate that will not parse is sent as 0.
                                double.TryParse(grd[i, "VOLUME"].ToString(), out qty);
                                double price;
                                double.TryParse(grd[i, "RATE"].ToString(), out price);
                                string orderNo = grd[i, "Order#"].ToString();
                                string ticket = grd[i, "TICKET"].ToString();
                                string market = grd[i, "Market"].ToString();
                                string sideCode = "";

                                // Maps the row side to the code the message carries. A side not
                                // listed here uses the default code.
                                switch (side)
                                {
                                    case "BUY":
                                        sideCode = "1Y";
                                        break;
                                    case "SELL":
                                        sideCode = "2Y";
                                        break;
                                    case "LBUY-MTS":
                                    case "LBUY":
                                        sideCode = "GY";
                                        break;
                                    case "LBUY-MF":
                                        sideCode = "1Y";
                                        break;
                                    case "SHORT":
                                        sideCode = "5N";
                                        break;
                                    case "MSF":
                                        sideCode = "TY";
                                        break;
                                    default:
                                        sideCode = "6Y";
                                        break;
                                }
                                    // Volume uses two decimals and rate four: 100 at 12.5 goes out
                                    // as "100.00" and "12.5000".
                                    Me.send(string.Format("~ORDER|{0}|AER|{1}|{2}|{3:0.00}|{4}|{5:0.0000}|{6}|||-|{7}|LIMIT|{8}|{9}|$", Info.Login.SessionID, sideCode, market, qty, symbol, price, client, Info.Login.LoginID, orderNo, ticket));
                                System.Threading.Thread.Sleep(10);
                            }
                        }
                        catch
                        { }
                    }
                    System.Threading.Thread.Sleep(30);
                }
                catch (Exception) { }
                // Unticking chkAll, when it was ticked, clears every row tick through
                // chkAll_CheckedChanged.
                chkAll.Checked = false;
            }
        }

        /// <summary>
        /// Shows the list in the print preview; printing it from there goes through grd_BeginPrint.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.Document = grd.PrintParameters.PrintDocument;
            printPreviewDialog1.ShowDialog();
        }

        private void grd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Runs only for a real print. The preview renders with no dialog.
            if (!grd.PrintParameters.PrintDocument.PrintController.IsPreview)
            {
                PrintDialog dlg = new PrintDialog();
                grd.PrintParameters.PrintDocument.DocumentName = "Outstanding";
                dlg.Document = grd.PrintParameters.PrintDocument;
                dlg.AllowSelection = false;
                dlg.AllowSomePages = true;
                dlg.UseEXDialog = true;
                // Applies the chosen printer and page range to the grid's document. Cancelling the
                // dialog cancels the print job.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    grd.PrintParameters.PrintDocument.PrinterSettings.PrinterName = dlg.PrinterSettings.PrinterName;
                    grd.PrintParameters.PrintDocument.PrinterSettings.PrintRange = dlg.PrinterSettings.PrintRange;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// isLoaded is cleared under the lock so an update running at the same time finishes first,
        /// and later replies are ignored. A close that BaseClassDocking turns into hiding keeps
        /// it, so the window shown again takes its replies.
        /// </summary>
        private void Outstanding_FormClosing(object sender, FormClosingEventArgs e)
        {
            lock (lockObject)
            {
                if (!e.Cancel)
                {
                    isLoaded = false;
                }
            }
        }

        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            string clientCode;
            // The text is replaced only when the lookup succeeds. Otherwise the text stays as
            // typed and validation is not cancelled, so focus can still leave.
            if (Info.Login.returnClientCode(txtClient.Text, out clientCode))
            {
                txtClient.Text = clientCode;
            }
        }

        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        private void RectificationOrder_Resize(object sender, EventArgs e)
        {
            // Each bottom panel gets half of the width less 10: a width of 733 gives 361 each.
            pnlSTS.Width = pnlCTC.Width = (this.Width - 10) / 2;
        }

        /// <summary>
        /// Resends each ticked row with the "AEM" code under the row's own CLIENT value, one
        /// "~ORDER" message per row.
        /// </summary>
        private void cmbSelltoShort_Click(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                try
                {
                    for (int i = 1; i < ((RowColCollection)grd.Rows).Count; i++)
                    {
                        try
                        {
                            // Casting a cell with no value throws. The inner catch skips that row,
                            // and later rows are still sent.
                            if ((bool)grd[i, "Selected"])
                            {
                                string symbol = grd[i, "Symbol"].ToString();
                                string side = grd[i, "SIDE"].ToString();
                                string client = grd[i, "CLIENT"].ToString();
                                double qty;
                                double.TryParse(grd[i, "VOLUME"].ToString(), out qty);
                                double price;
                                double.TryParse(grd[i, "RATE"].ToString(), out price);
                                string orderNo = grd[i, "Order#"].ToString();
                                string ticket = grd[i, "TICKET"].ToString();
                                string market = grd[i, "Market"].ToString();
                                string sideCode = "";

                                switch (side)
                                {
                                    case "BUY":
                                        sideCode = "1Y";
                                        break;
                                    case "SELL":
                                        sideCode = "2Y";
                                        break;
                                    case "LBUY-MTS":
                                    case "LBUY":
                                        sideCode = "GY";
                                        break;
                                    case "LBUY-MF":
                                        sideCode = "1Y";
                                        break;
                                    case "SHORT":
                                        sideCode = "5N";
                                        break;
                                    case "MSF":
                                        sideCode = "TY";
                                        break;
                                    default:
                                        sideCode = "6Y";
                                        break;
                                }
                                // Overrides the mapped code: every row goes out with the code the
                                // switch gives SHORT, whatever its side.
                                sideCode = "5N";
                                Me.send(string.Format("~ORDER|{0}|AEM|{1}|{2}|{3:0.00}|{4}|{5:0.0000}|{6}|||-|{7}|LIMIT|{8}|{9}|$", Info.Login.SessionID, sideCode, market, qty, symbol, price, client, Info.Login.LoginID, orderNo, ticket));
                                System.Threading.Thread.Sleep(10);
                            }
                        }
                        catch
                        { }
                    }
                    System.Threading.Thread.Sleep(30);
                }
                catch (Exception) { }
                // Unticking chkAll, when it was ticked, clears every row tick through
                // chkAll_CheckedChanged.
                chkAll.Checked = false;
            }
        }

        /// <summary>
        /// Enables the account and symbol boxes only while account mode is chosen.
        /// </summary>
        private void rdo2_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo2.Checked)
            {
                txtAccount.Enabled = true;
                txtSymbol.Enabled = true;
            }
            else
            {
                txtAccount.Enabled = false;
                txtSymbol.Enabled = false;
            }
        }

        /// <summary>
        /// Disables all four search inputs, then re-enables the pair of the checked mode. rdo1 and
        /// rdo2 share one container, so rdo1's CheckedChanged fires on every switch.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            txtType.Enabled = false;
            txtNumber.Enabled = false;
            txtSymbol.Enabled = false;
            txtAccount.Enabled = false;
            if (rdo1.Checked)
            {
                txtType.Enabled = true;
                txtNumber.Enabled = true;
            }
            if (rdo2.Checked)
            {
                txtSymbol.Enabled = true;
                txtAccount.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-made components. It is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. rdo1 starts checked, so number mode is the initial mode and the
        /// account and symbol boxes start disabled. The grid columns come from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RectificationOrder));
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.grd = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.grp1 = new System.Windows.Forms.Panel();
            this.rdo2 = new System.Windows.Forms.RadioButton();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.ComboBox();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlCTC = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.cmdCancelSelected = new System.Windows.Forms.Button();
            this.pnlSTS = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSelltoShort = new System.Windows.Forms.Button();
            this.selvaria1 = new Selvaria.pk.alravia.Selvaria();
            cmdRefresh = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.pnlCTC.SuspendLayout();
            this.pnlSTS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.grp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // selvaria1
            // 
            this.selvaria1.Credentials = null;
            this.selvaria1.Url = "http://service.example/trade_ws/server.php";
            this.selvaria1.UseDefaultCredentials = false;
            // 
            // cmdRefresh
            // 
            cmdRefresh.BackColor = System.Drawing.Color.Transparent;
            cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmdRefresh.Location = new System.Drawing.Point(384, 26);
            cmdRefresh.Name = "cmdRefresh";
            cmdRefresh.Size = new System.Drawing.Size(61, 23);
            cmdRefresh.TabIndex = 11;
            cmdRefresh.Text = "&Refresh";
            cmdRefresh.UseVisualStyleBackColor = false;
            cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Font = cmdRefresh.Font;
            this.cmdPrint.Location = new System.Drawing.Point(451, 26);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(61, 23);
            this.cmdPrint.TabIndex = 12;
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlCTC);
            this.panel1.Controls.Add(this.pnlSTS);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 475);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(733, 31);
            this.panel1.TabIndex = 18;
            // 
            // pnlCTC
            // 
            this.pnlCTC.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCTC.Controls.Add(this.label3);
            this.pnlCTC.Controls.Add(this.txtClient);
            this.pnlCTC.Controls.Add(this.cmdCancelSelected);
            this.pnlCTC.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCTC.Location = new System.Drawing.Point(0, 0);
            this.pnlCTC.Name = "pnlCTC";
            this.pnlCTC.Size = new System.Drawing.Size(339, 31);
            this.pnlCTC.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "New Client";
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClient.Location = new System.Drawing.Point(77, 6);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(60, 20);
            this.txtClient.TabIndex = 2;
            this.txtClient.Enter += new System.EventHandler(this.txt_Enter);
            this.txtClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // cmdCancelSelected
            // 
            this.cmdCancelSelected.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancelSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancelSelected.Location = new System.Drawing.Point(143, 4);
            this.cmdCancelSelected.Name = "cmdCancelSelected";
            this.cmdCancelSelected.Size = new System.Drawing.Size(61, 23);
            this.cmdCancelSelected.TabIndex = 12;
            this.cmdCancelSelected.Text = "Submit";
            this.cmdCancelSelected.UseVisualStyleBackColor = false;
            this.cmdCancelSelected.Click += new System.EventHandler(this.cmdCancelSelected_Click);
            // 
            // pnlSTS
            // 
            this.pnlSTS.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSTS.Controls.Add(this.label1);
            this.pnlSTS.Controls.Add(this.cmbSelltoShort);
            this.pnlSTS.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSTS.Location = new System.Drawing.Point(391, 0);
            this.pnlSTS.Name = "pnlSTS";
            this.pnlSTS.Size = new System.Drawing.Size(342, 31);
            this.pnlSTS.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(144, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Sell to ShortSell";
            // 
            // cmbSelltoShort
            // 
            this.cmbSelltoShort.BackColor = System.Drawing.Color.Transparent;
            this.cmbSelltoShort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSelltoShort.Location = new System.Drawing.Point(273, 4);
            this.cmbSelltoShort.Name = "cmbSelltoShort";
            this.cmbSelltoShort.Size = new System.Drawing.Size(61, 23);
            this.cmbSelltoShort.TabIndex = 13;
            this.cmbSelltoShort.Text = "Submit";
            this.cmbSelltoShort.UseVisualStyleBackColor = false;
            this.cmbSelltoShort.Click += new System.EventHandler(this.cmbSelltoShort_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(10, 59);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(15, 14);
            this.chkAll.TabIndex = 16;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // grd
            // 
            this.grd.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grd.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grd.ColumnInfo = resources.GetString("grd.ColumnInfo");
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.ExtendLastCol = true;
            this.grd.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.grd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grd.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grd.Location = new System.Drawing.Point(0, 55);
            this.grd.Name = "grd";
            this.grd.Rows.Count = 1;
            this.grd.ScrollTips = true;
            this.grd.ShowCursor = true;
            this.grd.Size = new System.Drawing.Size(733, 451);
            this.grd.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grd.Styles"));
            this.grd.TabIndex = 15;
            this.grd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.grd_BeginPrint);
            this.grd.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdClientList_MouseDoubleClick);
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.rdo2);
            this.grp1.Controls.Add(this.rdo1);
            this.grp1.Controls.Add(this.label2);
            this.grp1.Controls.Add(this.label4);
            this.grp1.Controls.Add(this.txtAccount);
            this.grp1.Controls.Add(this.txtSymbol);
            this.grp1.Controls.Add(this.lblCount);
            this.grp1.Controls.Add(this.txtType);
            this.grp1.Controls.Add(this.txtNumber);
            this.grp1.Controls.Add(cmdRefresh);
            this.grp1.Controls.Add(this.cmdPrint);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(733, 55);
            this.grp1.TabIndex = 17;
            this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
            // 
            // rdo2
            // 
            this.rdo2.AutoSize = true;
            this.rdo2.Location = new System.Drawing.Point(10, 32);
            this.rdo2.Name = "rdo2";
            this.rdo2.Size = new System.Drawing.Size(14, 13);
            this.rdo2.TabIndex = 26;
            this.rdo2.UseVisualStyleBackColor = true;
            // 
            // rdo1
            // 
            this.rdo1.AutoSize = true;
            this.rdo1.Checked = true;
            this.rdo1.Location = new System.Drawing.Point(10, 8);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(14, 13);
            this.rdo1.TabIndex = 25;
            this.rdo1.TabStop = true;
            this.rdo1.UseVisualStyleBackColor = true;
            this.rdo1.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(28, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Account";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(159, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 24;
            this.label4.Text = "Symbol";
            // 
            // txtAccount
            // 
            this.txtAccount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccount.Enabled = false;
            this.txtAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccount.Location = new System.Drawing.Point(85, 28);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new System.Drawing.Size(60, 20);
            this.txtAccount.TabIndex = 21;
            // 
            // txtSymbol
            // 
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Enabled = false;
            this.txtSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(210, 28);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(87, 20);
            this.txtSymbol.TabIndex = 22;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCount.Location = new System.Drawing.Point(693, 0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(40, 13);
            this.lblCount.TabIndex = 0;
            this.lblCount.Text = "Count";
            // 
            // txtType
            // 
            this.txtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtType.FormattingEnabled = true;
            this.txtType.Items.AddRange(new object[] {
            "Order Number",
            "Ticket Number"});
            this.txtType.Location = new System.Drawing.Point(31, 4);
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(103, 21);
            this.txtType.TabIndex = 1;
            // 
            // txtNumber
            // 
            this.txtNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumber.Location = new System.Drawing.Point(138, 4);
            this.txtNumber.Multiline = true;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(227, 21);
            this.txtNumber.TabIndex = 3;
            this.txtNumber.Enter += new System.EventHandler(this.txt_Enter);
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // RectificationOrder
            // 
            this.AcceptButton = this.cmdRefresh;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 506);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.grp1);
            this.Name = "RectificationOrder";
            this.Text = "Trade Rectification";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Outstanding_FormClosing);
            this.Load += new System.EventHandler(this.RectificationOrder_Load);
            this.VisibleChanged += new System.EventHandler(this.Outstanding_VisibleChanged);
            this.Resize += new System.EventHandler(this.RectificationOrder_Resize);
            this.panel1.ResumeLayout(false);
            this.pnlCTC.ResumeLayout(false);
            this.pnlCTC.PerformLayout();
            this.pnlSTS.ResumeLayout(false);
            this.pnlSTS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
