/*
 * A docked window showing a ranked list of symbols for the profile picked in cmbProfile. Refresh
 * empties the grid down to its header row, sends a request through Me.send and applies the color
 * scheme to the grid styles. The reply arrives later through update, which parses it into rows and
 * colors each change cell with a style that initStyle creates. A right-click selects the row under
 * the cursor and shows the context menu, and a double-click opens the order book for the current
 * row's symbol.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Selvaria
{
	public class Top25:BaseClassDocking  
	{
        /// <summary>
        /// Both fields are static, so every Top25 window shares these scratch variables while
        /// styling cells.
        /// </summary>
        private static C1.Win.C1FlexGrid.CellStyle cs;
        private static C1.Win.C1FlexGrid.CellRange rg;
        private IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
        private Panel grp1;
        private Button cmdRefresh;
        public ComboBox cmbProfile;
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

        /// <summary>
        /// Me must be set before any handler runs, because sending, styling and opening the order
        /// book all go through it.
        /// </summary>
        public Top25(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Keeping only row 0, the fixed header, clears the old results while the reply is
            // pending.
            grdClientList.Rows.Count = 1;
            // The profile text is uppercased, so choosing "Gainers" sends "~T25|GAINERS$".
            Me.send(string.Format("~T25|{0}$", cmbProfile.Text.ToUpper()));
            initStyle();
        }

        private void initStyle()
        {
            // Convert.ToInt16 rounds the font size, so a size of 9.75 becomes 10 and rows are at
            // least 20 high.
            grdClientList.Rows.MinSize = Convert.ToInt16(Me.colorScheme.oFont.Size) + 10;
            // update gives "changeB" (positive color) to non-negative changes and "changeA"
            // (negative color) to negative ones.
            cs = grdClientList.Styles.Add("changeB");
            cs.ForeColor = Me.colorScheme.ChangePositive.Fore;
            cs.Font = Me.colorScheme.oFont;
            cs = grdClientList.Styles.Add("changeA");
            cs.ForeColor = Me.colorScheme.ChangeNegative.Fore;
            cs.Font = Me.colorScheme.oFont;
            cs = grdClientList.Styles.Add("change0");
            cs.ForeColor = Me.colorScheme.ChangeZero.Fore;
            cs.Font = Me.colorScheme.oFont;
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

        /// <summary>
        /// readData holds records split by '*', and each record holds fields split by '|': symbol,
        /// change, previous close, last price, volume, trades. Empty records are dropped, and
        /// record i goes to row i + 1 so the header stays in row 0. For example,
        /// "ABC|-1.5|10|8.5|1000|12*" fills one row, and its change cell gets "changeA". A short or
        /// non-numeric record throws; the empty catch then stops filling at that record, and rows
        /// before it keep their new values.
        /// </summary>
        public void update(string readData)
        {
            // Takes lockObject first, then the grid.
            lock (lockObject)
            {
                lock (grdClientList)
                {
                    try
                    {
                        string[] records = readData.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
                        grdClientList.Rows.Count = records.Length + 1;
                        for (int i = 0; i < records.Length; i++)
                        {
                            string[] fields = records[i].Split('|');
                            grdClientList[i + 1, 0] = fields[0];
                            grdClientList[i + 1, "CHANGE"] = Convert.ToDouble(fields[1]);
                            grdClientList[i + 1, "PClose"] = Convert.ToDouble(fields[2]);
                            grdClientList[i + 1, "LastPrice"] = Convert.ToDouble(fields[3]);
                            grdClientList[i + 1, "Volume"] = Convert.ToInt32(fields[4]);
                            grdClientList[i + 1, "Trades"] = Convert.ToInt32(fields[5]);
                            // The sign is read from the raw text, so "0" or "0.00" gets the
                            // positive style.
                            if (fields[1].Contains("-"))
                            {
                                rg = grdClientList.GetCellRange(i + 1, grdClientList.Cols["CHANGE"].Index);
                                rg.Style = grdClientList.Styles["changeA"];
                            }
                            else
                            {
                                rg = grdClientList.GetCellRange(i + 1, grdClientList.Cols["CHANGE"].Index);
                                rg.Style = grdClientList.Styles["changeB"];
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        private void grdClientList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo ht;
            ht = grdClientList.HitTest(e.X, e.Y);
            // Row 0 is the header and never opens the order book, nor does the blank area (-1).
            if (ht.Row > 0)
            {
                int column = ht.Column;
                // Clicks on the "Symbol" or "MKT" columns are ignored. The symbol comes from the
                // grid's current row and is opened with "REG".
                if (grdClientList.Cols[column].Name != "Symbol" && grdClientList.Cols[column].Name != "MKT")
                {
                    string sym = grdClientList[grdClientList.Row, "SYMBOL"].ToString();
                    Me.OpenMBO(sym, "REG");
                }
            }
        }

        private void grdClientList_MouseClick(object sender, MouseEventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo ht;
            ht = grdClientList.HitTest(e.X, e.Y);
            // The selection moves to the clicked row first, so the current row matches the row the
            // menu opened on.
            if (ht.Row > 0 && e.Button == MouseButtons.Right)
            {
                grdClientList.Row = ht.Row;
                menuMarketWatch.Show(grdClientList, e.Location);
            }
        }

        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        private void Top25_Load(object sender, EventArgs e)
        {
            setLoginRights(null, cmdRefresh);
        }

        #region Designer Code

        /// <summary>
        /// components owns the context menu, because the menu was created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Column layout and cell styles load from the form's resources, and the profile list
        /// starts on "Volume".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Top25));
            this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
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
            this.cmbProfile = new System.Windows.Forms.ComboBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
            this.menuMarketWatch.SuspendLayout();
            this.grp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdClientList
            // 
            this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdClientList.AllowEditing = false;
            this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.grdClientList.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
            this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdClientList.ExtendLastCol = true;
            this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdClientList.Location = new System.Drawing.Point(0, 31);
            this.grdClientList.Name = "grdClientList";
            this.grdClientList.Rows.Count = 2;
            this.grdClientList.ScrollTips = true;
            this.grdClientList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdClientList.ShowCursor = true;
            this.grdClientList.ShowSort = false;
            this.grdClientList.Size = new System.Drawing.Size(720, 242);
            this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
            this.grdClientList.TabIndex = 15;
            this.grdClientList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdClientList_MouseClick);
            this.grdClientList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdClientList_MouseDoubleClick);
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
            this.grp1.Controls.Add(this.cmbProfile);
            this.grp1.Controls.Add(this.cmdRefresh);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(720, 31);
            this.grp1.TabIndex = 16;
            this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
            // 
            // cmbProfile
            // 
            this.cmbProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProfile.FormattingEnabled = true;
            this.cmbProfile.Items.AddRange(new object[] {
            "Volume",
            "Gainers",
            "Losers",
            "Upper",
            "Lower"});
            this.cmbProfile.Location = new System.Drawing.Point(12, 5);
            this.cmbProfile.MaxDropDownItems = 10;
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.Size = new System.Drawing.Size(136, 23);
            this.cmbProfile.TabIndex = 18;
            this.cmbProfile.Text = "Volume";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
            this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdRefresh.Location = new System.Drawing.Point(180, 5);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(85, 23);
            this.cmdRefresh.TabIndex = 17;
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.UseVisualStyleBackColor = false;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // Top25
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 273);
            this.Controls.Add(this.grdClientList);
            this.Controls.Add(this.grp1);
            this.Name = "Top25";
            this.Text = "Top 25";
            this.Load += new System.EventHandler(this.Top25_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
            this.menuMarketWatch.ResumeLayout(false);
            this.grp1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
