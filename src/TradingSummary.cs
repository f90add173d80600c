/*
 * Shows a per-client, per-symbol net position table: a refresh builds a request from the login ID,
 * market and symbol filters, and update later receives the reply as '*'-separated comma records,
 * moves onto the UI thread and hands it to SetGrid. SetGrid filters the records by client, market
 * and symbol match mode, derives averages, net and gross figures and P&L per row, and appends a
 * total row. Sorting on column 0 or on the Account# column strips earlier total rows and inserts
 * new subtotal and grand total rows. Grid writes happen under lockObject, and isLoaded keeps
 * update from filling the grid before Load has set the styles. Printing walks the grid page by
 * page using the printRow cursor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


using System.Collections.Generic;


namespace Selvaria
{
    public class TradingSummary : BaseClassDocking
    {
        /// <summary>
        /// Static, so one holder is shared by every instance of the form; the sort routines put
        /// each new total row's cell range here before setting its style.
        /// </summary>
        static C1.Win.C1FlexGrid.CellRange rg;
        /// <summary>
        /// Static scratch reference that initStyle points at each style in turn while setting its
        /// colours and font.
        /// </summary>
        static C1.Win.C1FlexGrid.CellStyle cs;
        /// <summary>
        /// Set to true only at the end of Load, after the styles exist; until then update ignores
        /// incoming data.
        /// </summary>
        bool isLoaded;
        /// <summary>
        /// Print cursor. It holds the next data row to print across PrintPage calls and is reset
        /// to 0 when a print starts and after the last page.
        /// </summary>
        int printRow = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel grp1;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox txtMkt;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private C1.Win.C1FlexGrid.C1FlexGrid grd;
        private System.Windows.Forms.ContextMenuStrip contextMenuAvdSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuEqual;
        private System.Windows.Forms.ToolStripMenuItem mnuStart;
        private System.Windows.Forms.ToolStripMenuItem mnuEnd;
        private System.Windows.Forms.Label lblAdvSearch;
        private System.Windows.Forms.RadioButton rdoValue;
        private System.Windows.Forms.RadioButton rdoVolume;

        public TradingSummary(Main main)
        {
            Me = main;
            InitializeComponent();
        }

        /// <summary>
        /// Appends the given strings to the symbol box's custom autocomplete list, which the
        /// designer sets as its source in Suggest mode; existing entries are kept.
        /// </summary>
        private void SetAutoComplete(String[] text)
        {
            txtSymbol.AutoCompleteCustomSource.AddRange(text);
        }

        /// <summary>
        /// Called from the button, from Enter in either text box, from Load and whenever the form
        /// becomes visible; sender and e are not read, so null is accepted.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                grd.Rows.MinSize = 25;
                // The request carries the login ID, the market text (which can be ALL) and the
                // symbol text, separated by '|' and ended by '$'; the client box is not sent, so
                // client filtering happens only in SetGrid.
                Me.send("~TNETPOS|" + Info.Login.LoginID + "|" + txtMkt.Text + "|" + txtSymbol.Text + "$");
            }
        }

        /// <summary>
        /// Receives the reply text, possibly on a non-UI thread; Invoke runs the body on the form's
        /// UI thread and waits for it, so the grid is only touched there.
        /// </summary>
        public void update(string data)
        {
            Invoke((MethodInvoker)delegate
            {
                lock (lockObject)
                {
                    // Data arriving before Load completes is dropped, since the grid styles are
                    // not yet set.
                    if (!isLoaded) return;

                    try
                    {
                        // Any exception from parsing or filling, such as a record with fewer than
                        // seven fields, is caught and discarded; because SetGrid clears the rows
                        // first, the grid then keeps only the rows added before the failure.
                        SetGrid(data);
                    }
                    catch (Exception ex) { ex.ToString(); }
                }
            });
        }

        /// <summary>
        /// Rebuilds the grid from the reply: records are split on '*' with empty entries dropped,
        /// and each record's comma fields are read by position as client, symbol, buy volume, sell
        /// volume, buy amount, sell amount and market. Matching records become one row each, and a
        /// total row is appended even when nothing matches.
        /// </summary>
        private void SetGrid(string data)
        {
            // Keeps only the header row, so each reply replaces the previous contents rather than
            // adding to them.
            grd.Rows.Count = 1;
            string[] records = data.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);

            double totalBuyVol = 0;
            double totalSellVol = 0;
            double totalBuyAmt = 0;
            double totalSellAmt = 0;
            double totalBuyAvg = 0;
            double totalSellAvg = 0;
            double totalPnL = 0;

            for (int i = 0; i < records.Length; i++)
            {
            	
                string[] fields = records[i].Split(',');
                String client = fields[0];
                string symbol=fields[1];
                string mkt =fields[6];
                
                // An empty client box or the market ALL matches everything. For the symbol, an
                // empty box matches all; otherwise lblAdvSearch picks the mode: '=' for an exact
                // match, '(' for a prefix and ')' for a suffix. For example, the box 'AB' with '('
                // keeps ABC but not XAB.
                if ((txtClient.Text == client || txtClient.Text == "") && (txtMkt.Text == mkt || txtMkt.Text == "ALL") )
                    if ((txtSymbol.Text == symbol  && lblAdvSearch.Text == "=") ||
                        (txtSymbol.Text=="" || (symbol.StartsWith(txtSymbol.Text) && lblAdvSearch.Text == "(")) ||
                        (txtSymbol.Text=="" ||(symbol.EndsWith(txtSymbol.Text) && lblAdvSearch.Text == ")")) ||
                        (txtSymbol.Text == "")
                       )
                	{
	                    double buyVol = 0;
	                    // A field that does not parse leaves the value at 0 rather than failing
	                    // the record.
	                    double.TryParse(fields[2], out buyVol);
	
	                    double sellVol = 0;
	                    double.TryParse(fields[3], out sellVol);
	
	                    double buyAmt = 0;
	                    double.TryParse(fields[4], out buyAmt);
	
	                    double sellAmt = 0;
	                    double.TryParse(fields[5], out sellAmt);
	
	                    // Average price is amount over volume, with 0 when no volume was traded on
	                    // that side, which avoids a division by zero.
	                    double buyAvg = buyVol == 0 ? 0 : buyAmt / buyVol;
	                    double sellAvg = sellVol == 0 ? 0 : sellAmt / sellVol;
	
	                    // Only the volume both bought and sold counts toward P&L. Example: buy 100
	                    // for 1000 (avg 10) and sell 60 for 720 (avg 12) give tradeVol 60 and pnl
	                    // (12 - 10) * 60 = 120.
	                    double tradeVol = Math.Min(buyVol, sellVol);
	                    double pnl = (sellAvg - buyAvg) * tradeVol;
	
	
	                    C1.Win.C1FlexGrid.Row row = grd.Rows.Add();
	                    row["Client"] = client;
	                    row["Symbol"] = symbol;
	                    row["Mkt"] = mkt;
	                    row["BuyVol"] = buyVol;
	                    row["BuyAvg"] = buyAvg;
	                    row["BuyAmt"] = buyAmt;
	                    row["SellVol"] = sellVol;
	                    row["SellAvg"] = sellAvg;
	                    row["SellAmt"] = sellAmt;
	                    // With the same numbers NetVol is 40 and NetAmt 280, while GVol is 160 and
	                    // GAmt 1720; these column pairs are the ones the Volume and Value buttons
	                    // toggle.
	                    row["NetVol"] = buyVol - sellVol;
	                    row["NetAmt"] = buyAmt - sellAmt;
	                    row["GVol"] = sellVol + buyVol;
	                    row["GAmt"] = sellAmt + buyAmt;
	                    row["pnl"] = pnl;
	                    
	                    
	                    // Running totals include only records that passed the filters.
	                    totalBuyVol += buyVol;
	                    totalSellVol += sellVol;
	                    totalBuyAmt += buyAmt;
	                    totalSellAmt += sellAmt;
	                    totalBuyAvg += buyAvg;
	                    totalSellAvg += sellAvg;
	                    totalPnL += pnl;
                	}
            }

            // The total row sums volumes, amounts and P&L; its average and market cells are left
            // empty.
            C1.Win.C1FlexGrid.Row totalRow = grd.Rows.Add();
            totalRow["Client"] = "Total";
            totalRow["Symbol"] = "====";
            totalRow["BuyVol"] = totalBuyVol;
            totalRow["BuyAmt"] = totalBuyAmt;
            totalRow["SellVol"] = totalSellVol;
            totalRow["SellAmt"] = totalSellAmt;
            totalRow["NetVol"] = totalBuyVol - totalSellVol;
            totalRow["NetAmt"] = totalBuyAmt - totalSellAmt;
            totalRow["GVol"] = totalSellVol + totalBuyVol;
            totalRow["GAmt"] = totalSellAmt + totalBuyAmt;
            totalRow["pnl"] = totalPnL;
        }

        /// <summary>
        /// Runs when the form loads. It hides the amount columns so the grid opens in the Volume
        /// view that the designer checks by default, prepares the styles, enables update and then
        /// requests the first data.
        /// </summary>
        private void TradeLog_Load(object sender, EventArgs e)
        {
            setLoginRights(null, cmdRefresh);
            cmdPrint.BackColor = cmdRefresh.BackColor;
            cmdPrint.ForeColor = cmdRefresh.ForeColor;

            grd.Cols["BuyAmt"].Visible = false;
            grd.Cols["SellAmt"].Visible = false;
            grd.Cols["NetAmt"].Visible = false;
            grd.Cols["GAmt"].Visible = false;

            LoadColumnInfo();
            lock (lockObject)
            {
                setLoginRights(txtClient, cmdRefresh);
                // Index 0 is ALL in the designer's item list, so the first request covers every
                // market.
                txtMkt.SelectedIndex = 0;
                lblCount.Text = "   ";

                initStyle(Properties.Settings.Default.TradelogFontSize);
                // Set last inside the lock, so update cannot fill the grid until the styles above
                // exist.
                isLoaded = true;
            }

            // The first refresh is sent only after isLoaded is true, so its reply is not dropped.
            cmdRefresh_Click(null, null);
        }

        /// <summary>
        /// Sets colours and a bold font of the given size on the grid's built-in total styles and
        /// adds named styles, including subTotSymbol, which the sort routines apply to their
        /// subtotal and grand total rows.
        /// </summary>
        public void initStyle(float fontSize)
        {
            cs = grd.Styles[C1.Win.C1FlexGrid.CellStyleEnum.GrandTotal];
            // The family name is captured before GrandTotal's font is replaced below; the later
            // styles use it, while GrandTotal takes the form's own font family.
            string fontFamily = cs.Font.FontFamily.Name;

            cs.BackColor = Color.Black;
            cs.ForeColor = Color.White;
            cs.Font = new System.Drawing.Font(this.Font.FontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0];
            cs.BackColor = Color.DarkBlue;
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);
            cs.ForeColor = Color.White;
            // Subtotal0's font is assigned several times; only the last assignment, using the
            // captured family, takes effect.
            cs.Font = new System.Drawing.Font(this.Font.FontFamily, fontSize, FontStyle.Bold);
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal1];
            cs.BackColor = Color.DarkRed;
            cs.ForeColor = Color.White;
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            // Named styles are added through Styles.Add; SELL and SHORT share colours, as do BUY
            // and LBUY.
            cs = grd.Styles.Add("SELL");
            cs.BackColor = Color.FromArgb(227, 211, 162);
            cs.ForeColor = Color.FromArgb(126, 95, 1);
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles.Add("SHORT");
            cs.BackColor = Color.FromArgb(227, 211, 162);
            cs.ForeColor = Color.FromArgb(126, 95, 1);
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles.Add("BUY");
            cs.BackColor = Color.FromArgb(167, 220, 246);
            cs.ForeColor = Color.FromArgb(9, 116, 168);
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles.Add("LBUY");
            cs.BackColor = Color.FromArgb(167, 220, 246);
            cs.ForeColor = Color.FromArgb(9, 116, 168);
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);


            cs = grd.Styles.Add("subTotClient");
            cs.ForeColor = Color.Black;
            cs.BackColor = Color.LightGray;
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);

            cs = grd.Styles.Add("subTotSymbol");
            cs.ForeColor = Color.Black;
            cs.BackColor = Color.LightGray;
            cs.Font = new System.Drawing.Font(fontFamily, fontSize, FontStyle.Bold);
        }

        /// <summary>
        /// Removes the rows left by earlier sorts: any row whose column 0 text contains Total or
        /// Lastrow, which covers the symbol, client and grand total rows and the appended end row.
        /// </summary>
        private void clearSubTotal()
        {
            for (int i = 1; i < grd.Rows.Count; i++)
            {
                // A null cell in column 0 makes ToString throw; the AfterSort handler catches it.
                if (grd[i, 0].ToString().Contains("Total") || grd[i, 0].ToString().Contains("Lastrow"))
                {
                    grd.Rows.Remove(i);
                    // Stepping back after a removal rechecks the same index, which now holds the
                    // row that moved up.
                    i--;
                }
            }
        }

        /// <summary>
        /// Groups rows by their column 0 value and inserts a symbol subtotal before each change,
        /// then turns an appended end row into the grand total. Each subtotal shows summed
        /// quantities, quantity-weighted average rates, buy and sell amounts and the net figures.
        /// </summary>
        private void SymbolSort()
        {
            int pos = grd.Cols["Account#"].Index;

            // The second sort, on column 0, sets the order that the grouping below relies on.
            grd.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, pos);
            grd.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, 0);

            // With only the header row there is nothing to total.
            if (grd.Rows.Count < 2)
                return;

            // The end row's Lastrow text differs from the real values before it, so the loop sees
            // one last change and emits the final group's subtotal; the end row itself later
            // becomes the grand total.
            grd.Rows.Add();
            grd[grd.Rows.Count - 1, 0] = "Lastrow";
            grd[grd.Rows.Count - 1, pos] = "Lastrow";

            string subTotal = grd[1, 0].ToString();
            int totBuyQty = 0, totSellQty = 0;
            double totBuyVal = 0, totSellVal = 0;

            double buyVal = 0, sellVal = 0;
            int buyQty = 0, sellQty = 0;

            for (int i = 1; i < grd.Rows.Count; i++)
            {
                // A change means row i starts a new group. A subtotal row is inserted at i,
                // pushing the current row to i + 1, and the next pass adds that row to the new
                // group's running totals.
                if (subTotal != grd[i, 0].ToString())
                {
                    String symbol = subTotal;
                    subTotal = grd[i, 0].ToString();

                    grd.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
                    C1.Win.C1FlexGrid.Row row;
                    row = grd.Rows.Insert(i);

                    rg = grd.GetCellRange(i, 0, i, grd.Cols.Count - 1);
                    rg.Style = grd.Styles["subTotSymbol"];

                    row.AllowMerging = true;
                    row["Symbol"] = row["Market"] = "Symbol Total (" + symbol + ")";
                    row[2] = totBuyQty;
                    // The average rate is value over quantity, rounded to two places; for example,
                    // 100 at 10 and 50 at 13 give 1650 / 150 = 11.00.
                    row[3] = Math.Round(totBuyVal == 0 ? 0 : totBuyVal / totBuyQty, 2);
                    row[4] = totSellQty;
                    row[5] = Math.Round(totSellVal == 0 ? 0 : totSellVal / totSellQty, 2);

                    double buyAmt = Math.Round(totBuyVal, 2);
                    double sellAmt = Math.Round(totSellVal, 2);

                    row["Order#"] = row["Type"] = "Buy Amount: " + buyAmt;
                    row["Account#"] = row["Ticket"] = "Sell Amount: " + sellAmt;
                    row["OrderPlacer"] = row["Remark"] = "Net Amount: " + (sellAmt - buyAmt);
                    row["Dealer"] = row["Time"] = "Net Qty: " + (totBuyQty - totSellQty);

                    // Group totals reset here, while buyQty, buyVal and their sell counterparts
                    // run across all groups for the grand total.
                    totBuyQty = totSellQty = 0;
                    totBuyVal = totSellVal = 0;
                }
                else
                {
                    int rowBuyQty = 0, rowSellQty = 0;
                    // Columns 2 to 5 are read by index as buy quantity, buy rate, sell quantity
                    // and sell rate; the end row's empty cells convert to 0, so it adds nothing.
                    rowBuyQty = Convert.ToInt32(grd[i, 2]);
                    rowSellQty = Convert.ToInt32(grd[i, 4]);

                    totBuyQty += rowBuyQty;
                    totSellQty += rowSellQty;

                    buyQty += rowBuyQty;
                    sellQty += rowSellQty;

                    totBuyVal += Convert.ToDouble(grd[i, 3]) * rowBuyQty;
                    totSellVal += Convert.ToDouble(grd[i, 5]) * rowSellQty;

                    buyVal += Convert.ToDouble(grd[i, 3]) * rowBuyQty;
                    sellVal += Convert.ToDouble(grd[i, 5]) * rowSellQty;
                }
            }

            // After the loop the last row is the appended end row, which is overwritten with the
            // grand total.
            C1.Win.C1FlexGrid.Row r1 = grd.Rows[grd.Rows.Count - 1];
            r1.AllowMerging = true;
            r1["Symbol"] = "Grand Total";
            r1["Market"] = "Grand Total";
            r1["BuyRate"] = Math.Round(buyQty == 0 ? 0 : buyVal / buyQty, 2);
            r1["SellRate"] = Math.Round(sellQty == 0 ? 0 : sellVal / sellQty, 2);
            r1["BuyVol"] = buyQty;
            r1["SellVol"] = sellQty;

            // Unlike the subtotals, the grand total amounts are written unrounded.
            r1["Order#"] = r1["Type"] = "Buy Amount: " + buyVal;
            r1["Account#"] = r1["Ticket"] = "Sell Amount: " + sellVal;
            r1["OrderPlacer"] = r1["Remark"] = "Net Amount: " + (sellVal - buyVal);
            r1["Dealer"] = r1["Time"] = "Net Qty: " + (buyQty - sellQty);

            rg = grd.GetCellRange(grd.Rows.Count - 1, 0, grd.Rows.Count - 1, grd.Cols.Count - 1);
            rg.Style = grd.Styles["subTotSymbol"];
        }

        /// <summary>
        /// Builds two levels of totals. A first pass inserts a Symbol Total row whenever column 0
        /// or Account# changes and tags each with its account in HCLIENT. A second pass walks those
        /// rows and inserts a Client Total after the last one of each account. The appended end row
        /// becomes the grand total.
        /// </summary>
        private void ClientSort()
        {
            int col0 = 0, col1 = grd.Cols["Account#"].Index;
            grd.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;

            // Sorted by column 0 and then by Account#; the grouping below starts a new subtotal
            // whenever either key changes.
            grd.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, col0);

            grd.Sort(C1.Win.C1FlexGrid.SortFlags.Ascending, col1);
            if (grd.Rows.Count < 2)
                return;

            // The end row's column 0 reads Symbol Total, so the second pass treats it as a
            // subtotal row, and its HCLIENT value Lastrow triggers the last account's Client Total
            // unless an account is itself named Lastrow.
            C1.Win.C1FlexGrid.Row r = grd.Rows.Add();
            r.AllowMerging = true;
            grd[grd.Rows.Count - 1, col0] = "Symbol Total";
            grd[grd.Rows.Count - 1, col1] = "Lastrow";
            grd[grd.Rows.Count - 1, "HCLIENT"] = "Lastrow";

            string subTotal = grd[1, col0].ToString();
            string subTotal1 = grd[1, col1].ToString();
            int totBuyQty = 0, totSellQty = 0;
            double totBuyVal = 0, totSellVal = 0;

            int totBuyQty1 = 0, totSellQty1 = 0;
            double totBuyVal1 = 0, totSellVal1 = 0;

            for (int i = 1; i < grd.Rows.Count; i++)
            {
                if (subTotal != grd[i, col0].ToString() || subTotal1 != grd[i, col1].ToString())
                {
                    String symbol = subTotal;

                    subTotal = grd[i, col0].ToString();

                    C1.Win.C1FlexGrid.Row row;
                    row = grd.Rows.Insert(i);
                    row.AllowMerging = true;

                    rg = grd.GetCellRange(i, col0, i, grd.Cols.Count - 1);
                    rg.Style = grd.Styles["subTotSymbol"];

                    row[0] = "Symbol Total (" + symbol + ")";
                    row[2] = totBuyQty;
                    row[3] = Math.Round(totBuyVal == 0 ? 0 : totBuyVal / totBuyQty, 2);
                    row[4] = totSellQty;
                    row[5] = Math.Round(totSellVal == 0 ? 0 : totSellVal / totSellQty, 2);

                    double buyAmt = Math.Round(totBuyVal, 2);
                    double sellAmt = Math.Round(totSellVal, 2);

                    row["Order#"] = row["Type"] = "Buy Amount: " + buyAmt;
                    row["Account#"] = row["Ticket"] = "Sell Amount: " + sellAmt;
                    row["OrderPlacer"] = row["Remark"] = "Net Amount: " + (sellAmt - buyAmt);
                    row["Dealer"] = row["Time"] = "Net Qty: " + (totBuyQty - totSellQty);

                    // The subtotal is tagged with the account of the group it closes, before
                    // subTotal1 moves on.
                    row["HCLIENT"] = subTotal1;

                    // Skipping past the inserted row puts i on the row that started the new group;
                    // its values seed the new totals by assignment, not by addition.
                    i++;
                    subTotal1 = grd[i, col1].ToString();
                    int rowBuyQty = 0, rowSellQty = 0;
                    rowBuyQty = Convert.ToInt32(grd[i, 2]);
                    rowSellQty = Convert.ToInt32(grd[i, 4]);

                    totBuyQty = rowBuyQty;
                    totSellQty = rowSellQty;

                    totBuyVal = Convert.ToDouble(grd[i, 3]) * rowBuyQty;
                    totSellVal = Convert.ToDouble(grd[i, 5]) * rowSellQty;
                }
                else
                {
                    int rowBuyQty = 0, rowSellQty = 0;
                    rowBuyQty = Convert.ToInt32(grd[i, 2]);
                    rowSellQty = Convert.ToInt32(grd[i, 4]);

                    totBuyQty += rowBuyQty;
                    totSellQty += rowSellQty;

                    totBuyVal += Convert.ToDouble(grd[i, 3]) * rowBuyQty;
                    totSellVal += Convert.ToDouble(grd[i, 5]) * rowSellQty;
                }
                // Grand totals add every data row once: the i++ above steps over the inserted
                // subtotal rows, and the end row contributes zeros.
                totBuyQty1 += Convert.ToInt32(grd[i, 2]);
                totSellQty1 += Convert.ToInt32(grd[i, 4]);

                totBuyVal1 += Convert.ToDouble(grd[i, 3]) * Convert.ToDouble(grd[i, 2]);
                totSellVal1 += Convert.ToDouble(grd[i, 5]) * Convert.ToDouble(grd[i, 4]);
            }
            // Finds the first subtotal row; its account and index seed the second pass, where k
            // holds the index of the last Symbol Total seen for the current account.
            int k = 0;
            for (int i = 1; i < grd.Rows.Count; i++)
            {
                if (grd[i, 0].ToString().Contains("Total "))
                {
                    subTotal1 = grd[i, "HCLIENT"].ToString();
                    k = i;
                    break;
                }
            }

            for (int i = 1; i < grd.Rows.Count; i++)
            {
                if (grd[i, 0].ToString().Contains("Symbol Total"))
                {
                    // A different account means the previous account is finished. Its Client Total
                    // is inserted just after its last Symbol Total, at k + 1, which shifts the
                    // current row down by one, hence the i++ below.
                    if (subTotal1 != grd[i, "HCLIENT"].ToString())
                    {
                        string subTotal2 = subTotal1;
                        subTotal = grd[i, col0].ToString();
                        C1.Win.C1FlexGrid.Row row;
                        row = grd.Rows.Insert(k + 1);
                        row.AllowMerging = true;

                        rg = grd.GetCellRange(k + 1, 0, k + 1, grd.Cols.Count - 1);
                        rg.Style = grd.Styles["subTotSymbol"];

                        row[0] = "Client Total (" + subTotal2 + ")";
                        row[2] = totBuyQty;
                        // Client averages are rebuilt from each Symbol Total's rounded average
                        // rate times its quantity, so they can differ slightly from averages over
                        // the raw rows.
                        row[3] = Math.Round(totBuyVal == 0 ? 0 : totBuyVal / totBuyQty, 2);
                        row[4] = totSellQty;
                        row[5] = Math.Round(totSellVal == 0 ? 0 : totSellVal / totSellQty, 2);

                        double buyAmt = Math.Round(totBuyVal, 2);
                        double sellAmt = Math.Round(totSellVal, 2);

                        row["Order#"] = row["Type"] = "Buy Amount: " + buyAmt;
                        row["Account#"] = row["Ticket"] = "Sell Amount: " + sellAmt;
                        row["OrderPlacer"] = row["Remark"] = "Net Amount: " + (sellAmt - buyAmt);
                        row["Dealer"] = row["Time"] = "Net Qty: " + (totBuyQty - totSellQty);

                        row["HCLIENT"] = subTotal1;

                        totBuyQty = 0;
                        totSellQty = 0;
                        totBuyVal = 0;
                        totSellVal = 0;
                        i++;
                        subTotal1 = grd[i, "HCLIENT"].ToString();
                        k = i;
                    }
                    else
                    {
                        k = i;
                    }

                    // Each Symbol Total, including the first one of a new account, is added to the
                    // running client totals.
                    int rowBuyQty = 0, rowSellQty = 0;
                    rowBuyQty = Convert.ToInt32(grd[i, 2]);
                    rowSellQty = Convert.ToInt32(grd[i, 4]);

                    totBuyQty += rowBuyQty;
                    totSellQty += rowSellQty;

                    totBuyVal += Convert.ToDouble(grd[i, 3]) * rowBuyQty;
                    totSellVal += Convert.ToDouble(grd[i, 5]) * rowSellQty;
                }
            }

            // The end row added before the first pass becomes the grand total, using the totals
            // summed over the data rows in that pass.
            C1.Win.C1FlexGrid.Row r1 = r;
            r1[0] = "Grand Total";
            r1[2] = totBuyQty1;
            r1[3] = Math.Round(totBuyQty1 == 0 ? 0 : totBuyVal1 / totBuyQty1, 2);
            r1[4] = totSellQty1;
            r1[5] = Math.Round(totSellQty1 == 0 ? 0 : totSellVal1 / totSellQty1, 2);

            r1["Order#"] = r1["Type"] = "Buy Amount: " + totBuyVal1;
            r1["Account#"] = r1["Ticket"] = "Sell Amount: " + totSellVal1;
            r1["OrderPlacer"] = r1["Remark"] = "Net Amount: " + (totSellVal1 - totBuyVal1);
            r1["Dealer"] = r1["Time"] = "Net Qty: " + (totBuyQty1 - totSellQty1);
            r1["HCLIENT"] = subTotal1;
            rg = grd.GetCellRange(grd.Rows.Count - 1, 0, grd.Rows.Count - 1, grd.Cols.Count - 1);
            rg.Style = grd.Styles["subTotSymbol"];
        }

        /// <summary>
        /// Rebuilds the total rows after any column sort. Earlier totals are removed first so they
        /// are not counted again; then a sort on column 0 regroups by symbol and a sort on the
        /// Account# column regroups by account, while other columns stay sorted without totals.
        /// </summary>
        private void grdClientList_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            lock (lockObject)
            {
                try
                {
                    clearSubTotal();

                    if (e.Col == 0)
                    {
                        SymbolSort();
                    }
                    if (e.Col == grd.Cols["Account#"].Index)
                    {
                        ClientSort();
                    }
                }
                catch
                {
                    // Any failure while rebuilding ends the handler quietly, leaving whatever rows
                    // were already inserted or removed.
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by the client and symbol boxes. Enter (char 13) triggers a refresh; after that,
        /// only letters, digits, backspace (8), '-', '\' and '/' reach the box, and every other
        /// character, Enter included, is marked handled and discarded.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                cmdRefresh_Click(sender, null);
            }

            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == '\\' || e.KeyChar == '/')
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Selecting the whole text on focus means typing replaces the previous filter.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Each time the form is shown, the symbol filter is cleared and a fresh request is sent.
        /// The client box is cleared and focused only when it is editable; otherwise focus goes to
        /// the symbol box and the fixed client stays.
        /// </summary>
        private void TradeLog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                txtSymbol.Text = "";

                if (txtClient.ReadOnly)
                {
                    txtSymbol.Focus();
                }
                else
                {
                    txtClient.Text = "";
                    txtClient.Focus();
                }

                cmdRefresh_Click(sender, e);
            }
        }

        /// <summary>
        /// Rewinds the print cursor so the preview starts from the first grid row.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            printRow = 0;
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Draws as many rows as fit, starting from the cursor printRow. It returns with HasMorePages
        /// set when the bottom margin is reached, so the next call continues from printRow.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Fixed left edge of 50 page units; the column positions below are offsets from it.
            int left = 50;
            int y = e.MarginBounds.Top;

            Brush br = new SolidBrush(Color.Black);
            Font fnt = new Font(this.Font.FontFamily, 10, FontStyle.Bold);

            SizeF textSize = new SizeF();
            textSize = e.Graphics.MeasureString(Info.Login.CompanyName, fnt);
            // Centres the company name within the margin width, then shifts it 100 units right
            // when it is drawn.
            int xPos = (e.MarginBounds.Width - (int)textSize.Width) / 2;

            e.Graphics.DrawString(Info.Login.CompanyName, fnt, br, xPos + 100, y);
            y += 15;
            e.Graphics.DrawString("Executed Trades (Tradelog)", fnt, br, left, y);
            y += 15;
            e.Graphics.DrawString("Date/Time : " + DateTime.Now, fnt, br, left, y);
            y += 15;
            e.Graphics.DrawString("___________________________________________________________________________________________", fnt, br, left, y);
            y += 15;
            e.Graphics.DrawString("Symbol", fnt, br, left, y);
            e.Graphics.DrawString("Market", fnt, br, left + 90, y);
            e.Graphics.DrawString("Time", fnt, br, left + 150, y);
            e.Graphics.DrawString("Placer", fnt, br, left + 220, y);
            e.Graphics.DrawString("OrderNo", fnt, br, left + 300, y);
            e.Graphics.DrawString("Type", fnt, br, left + 410, y);
            e.Graphics.DrawString("Volume", fnt, br, left + 470, y);
            e.Graphics.DrawString("Rate", fnt, br, left + 545, y);
            e.Graphics.DrawString("Account", fnt, br, left + 610, y);
            e.Graphics.DrawString("Remark", fnt, br, left + 680, y);
            y += 6;
            e.Graphics.DrawString("___________________________________________________________________________________________", fnt, br, left, y);
            y += 15;

            // printRow + 1 skips the header row, so the loop ends after the last grid row.
            while (printRow < grd.Rows.Count - 1)
            {
                // Rows whose symbol text contains Total are printed as two-line summaries; all
                // others are printed as a single trade line.
                string symbol = grd[printRow + 1, "symbol"].ToString();

                if (!symbol.Contains("Total"))
                {
                    fnt = new Font(this.Font.FontFamily, 10);
                    // Cells that SetGrid does not fill are null and print as empty text.
                    string mkt = Convert.ToString(grd[printRow + 1, "Market"]);
                    string order = Convert.ToString(grd[printRow + 1, "Order#"]);
                    string placer = Convert.ToString(grd[printRow + 1, "OrderPlacer"]);
                    string qty = Convert.ToString(grd[printRow + 1, "BuyVol"]);
                    string type = Convert.ToString(grd[printRow + 1, "type"]);
                    string time = Convert.ToString(grd[printRow + 1, "time"]);
                    string rate = SelvariaFormats.toChange(Convert.ToString(grd[printRow + 1, "BuyRate"]));
                    string account = Convert.ToString(grd[printRow + 1, "Account#"]);
                    string remark = Convert.ToString(grd[printRow + 1, "Remark"]);

                    // For sell-side types, the sell quantity and rate replace the buy ones read
                    // above.
                    if (type == "SELL" || type == "SHORT")
                    {
                        qty = grd[printRow + 1, "SellVol"].ToString();
                        rate = SelvariaFormats.toChange(grd[printRow + 1, "SellRate"].ToString());
                    }

                    e.Graphics.DrawString(symbol, fnt, br, left, y);
                    e.Graphics.DrawString(mkt, fnt, br, left + 100, y);
                    e.Graphics.DrawString(time, fnt, br, left + 150, y);
                    e.Graphics.DrawString(placer, fnt, br, left + 220, y);
                    e.Graphics.DrawString(order, fnt, br, left + 290, y);
                    e.Graphics.DrawString(type, fnt, br, left + 420, y);

                    // Quantity and rate are right-aligned by subtracting their measured width: a
                    // quantity 30 units wide is drawn at left + 500, so it ends at left + 530.
                    textSize = e.Graphics.MeasureString(qty, fnt);
                    int width = (int)textSize.Width;
                    e.Graphics.DrawString(qty, fnt, br, left + 530 - width, y);

                    textSize = e.Graphics.MeasureString(rate, fnt);
                    width = (int)textSize.Width;
                    e.Graphics.DrawString(rate, fnt, br, left + 600 - width, y);

                    e.Graphics.DrawString(account, fnt, br, left + 615, y);
                    e.Graphics.DrawString(remark, fnt, br, left + 685, y);
                    y += 15;

                    // When a row crosses the bottom margin, the cursor moves past it because it is
                    // already drawn, and the next page call resumes with the following row.
                    if (y >= e.MarginBounds.Bottom)
                    {
                        e.HasMorePages = true;
                        printRow++;
                        return;
                    }
                }
                else
                {
                    y += 3;
                    if (symbol.Contains("Total"))
                    {
                        fnt = new Font(this.Font.FontFamily, 10, FontStyle.Bold);
                        // Total rows read cells by index: columns 2 and 3, and columns 4 and 5,
                        // form the two bracketed figures on the first line, and columns 6, 8, 10
                        // and 12 supply the rest.
                        string buyAmt = grd[printRow + 1, 2] + " ( " + grd[printRow + 1, 3] + " )";
                        string sellAmt = grd[printRow + 1, 4] + " ( " + grd[printRow + 1, 5] + " )";
                        string buyDetail = grd[printRow + 1, 6].ToString();
                        string sellDetail = grd[printRow + 1, 8].ToString();
                        string pnl = grd[printRow + 1, 10].ToString();
                        string qty = grd[printRow + 1, 12].ToString();

                        e.Graphics.DrawString(symbol, fnt, br, left, y);

                        textSize = e.Graphics.MeasureString(buyAmt, fnt);
                        int width = (int)textSize.Width;
                        e.Graphics.DrawString(buyAmt, fnt, br, left + 200, y);

                        textSize = e.Graphics.MeasureString(sellAmt, fnt);
                        width = (int)textSize.Width;
                        e.Graphics.DrawString(sellAmt, fnt, br, left + 200 + 200, y);

                        textSize = e.Graphics.MeasureString(qty, fnt);
                        width = (int)textSize.Width;
                        e.Graphics.DrawString(qty, fnt, br, left + 200 + 200 + 200, y);

                        y += 20;

                        textSize = e.Graphics.MeasureString(buyDetail, fnt);
                        width = (int)textSize.Width;
                        e.Graphics.DrawString(buyDetail, fnt, br, left + 200, y);

                        textSize = e.Graphics.MeasureString(sellDetail, fnt);
                        width = (int)textSize.Width;
                        e.Graphics.DrawString(sellDetail, fnt, br, left + 400, y);

                        textSize = e.Graphics.MeasureString(pnl, fnt);
                        width = (int)textSize.Width;
                        e.Graphics.DrawString(pnl, fnt, br, left + 600, y);

                        y += 5;

                        // Client Total rows get extra space below them to separate accounts.
                        if (symbol.Contains("Client Total"))
                        {
                            y += 10;
                        }
                        else
                        {
                            y += 3;
                        }

                        y += 15;

                        if (y >= e.MarginBounds.Bottom)
                        {
                            e.HasMorePages = true;
                            printRow++;
                            return;
                        }
                    }
                }
                printRow++;
            }
            // After the last row the cursor is rewound, so a later print from the preview starts
            // from the first row again.
            printRow = 0;
            e.HasMorePages = false;
        }

        /// <summary>
        /// In a real print, not a preview, the user picks a printer first, and dismissing the
        /// dialog cancels the print job. Only the printer name and the page range are copied back.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            if (!printDocument1.PrintController.IsPreview)
            {
                PrintDialog dlg1 = new PrintDialog();
                printDocument1.DocumentName = "TradeLog";
                dlg1.Document = printDocument1;
                dlg1.AllowSelection = false;
                dlg1.AllowSomePages = true;
                dlg1.UseEXDialog = true;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.PrinterSettings.PrinterName = dlg1.PrinterSettings.PrinterName;
                    printDocument1.PrinterSettings.PrintRange = dlg1.PrinterSettings.PrintRange;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Replaces the typed client text with the code returned by Info.Login.returnClientCode
        /// when that call returns true; otherwise the text stays as typed, and validation is never
        /// cancelled.
        /// </summary>
        private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            String clientCode;

            if (Info.Login.returnClientCode(txtClient.Text, out clientCode))
                txtClient.Text = clientCode;
        }

        /// <summary>
        /// Opens the match-mode menu at the clicked label's position inside the filter panel.
        /// </summary>
        private void cmdAdvSearch_Click(object sender, EventArgs e)
        {
            contextMenuAvdSearch.Show(grp1, ((Label)sender).Location);
        }

        /// <summary>
        /// Shared by the three match-mode items: only the clicked item stays checked, and the first
        /// character of its text ('=', '(' or ')') is stored in lblAdvSearch for SetGrid to read.
        /// </summary>
        private void mnuEqual_Click(object sender, EventArgs e)
        {
            mnuEqual.Checked = false;
            mnuStart.Checked = false;
            mnuEnd.Checked = false;

            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            mnu.Checked = true;

            lblAdvSearch.Text = mnu.Text.Substring(0, 1);
        }

        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        private void SaveColumnInfo()
        {
        }

        private void LoadColumnInfo()
        {
        }

        private void grd_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            SaveColumnInfo();
        }

        /// <summary>
        /// Shows the volume columns and hides their amount counterparts; rdoValue_CheckedChanged
        /// does the reverse, so after either handler runs, one column of each pair is visible.
        /// </summary>
        private void rdoVolume_CheckedChanged(object sender, EventArgs e)
        {
            grd.Cols["BuyVol"].Visible = true;
            grd.Cols["BuyAmt"].Visible = false;
            grd.Cols["SellVol"].Visible = true;
            grd.Cols["SellAmt"].Visible = false;
            grd.Cols["NetVol"].Visible = true;
            grd.Cols["NetAmt"].Visible = false;
            grd.Cols["GVol"].Visible = true;
            grd.Cols["GAmt"].Visible = false;
        }

        private void rdoValue_CheckedChanged(object sender, EventArgs e)
        {
            grd.Cols["BuyVol"].Visible = false;
            grd.Cols["BuyAmt"].Visible = true;
            grd.Cols["SellVol"].Visible = false;
            grd.Cols["SellAmt"].Visible = true;
            grd.Cols["NetVol"].Visible = false;
            grd.Cols["NetAmt"].Visible = true;
            grd.Cols["GVol"].Visible = false;
            grd.Cols["GAmt"].Visible = true;
        }

        /// <summary>
        /// Disposes the designer-created components, such as the context menu, before the base
        /// class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The code above relies on these defaults: Volume is checked, the
        /// match-mode label starts as '=' with Equal checked, the market list starts with ALL, the
        /// grid begins with only its header row and takes its columns from resources, the AfterSort
        /// and print events are wired here, and Refresh is the accept button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradingSummary));
            this.grp1 = new System.Windows.Forms.Panel();
            this.rdoValue = new System.Windows.Forms.RadioButton();
            this.rdoVolume = new System.Windows.Forms.RadioButton();
            this.lblAdvSearch = new System.Windows.Forms.Label();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMkt = new System.Windows.Forms.ComboBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.grd = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenuAvdSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEqual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.grp1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.contextMenuAvdSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.rdoValue);
            this.grp1.Controls.Add(this.rdoVolume);
            this.grp1.Controls.Add(this.lblAdvSearch);
            this.grp1.Controls.Add(this.cmdPrint);
            this.grp1.Controls.Add(this.lblCount);
            this.grp1.Controls.Add(this.label3);
            this.grp1.Controls.Add(this.label2);
            this.grp1.Controls.Add(this.label1);
            this.grp1.Controls.Add(this.txtMkt);
            this.grp1.Controls.Add(this.txtClient);
            this.grp1.Controls.Add(this.txtSymbol);
            this.grp1.Controls.Add(this.cmdRefresh);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(1097, 40);
            this.grp1.TabIndex = 0;
            this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
            // 
            // rdoValue
            // 
            this.rdoValue.AutoSize = true;
            this.rdoValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdoValue.Location = new System.Drawing.Point(321, 12);
            this.rdoValue.Name = "rdoValue";
            this.rdoValue.Size = new System.Drawing.Size(57, 17);
            this.rdoValue.TabIndex = 204;
            this.rdoValue.TabStop = true;
            this.rdoValue.Text = "Value";
            this.rdoValue.UseVisualStyleBackColor = true;
            this.rdoValue.CheckedChanged += new System.EventHandler(this.rdoValue_CheckedChanged);
            // 
            // rdoVolume
            // 
            this.rdoVolume.AutoSize = true;
            this.rdoVolume.Checked = true;
            this.rdoVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdoVolume.Location = new System.Drawing.Point(236, 12);
            this.rdoVolume.Name = "rdoVolume";
            this.rdoVolume.Size = new System.Drawing.Size(66, 17);
            this.rdoVolume.TabIndex = 23;
            this.rdoVolume.TabStop = true;
            this.rdoVolume.Text = "Volume";
            this.rdoVolume.UseVisualStyleBackColor = true;
            this.rdoVolume.CheckedChanged += new System.EventHandler(this.rdoVolume_CheckedChanged);
            // 
            // lblAdvSearch
            // 
            this.lblAdvSearch.AutoSize = true;
            this.lblAdvSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblAdvSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAdvSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblAdvSearch.Location = new System.Drawing.Point(183, 2);
            this.lblAdvSearch.Name = "lblAdvSearch";
            this.lblAdvSearch.Size = new System.Drawing.Size(15, 15);
            this.lblAdvSearch.TabIndex = 23;
            this.lblAdvSearch.Text = "=";
            this.lblAdvSearch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblAdvSearch.Click += new System.EventHandler(this.cmdAdvSearch_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.BackColor = System.Drawing.Color.Transparent;
            this.cmdPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPrint.Location = new System.Drawing.Point(773, 9);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(41, 23);
            this.cmdPrint.TabIndex = 20;
            this.cmdPrint.Text = "&Print";
            this.cmdPrint.UseVisualStyleBackColor = false;
            this.cmdPrint.Visible = false;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCount.Location = new System.Drawing.Point(815, 16);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(40, 13);
            this.lblCount.TabIndex = 21;
            this.lblCount.Text = "Count";
            this.lblCount.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(59, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 199;
            this.label3.Text = "Account";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(130, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 199;
            this.label2.Text = "Symbol";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 199;
            this.label1.Text = "Market";
            // 
            // txtMkt
            // 
            this.txtMkt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtMkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMkt.FormattingEnabled = true;
            this.txtMkt.Items.AddRange(new object[] {
            "ALL",
            "REG",
            "ODL",
            "IPO",
            "FUT",
            "FRO"});
            this.txtMkt.Location = new System.Drawing.Point(6, 17);
            this.txtMkt.Name = "txtMkt";
            this.txtMkt.Size = new System.Drawing.Size(49, 21);
            this.txtMkt.TabIndex = 11;
            // 
            // txtClient
            // 
            this.txtClient.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtClient.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClient.Location = new System.Drawing.Point(56, 17);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(61, 20);
            this.txtClient.TabIndex = 12;
            this.txtClient.Enter += new System.EventHandler(this.txt_Enter);
            this.txtClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtClient.Validating += new System.ComponentModel.CancelEventHandler(this.txtClient_Validating);
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(118, 17);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(91, 20);
            this.txtSymbol.TabIndex = 13;
            this.txtSymbol.Enter += new System.EventHandler(this.txt_Enter);
            this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
            this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRefresh.Location = new System.Drawing.Point(416, 9);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(75, 23);
            this.cmdRefresh.TabIndex = 17;
            this.cmdRefresh.Text = "&Refresh";
            this.cmdRefresh.UseVisualStyleBackColor = false;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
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
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // grd
            // 
            this.grd.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grd.AllowEditing = false;
            this.grd.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.grd.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.grd.AutoSearchDelay = 2D;
            this.grd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.grd.ColumnInfo = resources.GetString("grd.ColumnInfo");
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.ExtendLastCol = true;
            this.grd.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.grd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grd.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grd.Location = new System.Drawing.Point(0, 40);
            this.grd.Name = "grd";
            this.grd.Rows.Count = 1;
            this.grd.Rows.MinSize = 25;
            this.grd.ScrollTips = true;
            this.grd.ShowCursor = true;
            this.grd.ShowSort = false;
            this.grd.Size = new System.Drawing.Size(1097, 448);
            this.grd.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grd.Styles"));
            this.grd.TabIndex = 22;
            this.grd.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.grdClientList_AfterSort);
            this.grd.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.grd_AfterResizeColumn);
            // 
            // contextMenuAvdSearch
            // 
            this.contextMenuAvdSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEqual,
            this.mnuStart,
            this.mnuEnd});
            this.contextMenuAvdSearch.Name = "contextMenuAvdSearch";
            this.contextMenuAvdSearch.Size = new System.Drawing.Size(140, 70);
            this.contextMenuAvdSearch.Text = "Advance Search";
            // 
            // mnuEqual
            // 
            this.mnuEqual.Checked = true;
            this.mnuEqual.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuEqual.Name = "mnuEqual";
            this.mnuEqual.Size = new System.Drawing.Size(139, 22);
            this.mnuEqual.Text = "=  Equal";
            this.mnuEqual.Click += new System.EventHandler(this.mnuEqual_Click);
            // 
            // mnuStart
            // 
            this.mnuStart.Name = "mnuStart";
            this.mnuStart.Size = new System.Drawing.Size(139, 22);
            this.mnuStart.Text = "(   Start With";
            this.mnuStart.Click += new System.EventHandler(this.mnuEqual_Click);
            // 
            // mnuEnd
            // 
            this.mnuEnd.Name = "mnuEnd";
            this.mnuEnd.Size = new System.Drawing.Size(139, 22);
            this.mnuEnd.Text = ")   End With";
            this.mnuEnd.Click += new System.EventHandler(this.mnuEqual_Click);
            // 
            // TradingSummary
            // 
            this.AcceptButton = this.cmdRefresh;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1097, 488);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.grp1);
            this.Name = "TradingSummary";
            this.Text = "Net Position (Trading Summary)";
            this.Load += new System.EventHandler(this.TradeLog_Load);
            this.VisibleChanged += new System.EventHandler(this.TradeLog_VisibleChanged);
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.contextMenuAvdSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
