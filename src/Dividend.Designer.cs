using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Drawing;

#pragma warning disable 1591

namespace Selvaria
{
    public partial class Dividend
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dividend));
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdClear = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
            this.menuMarketWatch.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdClientList
            // 
            this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdClientList.AllowEditing = false;
            this.grdClientList.AllowMerging = ((C1.Win.C1FlexGrid.AllowMergingEnum)(((C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly | C1.Win.C1FlexGrid.AllowMergingEnum.Spill)
                        | C1.Win.C1FlexGrid.AllowMergingEnum.Nodes)));
            this.grdClientList.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromCursor;
            this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
            this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdClientList.ExtendLastCol = true;
            this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdClientList.Location = new System.Drawing.Point(0, 31);
            this.grdClientList.Name = "grdClientList";
            this.grdClientList.Rows.Count = 2;
            this.grdClientList.ScrollTips = true;
            this.grdClientList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdClientList.ShowCursor = true;
            this.grdClientList.ShowSort = false;
            this.grdClientList.Size = new System.Drawing.Size(658, 406);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdClear);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtSymbol);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(658, 31);
            this.panel1.TabIndex = 16;
            // 
            // cmdClear
            // 
            this.cmdClear.BackColor = System.Drawing.Color.Transparent;
            this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClear.Location = new System.Drawing.Point(220, 4);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(61, 23);
            this.cmdClear.TabIndex = 16;
            this.cmdClear.Text = "&Clear";
            this.cmdClear.UseVisualStyleBackColor = false;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(7, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Filter  Symbol";
            // 
            // txtSymbol
            // 
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(96, 6);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(120, 20);
            this.txtSymbol.TabIndex = 14;
            this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSymbol_KeyPress);
            // 
            // Dividend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 437);
            this.Controls.Add(this.grdClientList);
            this.Controls.Add(this.panel1);
            this.Name = "Dividend";
            this.Text = "Dividend/Bonus/Right";
            this.Load += new System.EventHandler(this.Dividend_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
            this.menuMarketWatch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private C1FlexGrid grdClientList;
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
        private ToolStripMenuItem mnuHeader;
        private ToolStripSeparator toolStripSeparator2;
        private Panel panel1;
        private Label label2;
        private TextBox txtSymbol;
        private Button cmdClear;
    }
}

#pragma warning restore 1591
