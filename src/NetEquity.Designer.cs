namespace Selvaria
{
    partial class NetEquity
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetEquity));
            this.txtClient = new System.Windows.Forms.TextBox();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.lblClient = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblNetLiquid = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grdMargin1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.grdNew = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMargin1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNew)).BeginInit();
            this.SuspendLayout();
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClient.Location = new System.Drawing.Point(46, 3);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(76, 20);
            this.txtClient.TabIndex = 15;
            this.txtClient.Enter += new System.EventHandler(this.txtClient_Enter);
            this.txtClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClient_KeyPress);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
            this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdRefresh.Location = new System.Drawing.Point(128, 2);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(75, 21);
            this.cmdRefresh.TabIndex = 16;
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.UseVisualStyleBackColor = false;
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // lblClient
            // 
            this.lblClient.AutoSize = true;
            this.lblClient.BackColor = System.Drawing.Color.Transparent;
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.Location = new System.Drawing.Point(3, 6);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(39, 13);
            this.lblClient.TabIndex = 21;
            this.lblClient.Text = "Client";
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMessage.Location = new System.Drawing.Point(207, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(152, 15);
            this.lblMessage.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblClient);
            this.panel1.Controls.Add(this.cmdRefresh);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.txtClient);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 26);
            this.panel1.TabIndex = 23;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblNetLiquid});
            this.statusStrip1.Location = new System.Drawing.Point(0, 368);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(392, 25);
            this.statusStrip1.TabIndex = 24;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblNetLiquid
            // 
            this.lblNetLiquid.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNetLiquid.Name = "lblNetLiquid";
            this.lblNetLiquid.Size = new System.Drawing.Size(67, 20);
            this.lblNetLiquid.Text = "Net Worth";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(392, 342);
            this.tabControl1.TabIndex = 34;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdMargin1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(384, 316);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "View 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grdNew);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(384, 316);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "View 2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grdMargin1
            // 
            this.grdMargin1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdMargin1.AllowEditing = false;
            this.grdMargin1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
            this.grdMargin1.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdMargin1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdMargin1.AutoResize = false;
            this.grdMargin1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grdMargin1.ColumnInfo = resources.GetString("grdMargin1.ColumnInfo");
            this.grdMargin1.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdMargin1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMargin1.ExtendLastCol = true;
            this.grdMargin1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdMargin1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdMargin1.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdMargin1.Location = new System.Drawing.Point(0, 0);
            this.grdMargin1.Name = "grdMargin1";
            this.grdMargin1.Rows.Count = 16;
            this.grdMargin1.Rows.Fixed = 0;
            this.grdMargin1.ScrollTips = true;
            this.grdMargin1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.grdMargin1.ShowSort = false;
            this.grdMargin1.Size = new System.Drawing.Size(384, 316);
            this.grdMargin1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdMargin1.Styles"));
            this.grdMargin1.TabIndex = 18;
            this.grdMargin1.Tree.Indent = 17;
            // 
            // grdNew
            // 
            this.grdNew.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdNew.AllowEditing = false;
            this.grdNew.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.grdNew.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdNew.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grdNew.ColumnInfo = resources.GetString("grdNew.ColumnInfo");
            this.grdNew.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNew.ExtendLastCol = true;
            this.grdNew.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.grdNew.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdNew.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdNew.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdNew.Location = new System.Drawing.Point(0, 0);
            this.grdNew.Name = "grdNew";
            this.grdNew.Rows.Count = 12;
            this.grdNew.Rows.Fixed = 0;
            this.grdNew.ScrollTips = true;
            this.grdNew.ShowCursor = true;
            this.grdNew.ShowSort = false;
            this.grdNew.Size = new System.Drawing.Size(384, 316);
            this.grdNew.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdNew.Styles"));
            this.grdNew.TabIndex = 34;
            // 
            // NetEquity
            // 
            this.AcceptButton = this.cmdRefresh;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 393);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "NetEquity";
            this.Text = "Net Equity / Exposure Equation";
            this.Activated += new System.EventHandler(this.NetEquity_Activated);
            this.Load += new System.EventHandler(this.NetEquity_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMargin1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNew)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Button cmdRefresh;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblNetLiquid;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private C1.Win.C1FlexGrid.C1FlexGrid grdMargin1;
        private System.Windows.Forms.TabPage tabPage2;
        private C1.Win.C1FlexGrid.C1FlexGrid grdNew;
       
    }
}
