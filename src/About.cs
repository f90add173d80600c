/*
 * Shows a borderless about window built from login data held in Info.Login. On load, the base64
 * AboutUS text is decoded and written to ABOUTUS.RTF in the working directory. The pipe-delimited
 * CompanyInfo string then fills the header labels, and the RTF file is loaded into the body, so
 * the file must exist before update runs. Field 7 of CompanyInfo is also stored back into
 * Info.Login.FixId.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Selvaria;

namespace Selvaria
{
    public class About : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblCompany;
        private Label lblAdd1;
        private Label label1;
        private RichTextBox txtBody;
        private Panel grpHeader;
        private Panel panel2;
        private Button cmdClose;
        private Panel panel3;
        private Label lblHeader;
        private Panel MEMLogo;

        public About()
        {
            InitializeComponent();
        }
      
        private void update( string data)
        {
            if (data == null) return;

            // Fields 2 to 7 are read, so at least eight pipe-separated fields are needed; for
            // "x|y|Street|City|Zip|Tel|Fax|Id" the address shows Street, then City Zip, then Tel
            // and Fax.
            string[] arrData = data.Split('|');

            lblAdd1.Text = string.Format("{0}\n\r{1} {2}\n\rTel : {3}   Fax : {4}", arrData[2], arrData[3], arrData[4],arrData[5],arrData[6]);
            lblCompany.Text = Info.Login.CompanyName;
            Info.Login.FixId = arrData[7];
            txtBody.Text = Info.Login.AboutUS;
            if (Main.bitmapBB != null)
            {
                MEMLogo.BackgroundImage = Main.bitmapBB;
                MEMLogo.BackgroundImageLayout = ImageLayout.Zoom;
            }
            // Replaces the base64 text set above with the RTF written in About_Load.
            txtBody.LoadFile("ABOUTUS.RTF");
        }

       
        private void About_Load(object sender, EventArgs e)
        {
            byte[] rtfBytes = Convert.FromBase64String(Info.Login.AboutUS);
            File.WriteAllBytes("ABOUTUS.RTF", rtfBytes);
            label1.Text = string.Format("Selvaria Trading Application \n\rVersion {0}.0\n\rSymeZa (Private) Limited\n\rAll rights reserved.\n\r",Main.ApplicationVersion);
            update(Info.Login.CompanyInfo);
        }

        private void About_Paint(object sender, PaintEventArgs e)
        {
            Gradient.setWindow(sender, e);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.lblCompany = new Label();
            this.lblAdd1 = new Label();
            this.label1 = new Label();
            this.txtBody = new RichTextBox();
            this.grpHeader = new Panel();
            this.panel2 = new Panel();
            this.MEMLogo = new Panel();
            this.cmdClose = new Button();
            this.panel3 = new Panel();
            this.lblHeader = new Label();
            this.grpHeader.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.lblCompany.BackColor = Color.Transparent;
            this.lblCompany.Dock = DockStyle.Top;
            this.lblCompany.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(0, 0);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(352, 30);
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "N/A";
            this.lblCompany.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAdd1
            // 
            this.lblAdd1.BackColor = Color.Transparent;
            this.lblAdd1.Dock = DockStyle.Bottom;
            this.lblAdd1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblAdd1.Location = new Point(0, 30);
            this.lblAdd1.Name = "lblAdd1";
            this.lblAdd1.Size = new Size(352, 48);
            this.lblAdd1.TabIndex = 1;
            this.lblAdd1.Text = "N/A";
            this.lblAdd1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = DockStyle.Right;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(536, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(163, 78);
            this.label1.TabIndex = 8;
            this.label1.Text = "Selvaria Trading Application\r\nVersion 0.0.0.0\r\nSymeZa (Private) Limited\r\nAll rights reserved.";
            this.label1.Visible = false;
            // 
            // txtBody
            // 
            this.txtBody.BackColor = Color.White;
            this.txtBody.Dock = DockStyle.Fill;
            this.txtBody.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtBody.Location = new Point(0, 98);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.Size = new Size(699, 492);
            this.txtBody.TabIndex = 4;
            this.txtBody.TabStop = false;
            this.txtBody.Text = "This is all about you";
            // 
            // grpHeader
            // 
            this.grpHeader.BackColor = Color.White;
            this.grpHeader.Controls.Add(this.panel2);
            this.grpHeader.Controls.Add(this.MEMLogo);
            this.grpHeader.Controls.Add(this.label1);
            this.grpHeader.Dock = DockStyle.Top;
            this.grpHeader.Location = new Point(0, 0);
            this.grpHeader.Name = "grpHeader";
            this.grpHeader.Size = new Size(699, 78);
            this.grpHeader.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblAdd1);
            this.panel2.Controls.Add(this.lblCompany);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(184, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(352, 78);
            this.panel2.TabIndex = 12;
            // 
            // MEMLogo
            // 
            this.MEMLogo.BackColor = Color.Transparent;
            this.MEMLogo.BackgroundImageLayout = ImageLayout.Center;
            this.MEMLogo.Dock = DockStyle.Left;
            this.MEMLogo.Location = new Point(0, 0);
            this.MEMLogo.Name = "MEMLogo";
            this.MEMLogo.Size = new Size(184, 78);
            this.MEMLogo.TabIndex = 13;
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = Color.Transparent;
            this.cmdClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.cmdClose.Location = new Point(617, 4);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 21);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new EventHandler(this.Close_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.cmdClose);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 590);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(699, 30);
            this.panel3.TabIndex = 13;
            // 
            // lblHeader
            // 
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = Color.Blue;
            this.lblHeader.Location = new Point(0, 78);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(699, 20);
            this.lblHeader.TabIndex = 14;
            this.lblHeader.Text = "About us";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // About
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(699, 620);
            this.ControlBox = false;
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.grpHeader);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.Text = "Disclaimer";
            this.Load += new EventHandler(this.About_Load);
            this.Paint += new PaintEventHandler(this.About_Paint);
            this.grpHeader.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
