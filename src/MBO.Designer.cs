namespace Selvaria
{
    partial class MBO
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MBO));
            this.grdMboBuy = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.txtMarket = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNavTime = new System.Windows.Forms.Label();
            this.lblNav = new System.Windows.Forms.Label();
            this.lblChg = new System.Windows.Forms.Label();
            this.lblHChg = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblLower = new System.Windows.Forms.Label();
            this.lblUpper = new System.Windows.Forms.Label();
            this.lblLTP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mnuMarket = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuREG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuODL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFUT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIPO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSIF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSQR = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdMboBuy)).BeginInit();
            this.panel1.SuspendLayout();
            this.mnuMarket.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMboBuy
            // 
            this.grdMboBuy.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdMboBuy.AllowEditing = false;
            this.grdMboBuy.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdMboBuy.BackColor = System.Drawing.SystemColors.Window;
            this.grdMboBuy.ColumnInfo = resources.GetString("grdMboBuy.ColumnInfo");
            this.grdMboBuy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMboBuy.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdMboBuy.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdMboBuy.Location = new System.Drawing.Point(0, 32);
            this.grdMboBuy.Name = "grdMboBuy";
            this.grdMboBuy.Rows.Count = 12;
            this.grdMboBuy.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdMboBuy.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdMboBuy.Size = new System.Drawing.Size(389, 242);
            this.grdMboBuy.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdMboBuy.Styles"));
            this.grdMboBuy.TabIndex = 24;
            this.grdMboBuy.TabStop = false;
            this.grdMboBuy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdMboBuy_MouseClick);
            this.grdMboBuy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdMboBuy_MouseDoubleClick);
            this.grdMboBuy.Resize += new System.EventHandler(this.grdMboBuy_Resize);
            // 
            // txtSymbol
            // 
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(35, 5);
            this.txtSymbol.MaximumSize = new System.Drawing.Size(85, 23);
            this.txtSymbol.MinimumSize = new System.Drawing.Size(85, 23);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(85, 21);
            this.txtSymbol.TabIndex = 22;
            this.txtSymbol.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            this.txtSymbol.Enter += new System.EventHandler(this.txtSymbol_Enter);
            this.txtSymbol.Leave += new System.EventHandler(this.txtSymbol_Leave);
            // 
            // txtMarket
            // 
            this.txtMarket.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMarket.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMarket.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMarket.Location = new System.Drawing.Point(3, 5);
            this.txtMarket.Name = "txtMarket";
            this.txtMarket.Size = new System.Drawing.Size(30, 21);
            this.txtMarket.TabIndex = 19;
            this.txtMarket.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmbMarket_MouseClick);
            this.txtMarket.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNavTime);
            this.panel1.Controls.Add(this.lblNav);
            this.panel1.Controls.Add(this.lblChg);
            this.panel1.Controls.Add(this.lblHChg);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.lblLower);
            this.panel1.Controls.Add(this.lblUpper);
            this.panel1.Controls.Add(this.lblLTP);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtMarket);
            this.panel1.Controls.Add(this.txtSymbol);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 32);
            this.panel1.TabIndex = 23;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lblNavTime
            // 
            this.lblNavTime.BackColor = System.Drawing.Color.Transparent;
            this.lblNavTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNavTime.Location = new System.Drawing.Point(269, 17);
            this.lblNavTime.Name = "lblNavTime";
            this.lblNavTime.Size = new System.Drawing.Size(70, 14);
            this.lblNavTime.TabIndex = 101;
            this.lblNavTime.Text = " ";
            this.lblNavTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNav
            // 
            this.lblNav.BackColor = System.Drawing.Color.Transparent;
            this.lblNav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNav.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNav.ForeColor = System.Drawing.Color.Blue;
            this.lblNav.Location = new System.Drawing.Point(269, 2);
            this.lblNav.Name = "lblNav";
            this.lblNav.Size = new System.Drawing.Size(70, 14);
            this.lblNav.TabIndex = 99;
            this.lblNav.Text = " ";
            this.lblNav.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblChg
            // 
            this.lblChg.BackColor = System.Drawing.Color.Transparent;
            this.lblChg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChg.Location = new System.Drawing.Point(219, 16);
            this.lblChg.Name = "lblChg";
            this.lblChg.Size = new System.Drawing.Size(45, 14);
            this.lblChg.TabIndex = 98;
            this.lblChg.Text = " ";
            this.lblChg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHChg
            // 
            this.lblHChg.AutoSize = true;
            this.lblHChg.BackColor = System.Drawing.Color.Transparent;
            this.lblHChg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHChg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHChg.Location = new System.Drawing.Point(188, 16);
            this.lblHChg.Name = "lblHChg";
            this.lblHChg.Size = new System.Drawing.Size(30, 14);
            this.lblHChg.TabIndex = 97;
            this.lblHChg.Text = "CHG";
            this.lblHChg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Green;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(123, 1);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(18, 14);
            this.label20.TabIndex = 96;
            this.label20.Text = "▲";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(123, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 14);
            this.label8.TabIndex = 95;
            this.label8.Text = "▼";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLower
            // 
            this.lblLower.BackColor = System.Drawing.Color.Transparent;
            this.lblLower.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLower.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLower.ForeColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.lblLower.Location = new System.Drawing.Point(142, 16);
            this.lblLower.Name = "lblLower";
            this.lblLower.Size = new System.Drawing.Size(45, 14);
            this.lblLower.TabIndex = 28;
            this.lblLower.Text = " ";
            this.lblLower.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUpper
            // 
            this.lblUpper.BackColor = System.Drawing.Color.Transparent;
            this.lblUpper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblUpper.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpper.ForeColor = System.Drawing.Color.Green;
            this.lblUpper.Location = new System.Drawing.Point(142, 1);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(45, 14);
            this.lblUpper.TabIndex = 27;
            this.lblUpper.Text = " ";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLTP
            // 
            this.lblLTP.BackColor = System.Drawing.Color.Transparent;
            this.lblLTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLTP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLTP.ForeColor = System.Drawing.Color.Blue;
            this.lblLTP.Location = new System.Drawing.Point(219, 1);
            this.lblLTP.Name = "lblLTP";
            this.lblLTP.Size = new System.Drawing.Size(45, 14);
            this.lblLTP.TabIndex = 26;
            this.lblLTP.Text = " ";
            this.lblLTP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(188, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 14);
            this.label3.TabIndex = 23;
            this.label3.Text = "LTP";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuMarket
            // 
            this.mnuMarket.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuREG,
            this.mnuODL,
            this.mnuFUT,
            this.mnuIPO,
            this.mnuSIF,
            this.mnuSQR});
            this.mnuMarket.Name = "nmuMarket";
            this.mnuMarket.Size = new System.Drawing.Size(98, 136);
            // 
            // mnuREG
            // 
            this.mnuREG.Name = "mnuREG";
            this.mnuREG.Size = new System.Drawing.Size(97, 22);
            this.mnuREG.Text = "REG";
            this.mnuREG.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // mnuODL
            // 
            this.mnuODL.Name = "mnuODL";
            this.mnuODL.Size = new System.Drawing.Size(97, 22);
            this.mnuODL.Text = "ODL";
            this.mnuODL.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // mnuFUT
            // 
            this.mnuFUT.Name = "mnuFUT";
            this.mnuFUT.Size = new System.Drawing.Size(97, 22);
            this.mnuFUT.Text = "FUT";
            this.mnuFUT.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // mnuIPO
            // 
            this.mnuIPO.Name = "mnuIPO";
            this.mnuIPO.Size = new System.Drawing.Size(97, 22);
            this.mnuIPO.Text = "IPO";
            this.mnuIPO.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // mnuSIF
            // 
            this.mnuSIF.Name = "mnuSIF";
            this.mnuSIF.Size = new System.Drawing.Size(97, 22);
            this.mnuSIF.Text = "SIF";
            this.mnuSIF.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // mnuSQR
            // 
            this.mnuSQR.Name = "mnuSQR";
            this.mnuSQR.Size = new System.Drawing.Size(97, 22);
            this.mnuSQR.Text = "SQR";
            this.mnuSQR.Click += new System.EventHandler(this.mnuMarket_click);
            // 
            // MBO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 274);
            this.Controls.Add(this.grdMboBuy);
            this.Controls.Add(this.panel1);
            this.Name = "MBO";
            this.Text = "Market By Order";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MBO_FormClosing);
            this.Load += new System.EventHandler(this.MBO_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdMboBuy)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.mnuMarket.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private C1.Win.C1FlexGrid.C1FlexGrid grdMboBuy;
        private System.Windows.Forms.TextBox txtMarket;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLower;
        private System.Windows.Forms.Label lblUpper;
        protected System.Windows.Forms.Label label20;
        protected System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblLTP;
        private System.Windows.Forms.Label lblChg;
        private System.Windows.Forms.Label lblHChg;
        private System.Windows.Forms.Label lblNavTime;
        private System.Windows.Forms.Label lblNav;
        private System.Windows.Forms.ContextMenuStrip mnuMarket;
        private System.Windows.Forms.ToolStripMenuItem mnuREG;
        private System.Windows.Forms.ToolStripMenuItem mnuODL;
        private System.Windows.Forms.ToolStripMenuItem mnuFUT;
        private System.Windows.Forms.ToolStripMenuItem mnuIPO;
        private System.Windows.Forms.ToolStripMenuItem mnuSIF;
        private System.Windows.Forms.ToolStripMenuItem mnuSQR;
    }
}
