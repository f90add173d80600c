/*
 * Shows one client's equity and exposure figures in two grids, one per tab. The client code typed
 * in the text box is resolved through Info.Login.returnClientCode by cmdRefresh_Click, and the
 * resolved code is passed to Me.SetSelectedClient. update receives a pipe-delimited record,
 * derives net equity, margin percentage and trading cash, and writes them into fixed cells.
 * NetEquity_Load must run before update, because it sets the row labels, merge flags and cell
 * styles that update's fixed row and column indexes depend on. clearGrid resets grdMargin1 to
 * zeros whenever the client is blank or not found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing.Drawing2D;


namespace Selvaria
{
    public partial class NetEquity : BaseClassDocking
    {
       
        /// <summary>
        /// Static scratch fields used only while NetEquity_Load builds styles and ranges, so every
        /// instance of the form shares them.
        /// </summary>
        private static CellStyle cs; private static CellRange rg;

        public NetEquity(Main me)
        {
            InitializeComponent();
            Me = me;
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            txtClient.Text = txtClient.Text.Trim(); 
           
            // After trimming, a blank box clears the grid and skips the lookup entirely.
            if (txtClient.Text == "") 
            {
                clearGrid();
                return;
            }

            string Client;string ClientName;

            // On success the out values carry the resolved code and display name, which replace
            // the typed text and fill lblMessage.
            if (Info.Login.returnClientCode(txtClient.Text,out Client,out ClientName) == false)
            {
                clearGrid();
                lblMessage.Text = "Client Not Listed";
                return;
            }
            txtClient.Text = Client;
            lblMessage.Text = ClientName;
            // The button stays disabled for the duration of the SetSelectedClient call, so
            // KeyPress will not start a second refresh during it.
            this.cmdRefresh.Enabled = false; Me.SetSelectedClient(txtClient.Text); this.cmdRefresh.Enabled = true;

        }
        public void setClient(String client)
        {
            txtClient.Text=client;

            string clientName;

            // The return value is ignored and the out parameter only overwrites the local copy, so
            // txtClient keeps the text exactly as passed in.
            Info.Login.returnClientCode(client, out client, out clientName);

            lblMessage.Text = clientName;

        }
        /// <summary>
        /// Splits on "|" and reads fields 1 to 23, so the record needs at least 24 parts; field 0
        /// is never read. A shorter record throws on indexing, and a non-numeric value in any field
        /// read with Convert.ToDecimal throws a format error.
        /// </summary>
        public void update(string data)
        {
            lock (lockObject)
            {
                // Runs inside the lock, so a second update cannot interleave its cell writes with
                // this one.
                clearGrid();
                string[] fields = data.Split(new string[] { "|" }, StringSplitOptions.None);
               
                decimal accountBalance = Convert.ToDecimal(fields[1]);
                decimal creditLimit = Convert.ToDecimal(fields[2]);
                decimal exposureCash = Convert.ToDecimal(fields[3]);
                decimal exposureReg = Convert.ToDecimal(fields[4]);
                decimal exposureFut = Convert.ToDecimal(fields[5]);
                decimal profitReg =  Math.Round(Convert.ToDecimal(fields[6]),2);
                // Fields 7 and 19 use TryParse, so unparsable text there becomes 0 instead of
                // throwing.
                decimal profitFut; Decimal.TryParse(fields[7], out profitFut); profitFut = Math.Round(profitFut, 2);
                decimal marketValue = Convert.ToDecimal(fields[8]);
                decimal securityReg = Convert.ToDecimal(fields[9]);
                decimal securityFut = Convert.ToDecimal(fields[10]);
                decimal percentReg = Convert.ToDecimal(fields[11]);
                decimal percentFut = Convert.ToDecimal(fields[12]);
                string policyReg = fields[13];
                string policyFut = fields[14];
                decimal limitCash = Convert.ToDecimal(fields[15]);
                decimal limitReg = Convert.ToDecimal(fields[16]);
                decimal limitFut = Convert.ToDecimal(fields[17]);
                decimal reqWithdraw = Convert.ToDecimal(fields[18]);
                decimal holdingSold;
                decimal mtm = Convert.ToDecimal(fields[22]);
                decimal custodyReduced = Convert.ToDecimal(fields[23]);
                decimal.TryParse(fields[19], out holdingSold); 
                decimal utilizedCash = Convert.ToDecimal(fields[20]);
                decimal profitWithheld = Convert.ToDecimal(fields[21]);
                // Negatives are shown in parentheses, e.g. -1234.5 becomes "(1,234.50)" and 1234.5
                // becomes "1,234.50".
                string fmt = "{0:#,##0.00;(#,##0.00)}";
                // Example: securityReg 500, accountBalance 1000, creditLimit 200, profitReg 50,
                // utilizedCash 100 gives 500+1000+200+50-100 = 1650. The Fut figure differs only
                // in its security and profit terms.
                decimal netEquityReg = securityReg + accountBalance + creditLimit + profitReg - utilizedCash;
                decimal netEquityFut = securityFut + accountBalance + creditLimit + profitFut - utilizedCash;
                
                policyReg = returnExposureType(policyReg);
                policyFut = returnExposureType(policyFut);
                
                // Rows 0 to 7 are not split between Regular and Future, so the same value is
                // written to both columns 2 and 3.
                grdMargin1[0, 3] = grdMargin1[0, 2] = String.Format(fmt, (accountBalance - holdingSold));

                grdMargin1[1, 3] = grdMargin1[1, 2] = String.Format(fmt, profitWithheld);

                grdMargin1[2, 3] = grdMargin1[2, 2] = String.Format(fmt, holdingSold);

                grdMargin1[3, 3] = grdMargin1[3, 2] = String.Format(fmt, accountBalance);

                grdMargin1[4, 3] = grdMargin1[4, 2] = String.Format(fmt, creditLimit);

                // The withdrawal request is negated, so a positive request appears in parentheses.
                grdMargin1[5, 3] = grdMargin1[5, 2] = String.Format(fmt, -reqWithdraw);

                grdMargin1[6, 3] = grdMargin1[6, 2] = String.Format("({0:#,##0.00})", utilizedCash);

                grdMargin1[7, 3] = grdMargin1[7, 2] = String.Format(fmt, marketValue);

                // Rows 9 to 12 hold separate Regular (column 2) and Future (column 3) values under
                // the header row 8 set in NetEquity_Load.
                grdMargin1[9, 2] = String.Format(fmt, securityReg);
                grdMargin1[9, 3] = String.Format(fmt, securityFut);

                grdMargin1[10, 2] = String.Format(fmt, profitReg);
                grdMargin1[10, 3] = String.Format(fmt, profitFut);

                // The withdrawal request is subtracted only here, so row 11 is net equity after
                // the request; for the 1650 example with reqWithdraw 50 it shows 1,600.00.
                grdMargin1[11, 2] = String.Format(fmt, netEquityReg - reqWithdraw);
                grdMargin1[11, 3] = String.Format(fmt, netEquityFut - reqWithdraw);

                grdMargin1[12, 2] = policyReg;
                grdMargin1[12, 3] = policyFut;

                // Row 13 becomes the header for rows 14 and 15: columns 1, 2 and 3 are Cash, Reg
                // and Fut, and column 0 carries the current margin percentage.
                grdMargin1[13, 1] = "Cash @ 100%";
                grdMargin1[13, 2] = String.Format("Reg @ {0}%", percentReg);
                grdMargin1[13, 3] = String.Format("Fut @ {0}%", percentFut);

                grdMargin1[14, 1] = String.Format(fmt, exposureCash);
                grdMargin1[14, 2] = String.Format(fmt, exposureReg);
                grdMargin1[14, 3] = String.Format(fmt, exposureFut);

                grdMargin1[15, 1] = String.Format(fmt, limitCash - utilizedCash);
                grdMargin1[15, 2] = String.Format(fmt, limitReg);
                grdMargin1[15, 3] = String.Format(fmt, limitFut);

                // Uses the same sum as grdNew row 5.
                lblNetLiquid.Text = String.Format("Net Worth  :  {0:#,##0.00;(#,##0.00)}", (accountBalance + marketValue + profitWithheld + mtm));

                decimal marginPercent = 0;
                // When there is no Reg or Fut exposure, or the MTM offsets it to zero, the
                // percentage is left at 0 and its cell is blanked.
                if (exposureReg + exposureFut == 0 || exposureReg + exposureFut + mtm == 0)
                {
                    grdMargin1[13, 0] = " ";
                }
                else
                {
                    // Example: netEquityReg 1650, creditLimit 200, exposureCash 150, exposureReg
                    // 2000, exposureFut 500, mtm 100 gives (1650-200-150)*100/2600 = 50, shown as
                    // "Current 50%". Results above 100 are clamped to 100; negative results are
                    // not clamped.
                    marginPercent = (netEquityReg - creditLimit - exposureCash) * 100 / (exposureReg + exposureFut + mtm);
                    marginPercent = marginPercent > 100 ? 100 : marginPercent;
                    grdMargin1[13, 0] = String.Format("Current {0:00}%", marginPercent);
                }

                // Reg and Fut exposure count at their own percentages while cash exposure counts
                // in full. Example: 1000 - 150 - 2000*25/100 - 500*40/100 - 50 = 100.
                decimal tradingCash = accountBalance - exposureCash - exposureReg * percentReg / 100 - exposureFut * percentFut / 100 - reqWithdraw;

                grdNew[0, 1] = String.Format(fmt, tradingCash);
                grdNew[1, 1] = String.Format(fmt, reqWithdraw);
                grdNew[2, 1] = String.Format(fmt, accountBalance);
                grdNew[3, 1] = String.Format(fmt, marketValue);
                grdNew[4, 1] = String.Format(fmt, custodyReduced);
                grdNew[5, 1] = String.Format(fmt, accountBalance + marketValue + profitWithheld + mtm);
                grdNew[6, 1] = String.Format(fmt, tradingCash + custodyReduced);
                grdNew[7, 1] = String.Format(fmt, exposureCash + exposureReg + exposureFut);
                grdNew[8, 1] = String.Format(fmt, mtm);
                grdNew[9, 1] = String.Format(fmt, limitReg);
                grdNew[10, 1] = String.Format(fmt, limitCash - utilizedCash);
                // Shows 0% when the zero-denominator branch above left marginPercent unset.
                grdNew[11, 1] = String.Format("{0:00}%", marginPercent);
                
            }
        }
        /// <summary>
        /// Resets every value cell of grdMargin1 to "0.00", the policy cells of row 12 included,
        /// and restores the row 13 headers with 100% rates. grdNew and the labels in columns 0 and
        /// 1 are not touched.
        /// </summary>
        private void clearGrid()
        {
            string zeroText = String.Format("{0:#,##0.00}", 0);
            grdMargin1[0, 3] = zeroText;
            grdMargin1[0, 2] = zeroText;

            grdMargin1[1, 3] = grdMargin1[1, 2] = zeroText;

            grdMargin1[2, 3] = grdMargin1[2, 2] = zeroText;

            grdMargin1[3, 3] = grdMargin1[3, 2] = zeroText;

            grdMargin1[4, 3] = grdMargin1[4, 2] = zeroText;

            grdMargin1[5, 3] = grdMargin1[5, 2] = zeroText;

            grdMargin1[6, 3] = grdMargin1[6, 2] = zeroText;

            grdMargin1[7, 3] = grdMargin1[7, 2] = zeroText;

            grdMargin1[9, 2] = zeroText;
            grdMargin1[9, 3] = zeroText;

            grdMargin1[10, 2] = zeroText;
            grdMargin1[10, 3] = zeroText;

            grdMargin1[11, 2] = zeroText;
            grdMargin1[11, 3] = zeroText;

            grdMargin1[12, 2] = zeroText;
            grdMargin1[12, 3] = zeroText;

            // Column 0 of row 13 holds the current margin percentage, so it is blanked rather than
            // zeroed.
            grdMargin1[13, 0] = " ";
            grdMargin1[13, 1] = "Cash @ 100%";
            grdMargin1[13, 2] = String.Format("Reg @ {0}%", 100);
            grdMargin1[13, 3] = String.Format("Fut @ {0}%", 100);

            grdMargin1[14, 1] = zeroText;
            grdMargin1[14, 2] = zeroText;
            grdMargin1[14, 3] = zeroText;

            grdMargin1[15, 1] = zeroText;
            grdMargin1[15, 2] = zeroText;
            grdMargin1[15, 3] = zeroText;

            lblNetLiquid.Text = "";
            
        }
        /// <summary>
        /// Maps the policy codes "1", "2" and "3" to display text; any other value, including an
        /// empty one, becomes "Unknown".
        /// </summary>
        private static string returnExposureType(string exposureType)
        {
            switch (exposureType)
            {
                case "1": exposureType = "Cash or Sec."; break;
                case "2": exposureType = "Cash & Sec."; break;
                case "3": exposureType = "Cash Only"; break;
                default: exposureType = "Unknown"; break;
            }
            return exposureType;
        }

        private void NetEquity_Load(object sender, EventArgs e)
        {

            setLoginRights(txtClient, cmdRefresh);

            // Rows 0 to 12 allow merging, so their labels written identically into columns 0 and 1
            // can show as one wide cell; rows 13 to 15 keep separate cells because each column
            // there holds a distinct value.
            grdMargin1.Rows[0].AllowMerging = true;
            grdMargin1.Rows[1].AllowMerging = true;
            grdMargin1.Rows[2].AllowMerging = true;
            grdMargin1.Rows[3].AllowMerging = true;
            grdMargin1.Rows[4].AllowMerging = true;
            grdMargin1.Rows[5].AllowMerging = true;
            grdMargin1.Rows[6].AllowMerging = true;
            grdMargin1.Rows[7].AllowMerging = true;
            grdMargin1.Rows[8].AllowMerging = true;
            grdMargin1.Rows[9].AllowMerging = true;
            grdMargin1.Rows[10].AllowMerging =true;
            grdMargin1.Rows[11].AllowMerging = true;
            grdMargin1.Rows[12].AllowMerging = true;
            grdMargin1.Rows[13].AllowMerging = false;
            grdMargin1.Rows[14].AllowMerging = false;
            grdMargin1.Rows[15].AllowMerging = false;

            // Merging is turned off for the Regular and Future value columns.
            grdMargin1.Cols[2].AllowMerging = false;
            grdMargin1.Cols[3].AllowMerging = false;


            grdMargin1[0, 0] = grdMargin1[0, 1] = "(A) Account Balance";
            grdMargin1[1, 0] = grdMargin1[1, 1] = "Fut. Profit Withheld/Exposure";
            grdMargin1[2, 0] = grdMargin1[2, 1] = "(B) Holding Sold";
            grdMargin1[3, 0] = grdMargin1[3, 1] = "(AB)Available Balance (A+B)";
            grdMargin1[4, 0] = "(C) Credit Limit";
            grdMargin1[4, 1] = "(C) Credit Limit";
            grdMargin1[5, 0] = "(D) Withdrawal Request";
            grdMargin1[5, 1] = "(D) Withdrawal Request";
            grdMargin1[6, 0] = grdMargin1[6, 1] = "(U) Utilized Cash in FPR";
            grdMargin1[7, 0] = grdMargin1[7, 1] = "Security Market Value";

            // Row 8 is written only here; neither update nor clearGrid touches it.
            grdMargin1[8, 0] = grdMargin1[8, 1] = " ";
            grdMargin1[8, 2] = "Regular";
            grdMargin1[8, 3] = "Future";
            grdMargin1[9, 0] = grdMargin1[9, 1] = "(E) Security Margin Value";
            grdMargin1[10, 0] = grdMargin1[10, 1] = "(F) Profit / Losss";
            grdMargin1[11, 0] = grdMargin1[11, 1] = "Net Equity (AB+C+D+E+F+U)";
            grdMargin1[12, 0] = grdMargin1[12, 1] = "Margin Policy";

            grdMargin1[14, 0] = "Exposure";
            grdMargin1[15, 0] = "Trading Limit";

            // Each Styles.Add result is configured through cs before the next call reuses the
            // field.
            cs = grdMargin1.Styles.Add("Head");
            cs.BackColor = Color.FromArgb(212, 208, 200);
            cs.Font = new Font(cs.Font.FontFamily, cs.Font.Size, FontStyle.Bold);

            cs = grdMargin1.Styles.Add("HeadCenter");
            cs.BackColor = Color.FromArgb(212, 208, 200);
            cs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            cs.Font = new Font(cs.Font.FontFamily, cs.Font.Size, FontStyle.Bold);

            cs = grdMargin1.Styles.Add("TOT");
            cs.BackColor = Color.FromArgb(212, 208, 200);

            rg = grdMargin1.GetCellRange(8, 1, 8, 3);
            rg.Style = grdMargin1.Styles["HeadCenter"];

            // Covers the label columns 0 and 1 for rows 0 to 12.
            rg = grdMargin1.GetCellRange(0, 0, 12, 1);
            rg.Style = grdMargin1.Styles["Head"];

            rg = grdMargin1.GetCellRange(12, 2, 12, 3);
            rg.Style = grdMargin1.Styles["HeadCenter"];

            rg = grdMargin1.GetCellRange(13, 0, 13, 3);
            rg.Style = grdMargin1.Styles["HeadCenter"];

            rg = grdMargin1.GetCellRange(14, 0, 15, 0);
            rg.Style = grdMargin1.Styles["Head"];

            // Highlights the available-balance values in row 3.
            rg = grdMargin1.GetCellRange(3, 2, 3, 3);
            rg.Style = grdMargin1.Styles["TOT"];

            grdMargin1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;

            grdNew[0, 0] = "Trading Cash Balance";
            grdNew[1, 0] = "Payment Request";
            grdNew[2, 0] = "Cash Book Balance";
            grdNew[3, 0] = "Market Value of Custody";
            grdNew[4, 0] = "Custody Reduced Value";
            grdNew[5, 0] = "Total Worth";
            grdNew[6, 0] = "Working Capital";
            grdNew[7, 0] = "Open Position (Exposure)";
            grdNew[8, 0] = "MTM";
            grdNew[9, 0] = "Free Margin";
            grdNew[10, 0] = "Ready Buying Power";
            grdNew[11, 0] = "Margin %";

            // Reuses the grdMargin1 "Head" style, so it must be created above before this line.
            grdNew.Cols[0].Style = grdMargin1.Styles["Head"];

            // Passing null sender and args is possible because cmdRefresh_Click reads neither.
            if (Info.Login.Type == "C")
            {
                cmdRefresh_Click(null, null);
            }


        }
        private void txtClient_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Enter triggers a refresh only while the button is enabled; the key itself then falls
            // through to the Handled assignment at the end and is swallowed.
            if (e.KeyChar == (char)Keys.Enter && cmdRefresh.Enabled == true)
            {
                cmdRefresh_Click(null, null);
            }
            // Only letters, digits, backspace, '-', '\\' and '/' reach the box, and any accepted
            // key clears lblMessage.
            if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') ||
               (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9')
               || e.KeyChar == (char)Keys.Back || e.KeyChar == '-' || e.KeyChar == '\\' || e.KeyChar == '/')
            {
                e.Handled = false; lblMessage.Text = "";
                return;
            }
            e.Handled = true;
        }

        private void NetEquity_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, the box is focused with its whole text selected, so
            // a new code overwrites the old one.
            txtClient.SelectAll();txtClient.Focus();
        }

        private void txtClient_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Gradient.setWindow(sender, e);
        }

    }
}
