/*
 * Holds the session behind a dialog that cannot be closed until the server accepts a password.
 * Showing the dialog asks the server for the prompt, and OK sends the encrypted password and
 * disables itself until a reply comes. Replies reach update from the socket thread: update shows
 * the prompt, clears a rejected entry, or marks the dialog passed and closes it on the form's
 * thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The second-level password a login must give before its session goes on (the login reply's
    /// field 14 is "Y"). Shown, it asks the server with "~SL01|$", which answers "~SL01|prompt";
    /// the password goes as "~SL02|Encrypt(password)$" and "~SL02|Y or N|text" tells the result: a
    /// wrong one is asked again, a right one closes the dialog.
    /// </summary>
    public class SecondLevelPwd : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Main Me;
        /// <summary>
        /// Set only by an accepting ~SL02 reply; until then FormClosing cancels every close, the
        /// form's own Close call included.
        /// </summary>
        private bool passed;
        private Label lblPrompt;
        private TextBox txtPassword;
        private Button cmdOK;
        private Label lblMessage;

        public SecondLevelPwd(Main me)
        {
            Me = me;
            InitializeComponent();
            cmdOK.BackColor = Program.oTheme.LoginBtnBackColor;
            cmdOK.ForeColor = Program.oTheme.LoginBtnForeColor;
        }

        private void SecondLevelPwd_Shown(object sender, EventArgs e)
        {
            Me.send("~SL01|$");
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // A blank or all-space entry sends nothing and just returns focus to the box.
            if (txtPassword.Text.Trim() == "")
            {
                txtPassword.Focus();
                return;
            }
            // Stays disabled until a reply comes, so only one password is checked at a time; a
            // rejecting reply enables it again.
            cmdOK.Enabled = false;
            lblMessage.Text = "";
            Me.send("~SL02|" + Encrypt.ENCRYPT(txtPassword.Text.Trim()) + "$");
        }

        /// <summary>The whole ~SL01 or ~SL02 frame; runs on the socket thread.</summary>
        public void update(string msg)
        {
            string[] data = msg.Split('|');
            // Field 0 tells the two replies apart, and an ~SL01 frame carries only the prompt text
            // in field 1.
            if (data[0] == "~SL01")
            {
                lblPrompt.Text = data[1];
                return;
            }
            // Any field 1 other than "Y" counts as a rejection, with its message in field 2.
            if (data[1] == "Y")
            {
                passed = true;
                // passed is set before Close is queued to the form's thread, so FormClosing lets
                // that close through.
                BeginInvoke((MethodInvoker)Close);
                return;
            }
            lblMessage.Text = data[2];
            txtPassword.Text = "";
            cmdOK.Enabled = true;
        }

        private void SecondLevelPwd_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !passed;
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
            this.lblPrompt = new Label();
            this.txtPassword = new TextBox();
            this.cmdOK = new Button();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblPrompt.Location = new Point(12, 12);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new Size(300, 32);
            this.lblPrompt.Text = "Second Level Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(12, 50);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(210, 20);
            this.txtPassword.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new Point(237, 48);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 80);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 20);
            // 
            // SecondLevelPwd
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new Size(324, 108);
            this.ControlBox = false;
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SecondLevelPwd";
            this.ShowInTaskbar = false;
            this.Text = "Second Level Password";
            this.FormClosing += new FormClosingEventHandler(this.SecondLevelPwd_FormClosing);
            this.Shown += new EventHandler(this.SecondLevelPwd_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
