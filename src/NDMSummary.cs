/*
 * Fills a trade grid from an HTML page at the NDMSummaryUrl setting. Pressing Refresh clears the
 * grid and reapplies colors from the Main instance's color scheme through initStyle. It then
 * downloads the page and cuts out two table bodies: the first one on the page, and the first one
 * inside the panel whose data-name is "pending". These are flattened into '*'-ended records of
 * '|'-separated fields, which are written into named columns. The Load handler passes the refresh
 * button to setLoginRights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Net;

namespace Selvaria
{
    public class NDMSummary : BaseClassDocking
    {
        DateTime oDateTime;
        /// <summary>
        /// Static, so one reference is shared by every instance; initStyle only uses it as a
        /// scratch holder while it sets up each style in turn.
        /// </summary>
        private static CellStyle cs;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid grd;
        private Panel grp1;
        private Button cmdRefresh;
        private ContextMenuStrip menuMarketWatch;
        private ToolStripMenuItem mnuMBO;
        private ToolStripMenuItem mnuMBP;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuGraphIntraday;
        private ToolStripMenuItem mnuGraphHistory;
        private ToolStripMenuItem mnuGraphAdvance;
        private ToolStripMenuItem mnuGraphFunda;
        private ToolStripMenuItem mnuPriceHistory;
        private ToolStripMenuItem mnuPivotPoint;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuHeader;
        #region General

        /// <summary>
        /// Me must be set before any refresh, because initStyle reads colorScheme from it.
        /// </summary>
        public NDMSummary(Main me)
        {
            Me = me;
            InitializeComponent();

            oDateTime = DateTime.Now.AddDays(-1);
        }
        #endregion

        #region GUI Related
        /// <summary>
        /// The button is disabled for the whole download and parse. Because the catch handler shows
        /// the error and does not rethrow, the button is enabled again whether or not parsing
        /// succeeds.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves only the header row, so a failed download shows an empty grid rather than
                // stale rows.
                grd.Rows.Count = 1;
                initStyle();

                cmdRefresh.Enabled = false;
                
                string acceptedPart = "";
                string pendingPart = "";
                using (WebClient webClient = new WebClient())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    ServicePointManager.DefaultConnectionLimit = 9999;
                    // Appending "?" and a random integer makes each request URL differ. Both parts
                    // start as the same page text and are cut down separately.
                    pendingPart = acceptedPart = webClient.DownloadString(Selvaria.Properties.Settings.Default.NDMSummaryUrl + "?" + new Random().Next().ToString());
                }
                // Keeps the text from the first opening tbody up to, but not including, the first
                // "</tbody>". A page without either marker makes IndexOf return -1 and Substring
                // throws.
                acceptedPart = acceptedPart.Substring(acceptedPart.IndexOf("<tbody class=\"tbl__body\">"), (acceptedPart.IndexOf("</tbody>") - acceptedPart.IndexOf("<tbody class=\"tbl__body\">")));
                // After these replacements, "<tr><td>A</td><td>B</td></tr>" becomes "A|B*": each
                // row ends with '*' and each cell boundary is '|'.
                acceptedPart = acceptedPart.Replace("<tbody class=\"tbl__body\"><tr><td>", "");
                acceptedPart = acceptedPart.Replace("<tr><td>", "");
                acceptedPart = acceptedPart.Replace(" class=\"center\"", "");
                acceptedPart = acceptedPart.Replace(" class=\"right\"", "");
                acceptedPart = acceptedPart.Replace("</td></tr>", "*");
                acceptedPart = acceptedPart.Replace("</td><td>", "|");
                // Drops everything before the pending panel, so the next IndexOf finds the table
                // body inside that panel rather than the first one on the page.
                pendingPart = pendingPart.Substring(pendingPart.IndexOf("<div class=\"tabs__panel\" data-name=\"pending\">"), pendingPart.Length - pendingPart.IndexOf("<div class=\"tabs__panel\" data-name=\"pending\">"));
                pendingPart = pendingPart.Substring(pendingPart.IndexOf("<tbody class=\"tbl__body\">"), (pendingPart.IndexOf("</tbody>") - pendingPart.IndexOf("<tbody class=\"tbl__body\">")));
                pendingPart = pendingPart.Replace("<tbody class=\"tbl__body\"><tr><td>", "");
                pendingPart = pendingPart.Replace("<tr><td>", "");
                pendingPart = pendingPart.Replace(" class=\"center\"", "");
                pendingPart = pendingPart.Replace(" class=\"right\"", "");
                pendingPart = pendingPart.Replace("</td></tr>", "*");
                pendingPart = pendingPart.Replace("</td><td>", "|");
                // Each record ends with '*', so Split leaves a final element after the last '*'
                // that is not a record. The loop stops one short to skip it.
                String[] records = (acceptedPart + pendingPart).Split('*');
                // Row 0 is the header, so records.Length rows give room for records.Length - 1 records
                // starting at row 1.
                grd.Rows.Count = records.Length;
                for (int i = 0; i < records.Length - 1; i++)
                {
                    String[] fields = records[i].Split('|');
                    // Field 1 holds buyer and seller joined by the "(-)" marker. Removing "(+)"
                    // and turning "(-)" into '|' splits them. Example: "AB(+)(-)CD" gives "AB" and
                    // "CD". A record without "(-)" has no buyerSeller[1] and throws.
                    fields[1] = fields[1].Replace("(+)", "");
                    fields[1] = fields[1].Replace("(-)", "|");
                    String[] buyerSeller = fields[1].Split('|');
                    // Fields map by position: 5 Time, 2 Symbol, 7 Volume, 8 Rate, 3 Ticket, 6
                    // Settlement, 4 status; field 0 is not shown. A record with fewer than nine
                    // fields throws.
                    grd[i+1, "Time"] = fields[5];
                    grd[i + 1, "Symbol"] = fields[2];
                    grd[i + 1, "Volume"] = fields[7];
                    grd[i + 1, "Rate"] = fields[8];
                    grd[i + 1, "Buyer"] = buyerSeller[0];
                    grd[i + 1, "Seller"] = buyerSeller[1];
                    grd[i + 1, "Ticket"] = fields[3];
                    grd[i + 1, "Settlement"] = fields[6];
                    grd[i + 1, "status"] = fields[4];
                    // The row style is looked up by the status text. Only "Pending" and "Accepted"
                    // match the colored styles that initStyle adds.
                    grd.Rows[i + 1].Style = grd.Styles[fields[4]];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            cmdRefresh.Enabled = true;
        }

        /// <summary>
        /// Runs on every refresh, so color-scheme changes in Main show up on the next Refresh. The
        /// minimum row height is the font size rounded to a whole number plus 10; for example, 9.75
        /// rounds to 10, giving 20.
        /// </summary>
        private void initStyle()
        {
            //Set Grid Row Height
            grd.Rows.MinSize = Convert.ToInt16(Me.colorScheme.oFont.Size) + 10;

            cs = grd.Styles.Add("Pending");
            cs.ForeColor = Me.colorScheme.FontSell.Fore;
            cs.Font = Me.colorScheme.oFont;
            cs = grd.Styles.Add("Accepted");
            cs.ForeColor = Me.colorScheme.FontBuy.Fore;
            cs.Font = Me.colorScheme.oFont;
            cs = grd.Styles.Add("change0");
            cs.ForeColor = Me.colorScheme.ChangeZero.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grd.Styles.Alternate;
            cs.ForeColor = Me.colorScheme.Normal.Fore;
            cs.BackColor = Me.colorScheme.Normal.Back;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grd.Styles.Normal;
            cs.ForeColor = Me.colorScheme.Alternate.Fore;
            cs.BackColor = Me.colorScheme.Alternate.Back;
            cs.Border.Color = Me.colorScheme.Outline.Fore;
            cs.Font = Me.colorScheme.oFont;

            cs = grd.Styles.Fixed;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            // Highlight is set up in two steps, first the outline border color and then the
            // selected background and font; both apply to the same style.
            cs = grd.Styles.Highlight;
            cs.Border.Color = Me.colorScheme.Outline.Fore;

            cs = grd.Styles.Highlight;
            cs.BackColor = Me.colorScheme.Selected.Back;
            cs.Font = Me.colorScheme.oFont;
        }
        #endregion

        /// <summary>
        /// Painting of the top panel is handed to Main.setGradient.
        /// </summary>
        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        /// <summary>
        /// Hands the refresh button to setLoginRights when the form loads.
        /// </summary>
        private void Top25_Load(object sender, EventArgs e)
        {
            setLoginRights(null, cmdRefresh);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container only on explicit disposal, then always lets the base
        /// class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NDMSummary));
            this.grd = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.menuMarketWatch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMBO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMBP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGraphIntraday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraphHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraphAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraphFunda = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPriceHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPivotPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.grp1 = new System.Windows.Forms.Panel();
            this.cmdRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.menuMarketWatch.SuspendLayout();
            this.grp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grd
            // 
            this.grd.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grd.AllowEditing = false;
            this.grd.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.grd.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.grd.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grd.ColumnInfo = resources.GetString("grd.ColumnInfo");
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.ExtendLastCol = true;
            this.grd.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.grd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grd.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Always;
            this.grd.Location = new System.Drawing.Point(0, 31);
            this.grd.Name = "grd";
            this.grd.Rows.Count = 2;
            this.grd.ScrollTips = true;
            this.grd.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grd.ShowCursor = true;
            this.grd.ShowSort = false;
            this.grd.Size = new System.Drawing.Size(1064, 416);
            this.grd.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grd.Styles"));
            this.grd.TabIndex = 15;
            // 
            // menuMarketWatch
            // 
            this.menuMarketWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMBO,
            this.mnuMBP,
            this.toolStripSeparator1,
            this.mnuGraphIntraday,
            this.mnuGraphHistory,
            this.mnuGraphAdvance,
            this.mnuGraphFunda,
            this.mnuPriceHistory,
            this.mnuPivotPoint,
            this.toolStripSeparator2,
            this.mnuHeader});
            this.menuMarketWatch.Name = "menuMarketWatch";
            this.menuMarketWatch.Size = new System.Drawing.Size(199, 214);
            // 
            // mnuMBO
            // 
            this.mnuMBO.Image = global::Selvaria.Properties.Resources.Statement24;
            this.mnuMBO.Name = "mnuMBO";
            this.mnuMBO.Size = new System.Drawing.Size(198, 22);
            this.mnuMBO.Text = "Market By Order (MBO)";
            // 
            // mnuMBP
            // 
            this.mnuMBP.Image = global::Selvaria.Properties.Resources.Statement24;
            this.mnuMBP.Name = "mnuMBP";
            this.mnuMBP.Size = new System.Drawing.Size(198, 22);
            this.mnuMBP.Text = "Market By Price (MBP)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuGraphIntraday
            // 
            this.mnuGraphIntraday.Image = global::Selvaria.Properties.Resources.GraphI;
            this.mnuGraphIntraday.Name = "mnuGraphIntraday";
            this.mnuGraphIntraday.Size = new System.Drawing.Size(198, 22);
            this.mnuGraphIntraday.Text = "Graph-Intraday";
            // 
            // mnuGraphHistory
            // 
            this.mnuGraphHistory.Image = global::Selvaria.Properties.Resources.cht2;
            this.mnuGraphHistory.Name = "mnuGraphHistory";
            this.mnuGraphHistory.Size = new System.Drawing.Size(198, 22);
            this.mnuGraphHistory.Text = "Graph-History";
            // 
            // mnuGraphAdvance
            // 
            this.mnuGraphAdvance.Image = global::Selvaria.Properties.Resources.cht4;
            this.mnuGraphAdvance.Name = "mnuGraphAdvance";
            this.mnuGraphAdvance.Size = new System.Drawing.Size(198, 22);
            this.mnuGraphAdvance.Text = "Graph-Technical";
            // 
            // mnuGraphFunda
            // 
            this.mnuGraphFunda.Image = global::Selvaria.Properties.Resources.cht4;
            this.mnuGraphFunda.Name = "mnuGraphFunda";
            this.mnuGraphFunda.Size = new System.Drawing.Size(198, 22);
            this.mnuGraphFunda.Text = "Graph-Fundamental";
            // 
            // mnuPriceHistory
            // 
            this.mnuPriceHistory.Image = ((System.Drawing.Image)(resources.GetObject("mnuPriceHistory.Image")));
            this.mnuPriceHistory.Name = "mnuPriceHistory";
            this.mnuPriceHistory.Size = new System.Drawing.Size(198, 22);
            this.mnuPriceHistory.Text = "Price History";
            // 
            // mnuPivotPoint
            // 
            this.mnuPivotPoint.Name = "mnuPivotPoint";
            this.mnuPivotPoint.Size = new System.Drawing.Size(198, 22);
            this.mnuPivotPoint.Text = "Pivot Point";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuHeader
            // 
            this.mnuHeader.Checked = true;
            this.mnuHeader.CheckOnClick = true;
            this.mnuHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuHeader.Name = "mnuHeader";
            this.mnuHeader.Size = new System.Drawing.Size(198, 22);
            this.mnuHeader.Text = "Header";
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.cmdRefresh);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(1064, 31);
            this.grp1.TabIndex = 16;
            this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
            this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdRefresh.Location = new System.Drawing.Point(4, 4);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(85, 23);
            this.cmdRefresh.TabIndex = 17;
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.UseVisualStyleBackColor = false;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // NDMSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1064, 447);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.grp1);
            this.Name = "NDMSummary";
            this.Text = "NDM Summary";
            this.Load += new System.EventHandler(this.Top25_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.menuMarketWatch.ResumeLayout(false);
            this.grp1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
