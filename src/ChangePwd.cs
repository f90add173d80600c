/*
 * Changes the login's password or PIN in two steps. A click checks the entries, remembers the new
 * value and sends one ~CHANGEPWD request, then disables Change. update, fed the split reply, shows
 * the server's text and re-enables Change. On a Y reply it stores the new value in Info.Login.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// File > Change Password / Pin: the old and the new password (or PIN) with its confirmation go
    /// to the server as "~CHANGEPWD|PWD or PIN|Encrypt(old)|AES(new, SessionID)$". The server checks
    /// the old one and answers "~CHANGEPWD|PWD or PIN|Y or N|text"; on Y the session keeps the new
    /// one, so the lock screen unlocks with the new password.
    /// </summary>
    public class ChangePwd : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private RadioButton rdoPwd;
        protected RadioButton rdoPin;
        private Label lblOld;
        private Label lblNew;
        private Label lblConfirm;
        private TextBox txtOld;
        private TextBox txtNew;
        private TextBox txtConfirm;
        private Button cmdChange;
        protected Label lblMessage;
        /// <summary>
        /// Holds the trimmed new entry from the click until the reply; update encrypts it into
        /// Info.Login. Disabling Change keeps a second click from overwriting it meanwhile.
        /// </summary>
        private string newValue = "";

        public ChangePwd(Main me)
        {
            Me = me;
            InitializeComponent();
            setLoginRights(null, cmdChange);
        }

        private string What
        {
            // Feeds the messages, e.g. "PIN required/Invalid PIN".
            get { return rdoPin.Checked ? "PIN" : "Password"; }
        }

        /// <summary>
        /// Refuses empty entries, a '$' (the login refuses it too) and a confirmation that differs
        /// before anything is sent. The entries are trimmed, as the login panel trims the password.
        /// </summary>
        private void cmdChange_Click(object sender, EventArgs e)
        {
            string newPwd = txtNew.Text.Trim();
            // Refuses a blank old entry, a blank new entry, or a new entry containing '$'. Only
            // this check and the confirmation check run before sending.
            if (txtOld.Text.Trim() == "" || newPwd == "" || newPwd.Contains("$"))
            {
                lblMessage.Text = string.Format("{0} required/Invalid {0}", What);
                txtNew.Focus();
                return;
            }
            if (newPwd != txtConfirm.Text.Trim())
            {
                lblMessage.Text = "Confirmation does not match the new " + What;
                txtConfirm.Focus();
                return;
            }
            newValue = newPwd;
            // Change stays disabled until update runs, so without a reply it remains disabled.
            cmdChange.Enabled = false;
            lblMessage.Text = "";
            // The old value goes through Encrypt.ENCRYPT, and the new one through AES keyed with
            // Info.Login.SessionID.
            Me.send(string.Format("~CHANGEPWD|{0}|{1}|{2}$", rdoPin.Checked ? "PIN" : "PWD",
                Encrypt.ENCRYPT(txtOld.Text.Trim()), AES.Encrypt(newValue, Info.Login.SessionID)));
        }

        /// <summary>The ~CHANGEPWD reply split on '|'; runs on the socket thread.</summary>
        public virtual void update(string[] data)
        {
            // The server's text is shown for both Y and N replies.
            lblMessage.Text = data[3];
            cmdChange.Enabled = true;
            if (data[2] != "Y")
            {
                return;
            }
            // The kind comes from the reply's field 1, not the radio buttons. A PIN keeps only its
            // encrypted form, while a password also keeps the plain value in UnPwd.
            if (data[1] == "PIN")
            {
                Info.Login.Pin = Encrypt.ENCRYPT(newValue);
            }
            else
            {
                Info.Login.Pwd = Encrypt.ENCRYPT(newValue);
                Info.Login.UnPwd = newValue;
            }
            // Entries are cleared only on success; after N they stay for correction.
            txtOld.Text = txtNew.Text = txtConfirm.Text = "";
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
            this.rdoPwd = new RadioButton();
            this.rdoPin = new RadioButton();
            this.lblOld = new Label();
            this.lblNew = new Label();
            this.lblConfirm = new Label();
            this.txtOld = new TextBox();
            this.txtNew = new TextBox();
            this.txtConfirm = new TextBox();
            this.cmdChange = new Button();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // rdoPwd
            // 
            this.rdoPwd.Checked = true;
            this.rdoPwd.Location = new Point(110, 10);
            this.rdoPwd.Name = "rdoPwd";
            this.rdoPwd.Size = new Size(90, 20);
            this.rdoPwd.TabIndex = 0;
            this.rdoPwd.TabStop = true;
            this.rdoPwd.Text = "Password";
            // 
            // rdoPin
            // 
            this.rdoPin.Location = new Point(210, 10);
            this.rdoPin.Name = "rdoPin";
            this.rdoPin.Size = new Size(90, 20);
            this.rdoPin.TabIndex = 1;
            this.rdoPin.Text = "Pin";
            // 
            // lblOld, lblNew, lblConfirm
            // 
            this.lblOld.Location = new Point(12, 42);
            this.lblOld.Name = "lblOld";
            this.lblOld.Size = new Size(95, 20);
            this.lblOld.Text = "Old";
            this.lblNew.Location = new Point(12, 70);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new Size(95, 20);
            this.lblNew.Text = "New";
            this.lblConfirm.Location = new Point(12, 98);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new Size(95, 20);
            this.lblConfirm.Text = "Confirm New";
            // 
            // txtOld, txtNew, txtConfirm
            // 
            this.txtOld.Location = new Point(110, 39);
            this.txtOld.Name = "txtOld";
            this.txtOld.PasswordChar = '*';
            this.txtOld.Size = new Size(200, 20);
            this.txtOld.TabIndex = 2;
            this.txtNew.Location = new Point(110, 67);
            this.txtNew.Name = "txtNew";
            this.txtNew.PasswordChar = '*';
            this.txtNew.Size = new Size(200, 20);
            this.txtNew.TabIndex = 3;
            this.txtConfirm.Location = new Point(110, 95);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new Size(200, 20);
            this.txtConfirm.TabIndex = 4;
            // 
            // cmdChange
            // 
            this.cmdChange.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.cmdChange.Location = new Point(235, 124);
            this.cmdChange.Name = "cmdChange";
            this.cmdChange.Size = new Size(75, 23);
            this.cmdChange.TabIndex = 5;
            this.cmdChange.Text = "&Change";
            this.cmdChange.Click += new EventHandler(this.cmdChange_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 154);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(298, 36);
            // 
            // ChangePwd
            // 
            this.AcceptButton = this.cmdChange;
            this.ClientSize = new Size(322, 196);
            this.Controls.Add(this.rdoPwd);
            this.Controls.Add(this.rdoPin);
            this.Controls.Add(this.lblOld);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.cmdChange);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ChangePwd";
            this.Text = "Change Password / Pin";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
