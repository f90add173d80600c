/*
 * Shows the terms with Accept and Decline buttons and no close box. The form can only close once
 * DialogResult is OK, which the Accept button supplies. Decline ends the whole process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The theme's disclaimer, shown after login when Theme.Disclaimer is set. It must be accepted;
    /// declining ends the program.
    /// </summary>
    public class Disclaimer : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtBody;
        private Panel pnlButtons;
        private Button cmdAccept;
        private Button cmdDecline;

        public Disclaimer()
        {
            InitializeComponent();
            Text = Program.oTheme.Title + " - Disclaimer";
            // Both buttons take the theme's login button colours.
            cmdAccept.BackColor = cmdDecline.BackColor = Program.oTheme.LoginBtnBackColor;
            cmdAccept.ForeColor = cmdDecline.ForeColor = Program.oTheme.LoginBtnForeColor;
        }

        private void cmdDecline_Click(object sender, EventArgs e)
        {
            // Ends the process at once with exit code 0; no other form gets to close normally.
            Environment.Exit(0);
        }

        private void Disclaimer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close, including Alt+F4, unless DialogResult is OK.
            e.Cancel = DialogResult != DialogResult.OK;
        }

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
            this.txtBody = new TextBox();
            this.pnlButtons = new Panel();
            this.cmdAccept = new Button();
            this.cmdDecline = new Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBody
            // 
            this.txtBody.BackColor = Color.White;
            this.txtBody.Dock = DockStyle.Fill;
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.ScrollBars = ScrollBars.Vertical;
            this.txtBody.TabStop = false;
            this.txtBody.Text = "Trading in securities involves risk. Prices, news and other information shown in this "
                + "application may be delayed or incomplete and are no advice to buy or sell.\r\n\r\n"
                + "Orders are accepted subject to the rules of the exchange and the terms of your broker. You "
                + "are responsible for every order placed with your login and for keeping your password and "
                + "PIN secret.\r\n\r\nBy clicking Accept you confirm that you have read and agree to these terms.";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.cmdAccept);
            this.pnlButtons.Controls.Add(this.cmdDecline);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(420, 34);
            // 
            // cmdAccept
            // 
            this.cmdAccept.DialogResult = DialogResult.OK;
            this.cmdAccept.Location = new Point(252, 6);
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.Size = new Size(75, 23);
            this.cmdAccept.TabIndex = 0;
            this.cmdAccept.Text = "&Accept";
            // 
            // cmdDecline
            // 
            this.cmdDecline.Location = new Point(335, 6);
            this.cmdDecline.Name = "cmdDecline";
            this.cmdDecline.Size = new Size(75, 23);
            this.cmdDecline.TabIndex = 1;
            this.cmdDecline.Text = "&Decline";
            this.cmdDecline.Click += new EventHandler(this.cmdDecline_Click);
            // 
            // Disclaimer
            // 
            this.ClientSize = new Size(420, 230);
            this.ControlBox = false;
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Disclaimer";
            this.ShowInTaskbar = false;
            this.Text = "Disclaimer";
            this.FormClosing += new FormClosingEventHandler(this.Disclaimer_FormClosing);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
