/*
 * Shows a live order book for one symbol and market, with buy orders in columns 0–2 and sell
 * orders in columns 4–6 of a single grid, and a price header above it. Any change to the symbol or
 * market box runs txtSymbol_TextChanged, which looks the symbol up, clears the grid and sends a
 * request to Me.oMarketWatch. Feed strings come back through update, which fills rows 1–10 and
 * totals row 11; updateLock and updateInav refresh the header labels. Right-clicking or
 * double-clicking a row whose hidden order number is in Main.htOrderno opens the order window to
 * cancel or change that order. Grid and label access is wrapped in lock (lockObject).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvaria.Properties;

namespace Selvaria
{
    public partial class MBO : BaseClassDocking
    {
        /// <summary>
        /// Static, so every MBO form shares this field with every other. It only holds the style
        /// most recently created in initStyle.
        /// </summary>
        private static C1.Win.C1FlexGrid.CellStyle cs;
        /// <summary>
        /// Static scratch range, shared the same way as cs, and reassigned before each use.
        /// </summary>
        private static C1.Win.C1FlexGrid.CellRange rg;
        /// <summary>
        /// When true, a request is sent even if the symbol lookup fails. It is reset to false after
        /// every text change.
        /// </summary>
        private Boolean sendrequest = false;

        public MBO(Main me)
        {
            Me = me;
            InitializeComponent();
            // Styles are built after InitializeComponent, which sets the grid to 12 rows, because
            // initStyle loops over those rows.
            initStyle();
        }

        /// <summary>
        /// Both txtSymbol and txtMarket raise this handler on TextChanged, so editing either box
        /// starts a new lookup and request.
        /// </summary>
        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                String market = txtMarket.Text;
                String description = "";
                String symbol = txtSymbol.Text.Trim();
                ClearGrd();

                // The out parameter overwrites the market taken from the box. When the lookup
                // fails and sendrequest is false, the grid stays cleared and nothing is sent.
                if (Me.ReturnSymbolDetail(symbol, out market, out description) || sendrequest)
                {
                    this.Text = String.Format("Market By Order ({0})", description);
                    if (txtMarket.Text == "ODL" && market == "REG")
                    {
                        ;//... to block market select back to REG,,, due to BTS ODD LOT market is using REG DATA.
                    }
                    else if (txtMarket.Text == "SQR" && market == "REG")
                    {
                        // Same rule as ODL: an SQR selection is kept when the lookup reports REG.
                        ;
                    }
                    else
                    {
                        // Assigning txtMarket.Text raises this same handler again on the same
                        // thread, and the lock lets that nested call through. The nested pass
                        // finds the two values equal and makes no further assignment, so the
                        // recursion stops after one level. Both passes send a request.
                        if (txtMarket.Text != market)
                        {
                            txtMarket.Text = market;
                        }
                    }

                    initStyle();

                    // The request uses the box values after any market correction above.
                    Me.oMarketWatch.oneSymbolRequestMBO(txtSymbol.Text, txtMarket.Text, "MBO");
                }
            }
            // Runs outside the lock, after nested calls have returned.
            sendrequest = false;
        }

        /// <summary>
        /// Takes effect only when the feed matches both the shown symbol and the shown market.
        /// Feeds for other instruments are ignored.
        /// </summary>
        public void updateLock(Feed oFeed)
        {
            lock (lockObject)
            {
                if (txtSymbol.Text == oFeed.SymbolCode && txtMarket.Text == oFeed.MarketCode)
                {
                    lblLTP.Text = oFeed.LastTradePrice.ToString("0.00");

                    lblChg.Text = oFeed.Change.ToString("0.00");

                    // Sets the colour by sign. Negative values get dark red and positive values
                    // get green. The zero check below then overrides this: a Change of 0 is first
                    // set green, then blue.
                    if (oFeed.Change < 0)
                    {
                        lblChg.ForeColor = Color.FromArgb(133, 38, 44);
                        lblHChg.ForeColor = Color.FromArgb(133, 38, 44);
                    }
                    else
                    {
                        lblChg.ForeColor = Color.Green;
                        lblHChg.ForeColor = Color.Green;
                    }

                    if (oFeed.Change == 0)
                    {
                        lblChg.ForeColor = Color.Blue;
                        lblHChg.ForeColor = Color.Blue;
                    }

                    String upper;
                    String lower;
                    String market = txtMarket.Text;

                    // Caps.Calculate derives the upper and lower limit strings from the previous
                    // day's close. The symbol and market are passed to it as well.
                    Caps.Calculate(txtSymbol.Text, market, oFeed.LastDayClosePrice, out upper, out lower);

                    lblLower.Text = lower;
                    lblUpper.Text = upper;

                    // NAV labels show data from the shared container only when it has an entry for
                    // this symbol. Otherwise they are blanked with a space.
                    if (Main.oInavContainer.ContainsKey(txtSymbol.Text))
                    {
                        INAV oInav = Main.oInavContainer[txtSymbol.Text];
                        lblNav.Text = String.Format("NAV  {0}", oInav.NAV);
                        lblNavTime.Text = String.Format("{0}",oInav.Time);
                    }
                    else
                    {
                        lblNav.Text = " ";
                        lblNavTime.Text = " ";
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds all cell styles from the colour scheme and the MBOBackGround setting. It is
        /// called on construction, on each symbol change and focus loss, and before every book
        /// update, so style changes show on the next redraw.
        /// </summary>
        private void initStyle()
        {
            // Row height follows the scheme font. An 8.25pt font converts to 8 and gives 18, and a
            // 9pt font gives 19.
            grdMboBuy.Rows.MinSize = Convert.ToInt16(Me.colorScheme.oFont.Size) + 10;
            // With 12 rows, i runs from 1 to 10. Row 0 is the header and row 11 is totals.
            for (int i = 1; i < grdMboBuy.Rows.Count - 1; i++)
            {
                cs = grdMboBuy.Styles.Add("buyMBO" + i);
                if (Settings.Default.MBOBackGround)
                {
                    cs.BackColor = Color.FromArgb(168, 219, 246);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.FromArgb(27, 83, 116);
                }
                else
                {
                    // Builds a blue gradient that lightens down the book. Row 1 gets (50,120,255)
                    // and row 10 gets (95,228,255).
                    cs.BackColor = Color.FromArgb(50 + i * 5 - 5, 120 + i * 12 - 12, 255);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.Black;
                }
                // Buy styles cover columns 0–2. Column 3 holds the hidden order number.
                rg = grdMboBuy.GetCellRange(i, 0, i, 2);
                rg.Style = grdMboBuy.Styles["buyMBO" + i];

                cs = grdMboBuy.Styles.Add("sellMBO" + i);

                if (Settings.Default.MBOBackGround)
                {
                    cs.BackColor = Color.FromArgb(225, 212, 159);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.FromArgb(106, 85, 38);
                }
                else
                {
                    cs.ForeColor = Color.Black;
                    // Builds a sell gradient that darkens down the book. Row 1 gets (210,190,205)
                    // and row 10 gets (156,100,70).
                    cs.BackColor = Color.FromArgb(210 - i * 6 + 6, 190 - i * 10 + 10, 205 - i * 15 + 15);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                }

                // Sell styles cover columns 4–6. Column 7 holds the hidden order number.
                rg = grdMboBuy.GetCellRange(i, 4, i, 6);
                rg.Style = grdMboBuy.Styles["sellMBO" + i];
            }

            cs = grdMboBuy.Styles.Add("buyMBOTotal");
            cs.ForeColor = Color.White;
            cs.BackColor = Color.Gray;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            String name = cs.Font.Name;
            cs.Font = Me.colorScheme.oFont;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            rg = grdMboBuy.GetCellRange(11, 0, 11, 2);
            rg.Style = grdMboBuy.Styles["buyMBOTotal"];

            cs = grdMboBuy.Styles.Add("sellMBOTotal");
            cs.ForeColor = Color.White;
            cs.BackColor = Color.Gray;

            name = cs.Font.Name;
            cs.Font = Me.colorScheme.oFont;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            // update applies this style to rows whose order number is in Main.htOrderno, marking
            // the user's own orders.
            cs = grdMboBuy.Styles.Add("myOrder");
            cs.ForeColor = Color.Black;
            cs.BackColor = Color.FromArgb(225, 225, 128);
            name = cs.Font.Name;
            cs.Font = Me.colorScheme.oFont;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            rg = grdMboBuy.GetCellRange(11, 0, 11, 6);
            rg.Style = grdMboBuy.Styles["sellMBOTotal"];

            grdMboBuy.Styles.Fixed.Border.Color = Me.colorScheme.Outline.Fore;
        }

        /// <summary>
        /// Sets the market first and then the symbol. Each assignment that changes the text
        /// triggers a lookup and request, so the symbol's request already sees the new book.
        /// </summary>
        public void setSymbol(string Symbol, string book)
        {
            lock (lockObject)
            {
                txtMarket.Text = book;
                txtSymbol.Text = Symbol;
            }
        }

        public String getSymbol()
        {
            lock (lockObject)
            {
                return txtSymbol.Text;
            }
        }

        public String getBook ()
        {
            lock (lockObject)
            {
                return txtMarket.Text;
            }
        }

        /// <summary>
        /// Matches on symbol only, unlike updateLock, which also checks the market.
        /// </summary>
        public void updateInav(INAV oINAV)
        {
            lock (lockObject)
            {
                if (txtSymbol.Text == oINAV.Symbol)
                {
                    lblNav.Text = String.Format("NAV  {0}", oINAV.NAV);
                    lblNavTime.Text = oINAV.Time;
                }
            }
        }

        /// <summary>
        /// Expects "~MBO|" followed by ';'-separated fields. Field 0 is the symbol, field 1 is the
        /// market, field 3 is the buy list and field 5 is the sell list. Each list holds
        /// '|'-separated entries of the form "rate,volume,text,orderNo". Data for any other symbol
        /// or market is dropped.
        /// </summary>
        public void update(String data)
        {
            lock (lockObject)
            {
                data = data.Replace("~MBO|", "");
                String[] dataParts = data.Split(';');
                if (txtSymbol.Text == dataParts[0] && txtMarket.Text == dataParts[1])
                {
                    //clear grid
                    initStyle();

                    ClearGrd();

                    String buy = dataParts[3];
                    String sell = dataParts[5];

                    String[] listbuy = buy.Split('|');

                    double totalBuyVol = 0;
                    double totalBuyVal = 0;
                    double wap = 0;

                    // Skips the last piece of the split, which is the empty text after the
                    // trailing '|'. Entry i goes on row i+1, so ten entries fill rows 1–10, just
                    // above the totals row.
                    for (int i = 0; i < listbuy.Length - 1; i++)
                    {
                        double vol = 0, rate = 0;
                        String[] buyElement = listbuy[i].Split(',');

                        // A value that fails to parse stays 0. It then adds nothing to the totals
                        // but still occupies a row.
                        double.TryParse(buyElement[0], out rate);
                        double.TryParse(buyElement[1], out vol);

                        if (Main.htOrderno.ContainsKey(buyElement[3]))
                        {
                            rg = grdMboBuy.GetCellRange(i + 1, 0, i + 1, 2);
                            rg.Style = grdMboBuy.Styles["myOrder"];
                        }

                        grdMboBuy[i + 1, 0] = buyElement[2];
                        grdMboBuy[i + 1, 1] = vol.ToString("#,##0");
                        grdMboBuy[i + 1, 2] = rate.ToString("0.00");
                        // Hidden column 3 keeps the order number so that click handlers can find
                        // the order again.
                        grdMboBuy[i + 1, 3] = buyElement[3];

                        totalBuyVol = totalBuyVol + vol;
                        totalBuyVal = totalBuyVal + (rate * vol);

                    }

                    // Computes the volume-weighted average price. For
                    // "10.00,200,..|10.50,300,..|", the volume is 500 and the value is 2000 + 3150
                    // = 5150, giving 10.30. An empty side gives 0 rather than dividing 0 by 0.
                    wap = (totalBuyVal == 0) ? 0 : (totalBuyVal / totalBuyVol);

                    grdMboBuy[11, 1] = totalBuyVol.ToString("#,##0");
                    grdMboBuy[11, 2] = wap.ToString("0.00");

                    // The same accumulators are reused for the sell side, so they must be reset
                    // here.
                    totalBuyVol = 0;
                    totalBuyVal = 0;
                    wap = 0;

                    String[] listsell = sell.Split('|');

                    for (int i = 0; i < listsell.Length - 1; i++)
                    {
                        double vol = 0, rate = 0;
                        String[] sellElement = listsell[i].Split(',');

                        double.TryParse(sellElement[0], out rate);
                        double.TryParse(sellElement[1], out vol);

                        if (Main.htOrderno.ContainsKey(sellElement[3]))
                        {
                            rg = grdMboBuy.GetCellRange(i + 1, 4, i + 1, 7);
                            rg.Style = grdMboBuy.Styles["myOrder"];
                        }

                        grdMboBuy[i + 1, 4] = rate.ToString("0.00");
                        grdMboBuy[i + 1, 5] = vol.ToString("#,##0");
                        grdMboBuy[i + 1, 6] = sellElement[2];
                        grdMboBuy[i + 1, 7] = sellElement[3];

                        totalBuyVol = totalBuyVol + vol;
                        totalBuyVal = totalBuyVal + (rate * vol);

                    }

                    wap = (totalBuyVal == 0) ? 0 : (totalBuyVal / totalBuyVol);


                    // The sell-side average picks the column width band in ResizeGrd.
                    ResizeGrd (wap);

                    // The third format section prints a blank for zero, so an empty sell side
                    // shows nothing. The buy totals show 0 and 0.00 instead.
                    grdMboBuy[11, 4] = wap.ToString("0.00;0.00;' '");
                    grdMboBuy[11, 5] = totalBuyVol.ToString("0;0;' '");
                }
            }
        }
        /// <summary>
        /// Blanks every data row, including totals row 11, in all eight columns, and clears the NAV
        /// labels. It takes no lock itself; its callers in this form call it inside one.
        /// </summary>
        private void ClearGrd()
        {
            lblNav.Text = "";
            lblNavTime.Text = "";
            for (int i = 1; i < grdMboBuy.Rows.Count; i++)
            {
                grdMboBuy[i, 0] = "";
                grdMboBuy[i, 1] = "";
                grdMboBuy[i, 2] = "";
                grdMboBuy[i, 3] = "";
                grdMboBuy[i, 4] = "";
                grdMboBuy[i, 5] = "";
                grdMboBuy[i, 6] = "";
                grdMboBuy[i, 7] = "";
            }
        }

        private void grdMboBuy_Resize(object sender, EventArgs e)
        {
            // A fixed 50 falls in the "> 9" band of ResizeGrd.
            ResizeGrd(50);
        }
        /// <summary>
        /// Splits the grid width among the visible columns, widening the price columns as prices
        /// grow. In every band the shares of columns 0, 1, 2, 4, 5 and 6 add up to 100%. For a
        /// width of 389 and a rate of 50, column 1 is (int)89.47 = 89 and column 2 is (int)73.91 =
        /// 73.
        /// </summary>
        private void ResizeGrd(double rate)
        {
            lock (lockObject)
            {
                grdMboBuy.Cols[0].Width = (int)(grdMboBuy.Width * 0.08);

                if (rate > 9999)
                {
                    grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.18);
                    grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.24);
                    grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.24);
                    grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.18);
                }
                else if (rate > 999)
                {
                    grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.20);
                    grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.22);
                    grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.22);
                    grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.20);
                }
                else if (rate > 99)
                {
                    grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.22);
                    grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.20);
                    grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.20);
                    grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.22);
                }
                else if (rate > 9)
                {
                    grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.23);
                    grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.19);
                    grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.19);
                    grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.23);
                }
                else
                {
                    grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.24);
                    grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.18);
                    grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.18);
                    grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.24);
                }

                grdMboBuy.Cols[6].Width = (int)(grdMboBuy.Width * 0.08);
            }
        }

        /// <summary>
        /// Left-clicking a FLAGB or FLAGS column shows the cumulative depth tooltip. Right-clicking
        /// a row that holds the user's own order opens the cancel form.
        /// </summary>
        private void grdMboBuy_MouseClick(object sender, MouseEventArgs e)
        {

            var ht = grdMboBuy.HitTest(e.X, e.Y);
            
            if (e.Button.ToString() == "Left" && ht.Row != 0)
            {
                Double vol, price;
                Double total = 0, wap = 0;

                // The case labels are column names defined in the grid's ColumnInfo resource.
                String name = grdMboBuy.Cols[ht.Column].Name;

                switch (name)
                {
                    case ("FLAGB"):

                        // Sums from the top of the queue down to the clicked row, giving
                        // cumulative volume and its average price. Example: 1,000 at 5.00 and
                        // 3,000 at 5.20, clicked on row 2, shows "4000 x 5.15". Blank rows parse
                        // to zero and add nothing; the totals row 11 is not summed again.
                        for (int i = 1; i <= ht.Row && i < 11; i++)
                        {
                            // double.TryParse accepts group separators, so display text such as
                            // "1,000" reads back as 1000.
                            Double.TryParse((grdMboBuy[i, 1]).ToString(), out vol);
                            Double.TryParse((grdMboBuy[i, 2]).ToString(), out price);
                            total += vol;
                            wap += (vol * price);
                        }
                        if (total > 0)
                        {
                            // A ToolTip added to components is disposed with the form through
                            // Dispose.
                            ToolTip tt1 = new ToolTip(components);
                            tt1.Show(String.Format("   {0} x {1:0.00}", total, wap / total), grdMboBuy);
                        }

                        break;

                    case ("FLAGS"):
                        // Mirrors FLAGB for the sell side. Here price is read from column 4 and
                        // volume from column 5.
                        for (int i = 1; i <= ht.Row && i < 11; i++)
                        {
                            Double.TryParse((grdMboBuy[i, 4]).ToString(), out price);
                            Double.TryParse((grdMboBuy[i, 5]).ToString(), out vol);
                            total += vol;
                            wap += (vol * price);
                        }
                        if (total > 0)
                        {
                            ToolTip tt2 = new ToolTip(components);
                            tt2.Show(String.Format("   {0} x {1:0.00}", total, wap / total), grdMboBuy);
                        }
                        break;

                }
            }

            if (e.Button.ToString() == "Right" && ht.Row != 0)
            {
                String price = "", volume = "", orderno = "";
                lock (lockObject)
                {
                    // Columns 0–2 belong to the buy side and everything else to the sell side. The
                    // matching hidden order number is read from column 3 or column 7.
                    if (ht.Column < 3)
                    {
                        volume = (grdMboBuy[ht.Row, 1]).ToString();
                        price = (grdMboBuy[ht.Row, 2]).ToString();
                        orderno = (grdMboBuy[ht.Row, 3]).ToString();
                    }
                    else
                    {
                        price = (grdMboBuy[ht.Row, 4]).ToString();
                        volume = (grdMboBuy[ht.Row, 5]).ToString();
                        orderno = (grdMboBuy[ht.Row, 7]).ToString();
                    }
                }


                // Only orders recorded in Main.htOrderno can be acted on. Clicks on other rows do
                // nothing.
                if (Main.htOrderno.ContainsKey(orderno))
                {
                    String[] orderdetail = Main.htOrderno[orderno];

                    String account = orderdetail[0];
                    String symbol = orderdetail[1];
                    String side = orderdetail[2];
                    String market = orderdetail[3];
                    String exchangeOrderNo = orderdetail[4];
                    String clientOrderId = orderdetail[5];
                    Double vol;
                    Double.TryParse(volume, out vol);
                    String time = orderdetail[7];

                    Main.ErrorLog.WriteLog(side, new object[] { });

                    // Mode "F" opens the order window as a cancel. vol.ToString("0") strips the
                    // group separators from the displayed volume.
                    Me.oOrder.init("F", symbol, side, "Cancel Order", "LIMIT", market, exchangeOrderNo, clientOrderId, price, vol.ToString("0"), account, time);
                    Me.orderWindow();
                }
            }
        }

        private void grdMboBuy_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                var ht = grdMboBuy.HitTest(e.X, e.Y);
                // A change order is offered only when the login permits it (ChangeOrder not "N").
                // The rest of the handler mirrors the right-click path with mode "G".
                if (ht.Row > 0 && Info.Login.ChangeOrder != "N" && e.Button.ToString() == "Left")
                {
                    String price = "", volume = "", orderno = "";
                    lock (lockObject)
                    {
                        if (ht.Column < 3)
                        {
                            volume = (grdMboBuy[ht.Row, 1]).ToString();
                            price = (grdMboBuy[ht.Row, 2]).ToString();
                            orderno = (grdMboBuy[ht.Row, 3]).ToString();
                        }
                        else
                        {
                            price = (grdMboBuy[ht.Row, 4]).ToString();
                            volume = (grdMboBuy[ht.Row, 5]).ToString();
                            orderno = (grdMboBuy[ht.Row, 7]).ToString();
                        }
                    }

                    if (Main.htOrderno.ContainsKey(orderno))
                    {
                        String[] orderdetail = Main.htOrderno[orderno];

                        String account = orderdetail[0];
                        String symbol = orderdetail[1];
                        String side = orderdetail[2];
                        String market = orderdetail[3];
                        String exchangeOrderNo = orderdetail[4];
                        String clientOrderId = orderdetail[5];
                        Double vol;
                        Double.TryParse(volume, out vol);
                        String time = orderdetail[7];

                        Me.oOrder.init("G", symbol, side, "Change Order(not recommended)", "LIMIT", market, exchangeOrderNo, clientOrderId, price, vol.ToString("0"), account, time);
                        Me.orderWindow();
                    }
                }
            }
            catch { }
        }

        private void MBO_Load(object sender, EventArgs e)
        {
            txtSymbol.Multiline = false;

            lock (lockObject)
            {
                // Hides the order number columns. They stay readable for the click lookups.
                grdMboBuy.Cols[3].Visible = false;
                grdMboBuy.Cols[7].Visible = false;
            }
        }

        private void txtSymbol_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void txtSymbol_Leave(object sender, EventArgs e)
        {
            // Runs whenever focus leaves the symbol box, so the book is re-requested even if
            // nothing changed.
            initStyle();

            Me.oMarketWatch.oneSymbolRequestMBO(txtSymbol.Text, txtMarket.Text, "MBO");
        }

        private void MBO_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false; 
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Escape))
            {
                // Escape saves and closes the form, and the key is still passed on to the base
                // handler afterwards.
                this.save();
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Gradient.setWindow (sender, e);
        }

        private void mnuMarket_click(Object sender, System.EventArgs e)
        {
            ToolStripMenuItem mnuitem = (ToolStripMenuItem)sender;
            // Setting the text raises txtSymbol_TextChanged. The lookup there may replace the
            // chosen market, except when ODL or SQR is chosen and the lookup returns REG.
            txtMarket.Text = mnuitem.Text;
        }

        private void cmbMarket_MouseClick(object sender, MouseEventArgs e)
        {
            // Places the market menu directly below the market box.
            Point location = txtMarket.Location;
            location.Y += txtMarket.Height;
            mnuMarket.Show(this, location);
        }


    }

}
