/*
 * Shows a market-by-price ladder for one symbol and market pair: the top panel holds last trade
 * price, change, upper and lower caps and NAV, and the grid holds buy levels in columns 0–2,
 * mirrored sell levels in columns 3–5, and totals in row 11. Feed callers push data through
 * updateLock, updateCLP, update and updateInav. Each takes lockObject and drops data for other
 * symbols. Editing the symbol or market text resolves the symbol, clears and restyles the grid,
 * and requests a fresh book through Me.oMarketWatch. The grid has 12 rows: header row 0, price
 * levels 1–10 and totals row 11.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    public partial class MBP : BaseClassDocking
    {
        /// <summary>
        /// Static scratch variables, so they are shared by every MBP instance; initStyle reassigns
        /// them on each step.
        /// </summary>
        static CellStyle cs;
        static CellRange rg;
        /// <summary>
        /// Me must be assigned before initStyle, which reads Me.colorScheme for fonts and borders.
        /// </summary>
        public MBP(Main me)
        {
           
            Me = me;    
            InitializeComponent();
            initStyle();
        }


        /// <summary>
        /// Refreshes the top panel only when both symbol and market match the feed; caps come from
        /// Caps.Calculate using the previous day's close.
        /// </summary>
        public void updateLock(Feed oFeed)
        {
            lock (lockObject)
            {
                if (txtSymbol.Text == oFeed.SymbolCode && txtMarket.Text == oFeed.MarketCode)
                {
                    lblLTP.Text = oFeed.LastTradePrice.ToString("0.00");
                    lblChg.Text = oFeed.Change.ToString("0.00");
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
                    // Runs after the sign branch, so a zero change, which first turns green in the
                    // else branch, ends up blue.
                    if (oFeed.Change == 0)
                    {
                        lblChg.ForeColor = Color.Blue;
                        lblHChg.ForeColor = Color.Blue;
                    }

                    string strUpper;
                    string strLower;
                    string strMarket = txtMarket.Text;
                    Caps.Calculate(txtSymbol.Text,strMarket, oFeed.LastDayClosePrice, out strUpper, out strLower);
                    lblLower.Text = strLower;
                    lblUpper.Text = strUpper;
                    // The NAV lookup is keyed by symbol alone, so the market is not considered;
                    // with no entry the labels are reset to a single space.
                    if (Main.oInavContainer.ContainsKey(txtSymbol.Text))
                    {
                        INAV oInav = Main.oInavContainer[txtSymbol.Text];

                        lblNav.Text = string.Format("NAV  {0}", oInav.NAV);
                        lblNavTime.Text = string.Format("{0}", oInav.Time);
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
        /// Matches on data[1] (the symbol) only and writes the formatted data[3] into the LTP,
        /// lower and upper labels alike; data needs at least four elements.
        /// </summary>
        public void updateCLP(string[] data)
        {
            lock (lockObject)
            {
                if (txtSymbol.Text == data[1])
                {
                    lblLTP.Text = SelvariaFormats.toChange(data[3]);
                    lblLower.Text = SelvariaFormats.toChange(data[3]);
                    lblUpper.Text = SelvariaFormats.toChange(data[3]);
                }
            }
        }



        /// <summary>
        /// The minimum row height is the scheme font size plus 10, e.g. 9pt gives 19. The loop
        /// styles levels 1–10 with one style per row, so shading can vary by depth.
        /// </summary>
        private void initStyle()
        {
            grdMboBuy.Rows.MinSize = Convert.ToInt16(Me.colorScheme.oFont.Size) + 10;
            for (int i = 1; i < grdMboBuy.Rows.Count - 1; i++)
            {
                cs = grdMboBuy.Styles.Add("buyMBO" + i);
                if (Properties.Settings.Default.MBPBackGround)
                {
                    cs.BackColor = Color.FromArgb(168, 219, 246);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.FromArgb(27, 83, 116);
                    

                }
                else
                {
                    // Without the background setting, buy rows fade from (50,120,255) at i=1 to
                    // (95,228,255) at i=10.
                    cs.BackColor = Color.FromArgb(50 + i * 5 - 5, 120 + i * 12 - 12, 255);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.Black;
                }
                rg = grdMboBuy.GetCellRange(i, 0, i, 2);
                rg.Style = grdMboBuy.Styles["buyMBO" + i];

                cs = grdMboBuy.Styles.Add("sellMBO" + i);
                if (Properties.Settings.Default.MBPBackGround)
                {
                    cs.BackColor = Color.FromArgb(225, 212, 159);
                    cs.Font = Me.colorScheme.oFont;
                    cs.Border.Color = Me.colorScheme.Outline.Fore;
                    cs.ForeColor = Color.FromArgb(106, 85, 38);
                    
                }
                 else
               {
                cs.ForeColor = Color.Black;
                // Sell rows darken from (210,190,205) at i=1 to (156,100,70) at i=10.
                cs.BackColor = Color.FromArgb(210 - i * 6 + 6, 190 - i * 10 + 10, 205 - i * 15 + 15);
                cs.Font = Me.colorScheme.oFont;
                cs.Border.Color = Me.colorScheme.Outline.Fore;
               }
                rg = grdMboBuy.GetCellRange(i, 3, i, 5);
                rg.Style = grdMboBuy.Styles["sellMBO" + i];
            }

            cs = grdMboBuy.Styles.Add("buyMBOTotal");
            cs.ForeColor = Color.White;
            cs.BackColor = Color.Gray;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            cs.Font = Me.colorScheme.oFont;
            // Row 11 is hard-coded as the totals row, which relies on the designer's Rows.Count of
            // 12.
            rg = grdMboBuy.GetCellRange(11, 0, 11, 2);
            rg.Style = grdMboBuy.Styles["buyMBOTotal"];

            cs = grdMboBuy.Styles.Add("sellMBOTotal");
            cs.ForeColor = Color.White;
            cs.BackColor = Color.Gray;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            cs.Font = Me.colorScheme.oFont;
            rg = grdMboBuy.GetCellRange(11, 3, 11, 5);
            rg.Style = grdMboBuy.Styles["sellMBOTotal"];

            grdMboBuy.Styles.Fixed.Border.Color = Me.colorScheme.Outline.Fore;
        }

        /// <summary>
        /// Sets the market before the symbol; both assignments raise txtSymbol_TextChanged, and the
        /// lock is re-entrant on the same thread. With the market already set, the symbol lookup
        /// keeps a chosen ODL or SQR.
        /// </summary>
        public void setSymbol(string Symbol, string book)
        {
            lock (lockObject)
            {
                txtMarket.Text = book;
                txtSymbol.Text = Symbol;
            }
        }


        /// <summary>
        /// Expects "~MBP|symbol;…" with field 3 holding buy levels and field 5 holding sell levels.
        /// Each side is a '|'-separated list of "orders,qty,price". The last split element is
        /// skipped, since it is the empty piece after a trailing '|'. Only the symbol is compared.
        /// </summary>
        public void update(string data)
        {
            lock (lockObject)
            {
                data = data.Replace("~MBP|", "");
                string[] dataParts = data.Split(';');
                if (dataParts[0] == txtSymbol.Text)
                {
                    ClearGrd();
                    string buyTwoSideMBO = dataParts[3];
                    string sellTwoSideMBO = dataParts[5];

                    string[] buyTwosideMboArray = buyTwoSideMBO.Split('|');
                    double total = 0;
                    double totalVal = 0;
                    double finalWeAve = 0;
                    int totalOrder = 0;
                    for (int i = 0; i < buyTwosideMboArray.Length - 1; i++)
                    {
                        double qty = 0;
                        double price = 0;
                        string[] levelFields = buyTwosideMboArray[i].Split(',');
                        // A failed parse leaves quantity or price at 0, but Convert.ToInt32 on a
                        // non-numeric order count throws.
                        double.TryParse(levelFields[1], out qty);
                        double.TryParse(levelFields[2], out price);
                        grdMboBuy[i + 1, 0] = levelFields[0];
                        grdMboBuy[i + 1, 1] = qty.ToString("#,##0");
                        grdMboBuy[i + 1, 2] = price.ToString("0.00");
                        total = total + qty;
                        totalVal = totalVal + qty * price;
                        totalOrder = totalOrder + Convert.ToInt32(levelFields[0]);
                    }

                    // The weighted average is sum(qty*price)/sum(qty): for 100 at 10 and 300 at 11
                    // it is 4300/400 = 10.75. The zero guard yields 0, and the "' '" format
                    // section then shows zero totals as blank.
                    finalWeAve = totalVal == 0 ? 0 : totalVal / total;
                    grdMboBuy[11, 0] = totalOrder.ToString("0;0;' '");
                    grdMboBuy[11, 1] = total.ToString("0;0;' '");
                    grdMboBuy[11, 2] = finalWeAve.ToString("0.00;0.00;' '");

                    total = 0;
                    totalVal = 0;
                    finalWeAve = 0;
                    totalOrder = 0;
                    string[] sellTwosideMboArray = sellTwoSideMBO.Split('|');
                    for (int i = 0; i < sellTwosideMboArray.Length - 1; i++)
                    {
                        double qty = 0;
                        double price = 0;
                        string[] levelFields = sellTwosideMboArray[i].Split(',');
                        double.TryParse(levelFields[1], out qty);
                        double.TryParse(levelFields[2], out price);
                        // Sell columns mirror the buy side, so price sits next to the book's
                        // centre and the order count is outermost.
                        grdMboBuy[i + 1, 3] = price.ToString("0.00");
                        grdMboBuy[i + 1, 4] = qty.ToString("#,##0");
                        grdMboBuy[i + 1, 5] = levelFields[0];
                        total = total + qty;
                        totalVal = totalVal + price * qty;
                        totalOrder = totalOrder + Convert.ToInt32(levelFields[0]);
                    }
                    finalWeAve = totalVal == 0 ? 0 : totalVal / total;
                    grdMboBuy[11, 3] = finalWeAve.ToString("0.00;0.00;' '");
                    grdMboBuy[11, 4] = total.ToString("0;0;' '");
                    grdMboBuy[11, 5] = totalOrder.ToString("0;0;' '");
                }

            }
        }

        /// <summary>
        /// Shared by both text boxes. A resolved symbol puts its description in the title, adopts
        /// the resolved market, then clears, restyles and requests the book. An unknown symbol only
        /// clears the grid and leaves the title unchanged.
        /// </summary>
        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                string market = "REG";

                string description = "";

                string symbol = txtSymbol.Text.Trim();
                if (Me.ReturnSymbolDetail(symbol, out market, out description))
                {
                    // replacing text with company description
                    this.Text = string.Format("Market By Price ({0})", description);
                    // Keeps a user-chosen ODL or SQR when the symbol's own market is REG; any
                    // other case takes the resolved market.
                    if ((txtMarket.Text == "ODL" && market == "REG") || (txtMarket.Text=="SQR" && market=="REG"))
                    {
                    }
                    else
                    {
                        // Assigning a different market raises txtMarket.TextChanged, which
                        // re-enters this handler with the new market before this call continues.
                        txtMarket.Text = market;
                    }
                    ClearGrd();
                    initStyle();
                    Me.oMarketWatch.oneSymbolRequestMBO(txtSymbol.Text, txtMarket.Text, "MBP");
                }
                else
                {
                    ClearGrd();
                }
            }
        }

        /// <summary>
        /// Writes the raw NAV text, without the "NAV" prefix that updateLock adds, and matches on
        /// symbol only.
        /// </summary>
        public void updateInav(INAV oINAV)
        {
            lock (lockObject)
            {

                if (txtSymbol.Text == oINAV.Symbol)
                {
                    lblNav.Text = oINAV.NAV;
                    lblNavTime.Text = oINAV.Time;
                }

            }
        }

        /// <summary>
        /// Blanks all six columns of rows 1 through the totals row and the NAV labels, keeping
        /// header row 0. It takes no lock itself; the callers shown hold lockObject.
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
            }
        }

        /// <summary>
        /// Column shares are 8/22/20 on the buy side and mirrored on the sell side, totalling 100%;
        /// truncating to int can leave a few spare pixels.
        /// </summary>
        private void grdMboBuy_Resize(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                grdMboBuy.Cols[0].Width = (int)(grdMboBuy.Width * 0.08);
                grdMboBuy.Cols[1].Width = (int)(grdMboBuy.Width * 0.22);
                grdMboBuy.Cols[2].Width = (int)(grdMboBuy.Width * 0.20);
                grdMboBuy.Cols[3].Width = (int)(grdMboBuy.Width * 0.20);
                grdMboBuy.Cols[4].Width = (int)(grdMboBuy.Width * 0.22);
                grdMboBuy.Cols[5].Width = (int)(grdMboBuy.Width * 0.08);
            }
        }

        /// <summary>
        /// All six market items share this handler; changing the market text starts the symbol
        /// lookup through TextChanged.
        /// </summary>
        private void mnuMarket_click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
            txtMarket.Text = mnu.Text;
        }

        private void txtSymbol_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void txtSymbol_Leave(object sender, EventArgs e)
        {
            // Requests the book with whatever text is present, whether or not the symbol resolved.
            Me.oMarketWatch.oneSymbolRequestMBO(txtSymbol.Text, txtMarket.Text, "MBP");
        }



        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Panel background painting is handed to Gradient.setWindow.
            Gradient.setWindow(sender, e);
        }

        private void cmbMarket_MouseClick(object sender, MouseEventArgs e)
        {
            // panel1 is docked at (0,0), so the text box location in the panel equals its position
            // on the form, which Show(this, …) expects; the menu opens just below the box on any
            // click.
            Point posi = txtMarket.Location;
            posi.Y = posi.Y + txtMarket.Height;
            mnuMarket.Show(this, posi);
        }

        private void MBP_Load(object sender, EventArgs e)
        {
            // Forces single-line entry when the form loads.
            txtSymbol.Multiline = false;
        }

    }
}
