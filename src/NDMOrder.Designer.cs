namespace Selvaria
{
    public partial class NDMOrder:BaseClassDocking
    {
        private static bool ClientLoaded;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NDMOrder));
            this.txtOrderNum = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVolume = new System.Windows.Forms.TextBox();
            this.cmbMarket = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.cmdSubmit = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbSide = new System.Windows.Forms.ComboBox();
            this.txtKseOrder = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lblClientTitle = new System.Windows.Forms.Label();
            this.cmbClient = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPrice = new System.Windows.Forms.NumericUpDown();
            this.dtpSettlement = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.cboHouse = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.txtPrice).BeginInit();
            this.SuspendLayout();

            // 
            // txtOrderNum
            // 
            this.txtOrderNum.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtOrderNum, "txtOrderNum");
            this.txtOrderNum.Name = "txtOrderNum";
            this.txtOrderNum.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // txtAccount
            // 
            this.txtAccount.BackColor = System.Drawing.Color.White;
            this.txtAccount.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtAccount, "txtAccount");
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.TextChanged += new System.EventHandler(this.txtAccount_TextChanged);
            this.txtAccount.Enter += new System.EventHandler(this.txtSelectAll_Enter);
            this.txtAccount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccount_KeyPress);
            // 
            // txtSymbol
            // 
            this.txtSymbol.BackColor = System.Drawing.Color.White;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtSymbol, "txtSymbol");
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            this.txtSymbol.Enter += new System.EventHandler(this.txtSelectAll_Enter);
            this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSymbol_KeyPress);
            this.txtSymbol.Validating += new System.ComponentModel.CancelEventHandler(this.txtSymbol_Validating);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txtVolume
            // 
            this.txtVolume.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";
            this.txtVolume.TextChanged += new System.EventHandler(this.txtVolume_TextChanged);
            this.txtVolume.Enter += new System.EventHandler(this.txtSelectAll_Enter);
            this.txtVolume.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVolume_KeyPress);
            // 
            // cmbMarket
            // 
            this.cmbMarket.BackColor = System.Drawing.Color.White;
            this.cmbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbMarket, "cmbMarket");
            this.cmbMarket.Items.AddRange(new object[] {
                resources.GetString("cmbMarket.Items")});
            this.cmbMarket.Name = "cmbMarket";
            this.cmbMarket.SelectedIndexChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            this.cmbMarket.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbMoveNext_KeyPress);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // txtPin
            // 
            resources.ApplyResources(this.txtPin, "txtPin");
            this.txtPin.Name = "txtPin";
            this.txtPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPin_KeyPress);
            // 
            // cmdSubmit
            // 
            this.cmdSubmit.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cmdSubmit, "cmdSubmit");
            this.cmdSubmit.Name = "cmdSubmit";
            this.cmdSubmit.UseVisualStyleBackColor = false;
            this.cmdSubmit.Click += new System.EventHandler(this.cmdSummit_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            // 
            // cmbSide
            // 
            this.cmbSide.BackColor = System.Drawing.Color.White;
            this.cmbSide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSide, "cmbSide");
            this.cmbSide.Items.AddRange(new object[] {
                resources.GetString("cmbSide.Items"),
                resources.GetString("cmbSide.Items1")});
            this.cmbSide.Name = "cmbSide";
            this.cmbSide.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            this.cmbSide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbMoveNext_KeyPress);
            // 
            // txtKseOrder
            // 
            this.txtKseOrder.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (128)))));
            resources.ApplyResources(this.txtKseOrder, "txtKseOrder");
            this.txtKseOrder.Name = "txtKseOrder";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.checkBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox1_KeyPress);
            // 
            // lblClientTitle
            // 
            this.lblClientTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblClientTitle, "lblClientTitle");
            this.lblClientTitle.Name = "lblClientTitle";
            // 
            // cmbClient
            // 
            this.cmbClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClient.DropDownWidth = 100;
            resources.ApplyResources(this.cmbClient, "cmbClient");
            this.cmbClient.Name = "cmbClient";
            this.cmbClient.SelectedIndexChanged += new System.EventHandler(this.cmbClient_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.Color.White;
            this.txtPrice.DecimalPlaces = 2;
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.Increment = new decimal(bits: new int[] {
                1,
                0,
                0,
                131072});
            this.txtPrice.Maximum = new decimal(bits: new int[] {
                9999999,
                0,
                0,
                0});
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Enter += new System.EventHandler(this.txtPrice_Enter);
            this.txtPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrice_KeyPress);
            // 
            // dtpSettlement
            // 
            resources.ApplyResources(this.dtpSettlement, "dtpSettlement");
            this.dtpSettlement.Name = "dtpSettlement";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Name = "label12";
            // 
            // cboHouse
            // 
            this.cboHouse.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.cboHouse, "cboHouse");
            this.cboHouse.Name = "cboHouse";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // NDMOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboHouse);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dtpSettlement);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.cmbClient);
            this.Controls.Add(this.lblClientTitle);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.txtKseOrder);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbSide);
            this.Controls.Add(this.cmdSubmit);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtOrderNum);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVolume);
            this.Controls.Add(this.cmbMarket);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NDMOrder";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.Order_Activated);
            this.Load += new System.EventHandler(this.Order_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Order_Paint);
            this.statusStrip1.ResumeLayout(performLayout: false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.txtPrice).EndInit();
            this.ResumeLayout(performLayout: false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private System.Windows.Forms.Button cmdSubmit;

        private System.Windows.Forms.CheckBox checkBox1;

        private System.Windows.Forms.ComboBox cmbSide;

        private System.Windows.Forms.ComboBox cmbMarket;

        private System.Windows.Forms.TextBox txtSymbol;

        private System.Windows.Forms.TextBox txtPin;

        private System.Windows.Forms.TextBox txtKseOrder;

        private System.Windows.Forms.Label label9;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label10;

        private System.Windows.Forms.TextBox txtAccount;

        private System.Windows.Forms.TextBox txtVolume;

        private System.Windows.Forms.TextBox txtOrderNum;

        private System.Windows.Forms.Label lblClientTitle;

        private System.Windows.Forms.ComboBox cmbClient;

        private System.Windows.Forms.Label label8;

        private System.Windows.Forms.NumericUpDown txtPrice;

        private System.Windows.Forms.DateTimePicker dtpSettlement;

        private System.Windows.Forms.Label label12;

        private System.Windows.Forms.ComboBox cboHouse;

        private System.Windows.Forms.Label label7;
    }
}
