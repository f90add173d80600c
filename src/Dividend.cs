/*
 * Shows the entitlements held in the shared Main.ht_Dividend dictionary in a grid, one row per
 * entry below header row 0, and lets the user jump to a symbol typed in the filter box. update
 * rebuilds every data row under two locks, then reselects the typed symbol; pressing Enter in the
 * box runs the same search. initStyle takes row height, fonts and colours from Me.colorScheme;
 * cmdRefresh_Click calls it after dropping all data rows. A double-click on a data cell opens a
 * view for the selected row's symbol, and a right-click selects the row and shows the context
 * menu.
 */
#pragma warning disable 1591

namespace Selvaria
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using System.Linq;

    public partial class Dividend : BaseClassDocking
    {
        /// <summary>
        /// Static, so every instance shares it; initStyle only uses it as a scratch reference while
        /// setting each style in turn.
        /// </summary>
        private static CellStyle cs;

        public Dividend(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void cmdRefresh_Click(object sender, System.EventArgs e)
        {
            // One row leaves only the header, so all entries disappear until the next update.
            grdClientList.Rows.Count = 1;
            initStyle();
        }

        private void initStyle()
        {
            // Minimum row height is the scheme font size rounded to a whole number plus 10, e.g. a
            // 9.75 point font rounds to 10 and gives 20.
            grdClientList.Rows.MinSize = Convert.ToInt16(Me.colorScheme.oFont.Size) + 10;

            // Named styles carry the scheme's foreground colours for positive, negative and zero
            // change.
            cs = grdClientList.Styles.Add("changeB");
            cs.ForeColor = Me.colorScheme.ChangePositive.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grdClientList.Styles.Add("changeA");
            cs.ForeColor = Me.colorScheme.ChangeNegative.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grdClientList.Styles.Add("change0");
            cs.ForeColor = Me.colorScheme.ChangeZero.Fore;
            cs.Font = Me.colorScheme.oFont;

            // Alternate rows take the scheme's Normal colours, and ordinary rows take its
            // Alternate colours.
            cs = grdClientList.Styles.Alternate;
            cs.ForeColor = Me.colorScheme.Normal.Fore;
            cs.BackColor = Me.colorScheme.Normal.Back;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            cs.Font = Me.colorScheme.oFont;

            cs = grdClientList.Styles.Normal;
            cs.ForeColor = Me.colorScheme.Alternate.Fore;
            cs.BackColor = Me.colorScheme.Alternate.Back;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grdClientList.Styles.Fixed;

            cs.Border.Color = Me.colorScheme.Outline.Fore;

            cs = grdClientList.Styles.Highlight;

            cs.Border.Color = Me.colorScheme.Outline.Fore;

            cs = grdClientList.Styles.Highlight;
            cs.BackColor = Me.colorScheme.Selected.Back;
            cs.Font = Me.colorScheme.oFont;
        }

        public void SetSymbol(string symbol)
        {
            this.txtSymbol.Text = symbol;
        }

        public void update(string readData)
        {
            lock (lockObject)
            {
                lock (this.grdClientList)
                {
                    try
                    {
                        // One grid row per dictionary entry plus the header, e.g. 3 entries give 4
                        // rows filled as rows 1 to 3 in enumeration order; an exception while
                        // filling is swallowed, so later rows keep what they held before.
                        this.grdClientList.Rows.Count = Main.ht_Dividend.Count + 1;
                        int row = 1;
                        foreach (KeyValuePair<string, Entitlement> pair in Main.ht_Dividend)
                        {
                            Entitlement entitlement = pair.Value;
                            this.grdClientList[row, "Symbol"] = entitlement.Symbol;
                            this.grdClientList[row, "Detail"] = entitlement.Decription;

                            // Symbols containing a hyphen get no ex-date; writing null clears a
                            // value left in this reused row by an earlier update.
                            if (entitlement.Symbol.Contains("-"))
                            {
                                this.grdClientList[row, "Ldate"] = entitlement.LstTrDate;
                                this.grdClientList[row, "Exdate"] = null;
                            }
                            else
                            {
                                this.grdClientList[row, "Ldate"] = entitlement.LstTrDate;
                                this.grdClientList[row, "Exdate"] = entitlement.ExDate;
                            }
                            row++;
                        }
                    }
                    catch { }

                    // The search only runs once the box holds at least three characters, e.g.
                    // "ABC" but not "AB".
                    if (this.txtSymbol.Text.Length > 2)
                    {
                        SearchSymbol();
                    }
                }
            }
        }

        private void grdClientList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HitTestInfo hit = grdClientList.HitTest(e.X, e.Y);

            // The header row, the blank area below the rows (row -1) and points beside the
            // columns (column -1) do nothing.
            if (hit.Row <= 0 || hit.Column < 0)
            {
                return;
            }

            int column = hit.Column;

            // Double-clicks on the Symbol or MKT column are ignored.
            if (grdClientList.Cols[column].Name == "Symbol" || grdClientList.Cols[column].Name == "MKT")
            {
                return;
            }

            // Reads the symbol from the selected row, which the first click of the double-click
            // has moved to the clicked row.
            string symbol = grdClientList[grdClientList.Row, "SYMBOL"].ToString();

            Me.OpenMBO(symbol, "REG");
        }

        private void grdClientList_MouseClick(object sender, MouseEventArgs e)
        {
            HitTestInfo hit = grdClientList.HitTest(e.X, e.Y);

            // A right-click on the header row shows no menu; data rows start at 1.
            if (hit.Row > 0 && e.Button == MouseButtons.Right)
            {
                // Selecting the row first lets the menu items act on the row that was
                // right-clicked.
                grdClientList.Row = hit.Row;
                this.menuMarketWatch.Show(grdClientList, e.Location);
            }
        }

        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            this.txtSymbol.Text = "";
        }

        private void txtSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by the Enter key.
            if (e.KeyChar == 13)
            {
                SearchSymbol();
            }
        }

        private void SearchSymbol()
        {
            // The loop does not stop at a match, so when a symbol appears twice the last matching
            // row ends up selected; the box's text is upper-cased, so the match is exact against
            // upper-case symbols.
            for (int row = 1; row < this.grdClientList.Rows.Count; row++)
            {
                if (this.grdClientList.Rows[row]["SYMBOL"].ToString() == this.txtSymbol.Text)
                {
                    this.grdClientList.Row = row;
                }
            }
        }

        private void Dividend_Load(object sender, System.EventArgs e)
        {
            this.setLoginRights(null, cmdClear);
        }
    }
}

#pragma warning restore 1591
