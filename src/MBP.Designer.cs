namespace Selvaria
{
    partial class MBP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MBP));
            this.grdMboBuy = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.txtMarket = new System.Windows.Forms.TextBox();
            this.mnuMarket = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuREG = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuODL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFUT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIPO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSIF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSQR = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNavTime = new System.Windows.Forms.Label();
            this.lblNav = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblChg = new System.Windows.Forms.Label();
            this.lblHChg = new System.Windows.Forms.Label();
            this.lblLower = new System.Windows.Forms.Label();
            this.lblUpper = new System.Windows.Forms.Label();
            this.lblLTP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdMboBuy)).BeginInit();
            this.mnuMarket.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.grdMboBuy.Location = new System.Drawing.Point(0, 33);
            this.grdMboBuy.Name = "grdMboBuy";
            this.grdMboBuy.Rows.Count = 12;
            this.grdMboBuy.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdMboBuy.ShowSort = false;
            this.grdMboBuy.Size = new System.Drawing.Size(347, 235);
            this.grdMboBuy.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdMboBuy.Styles"));
            this.grdMboBuy.TabIndex = 24;
            this.grdMboBuy.Resize += new System.EventHandler(this.grdMboBuy_Resize);
            // 
            // txtSymbol
            // 
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(35, 5);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(85, 21);
            this.txtSymbol.TabIndex = 19;
            this.txtSymbol.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            this.txtSymbol.Enter += new System.EventHandler(this.txtSymbol_Enter);
            this.txtSymbol.Leave += new System.EventHandler(this.txtSymbol_Leave);
            // 
            // txtMarket
            // 
            this.txtMarket.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMarket.ContextMenuStrip = this.mnuMarket;
            this.txtMarket.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMarket.Location = new System.Drawing.Point(1, 5);
            this.txtMarket.Name = "txtMarket";
            this.txtMarket.Size = new System.Drawing.Size(32, 21);
            this.txtMarket.TabIndex = 22;
            this.txtMarket.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmbMarket_MouseClick);
            this.txtMarket.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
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
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNavTime);
            this.panel1.Controls.Add(this.lblNav);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblChg);
            this.panel1.Controls.Add(this.lblHChg);
            this.panel1.Controls.Add(this.lblLower);
            this.panel1.Controls.Add(this.lblUpper);
            this.panel1.Controls.Add(this.lblLTP);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtMarket);
            this.panel1.Controls.Add(this.txtSymbol);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 33);
            this.panel1.TabIndex = 26;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lblNavTime
            // 
            this.lblNavTime.BackColor = System.Drawing.Color.Transparent;
            this.lblNavTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNavTime.Location = new System.Drawing.Point(271, 17);
            this.lblNavTime.Name = "lblNavTime";
            this.lblNavTime.Size = new System.Drawing.Size(70, 14);
            this.lblNavTime.TabIndex = 108;
            this.lblNavTime.Text = " ";
            this.lblNavTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNav
            // 
            this.lblNav.BackColor = System.Drawing.Color.Transparent;
            this.lblNav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNav.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNav.ForeColor = System.Drawing.Color.Blue;
            this.lblNav.Location = new System.Drawing.Point(271, 2);
            this.lblNav.Name = "lblNav";
            this.lblNav.Size = new System.Drawing.Size(70, 14);
            this.lblNav.TabIndex = 107;
            this.lblNav.Text = " ";
            this.lblNav.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(122, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 14);
            this.label1.TabIndex = 106;
            this.label1.Text = "▲";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(122, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 14);
            this.label2.TabIndex = 105;
            this.label2.Text = "▼";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChg
            // 
            this.lblChg.BackColor = System.Drawing.Color.Transparent;
            this.lblChg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChg.Location = new System.Drawing.Point(218, 15);
            this.lblChg.Name = "lblChg";
            this.lblChg.Size = new System.Drawing.Size(44, 16);
            this.lblChg.TabIndex = 104;
            this.lblChg.Text = " ";
            this.lblChg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHChg
            // 
            this.lblHChg.AutoSize = true;
            this.lblHChg.BackColor = System.Drawing.Color.Transparent;
            this.lblHChg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHChg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHChg.Location = new System.Drawing.Point(191, 15);
            this.lblHChg.Name = "lblHChg";
            this.lblHChg.Size = new System.Drawing.Size(30, 14);
            this.lblHChg.TabIndex = 103;
            this.lblHChg.Text = "CHG";
            this.lblHChg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLower
            // 
            this.lblLower.BackColor = System.Drawing.Color.Transparent;
            this.lblLower.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLower.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLower.ForeColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.lblLower.Location = new System.Drawing.Point(142, 15);
            this.lblLower.Name = "lblLower";
            this.lblLower.Size = new System.Drawing.Size(44, 16);
            this.lblLower.TabIndex = 100;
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
            this.lblUpper.Size = new System.Drawing.Size(44, 16);
            this.lblUpper.TabIndex = 99;
            this.lblUpper.Text = " ";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLTP
            // 
            this.lblLTP.BackColor = System.Drawing.Color.Transparent;
            this.lblLTP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLTP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLTP.ForeColor = System.Drawing.Color.Blue;
            this.lblLTP.Location = new System.Drawing.Point(218, 1);
            this.lblLTP.Name = "lblLTP";
            this.lblLTP.Size = new System.Drawing.Size(44, 16);
            this.lblLTP.TabIndex = 98;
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
            this.label3.Location = new System.Drawing.Point(191, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 14);
            this.label3.TabIndex = 97;
            this.label3.Text = "LTP";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MBP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 268);
            this.Controls.Add(this.grdMboBuy);
            this.Controls.Add(this.panel1);
            this.Name = "MBP";
            this.Text = "Market By Price";
            this.Load += new System.EventHandler(this.MBP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdMboBuy)).EndInit();
            this.mnuMarket.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private C1.Win.C1FlexGrid.C1FlexGrid grdMboBuy;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.TextBox txtMarket;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblLower;
        private System.Windows.Forms.Label lblUpper;
        private System.Windows.Forms.Label lblLTP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblChg;
        private System.Windows.Forms.Label lblHChg;
        private System.Windows.Forms.ContextMenuStrip mnuMarket;
        private System.Windows.Forms.ToolStripMenuItem mnuREG;
        private System.Windows.Forms.ToolStripMenuItem mnuODL;
        private System.Windows.Forms.ToolStripMenuItem mnuFUT;
        private System.Windows.Forms.ToolStripMenuItem mnuIPO;
        private System.Windows.Forms.ToolStripMenuItem mnuSIF;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblNavTime;
        private System.Windows.Forms.Label lblNav;
        private System.Windows.Forms.ToolStripMenuItem mnuSQR;
    }
}
