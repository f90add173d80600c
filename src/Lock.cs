/*
 * Blocks the session until the login password is typed again. The constructor sets isLocked, and
 * Load asks each MessageWindows child to hide its content. Unlock encrypts the trimmed entry and
 * compares it with Info.Login.Pwd. On a match it clears isLocked, shows the windows again and
 * closes. FormClosing cancels any close while isLocked is true, and the form has no control box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The lock screen (File > Lock, or the idle auto-lock of timer1): it unlocks only with the login
    /// password, which the session keeps as Encrypt(password) in Info.Login.Pwd. While it is locked,
    /// isLocked is true and the message list is hidden.
    /// </summary>
    public class Lock : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Static, so code outside this form can read the lock state. It is set in the constructor,
        /// so it is already true before the form shows.
        /// </summary>
        public static bool isLocked;
        private Main Me;
        private Label lblLocked;
        private TextBox txtPassword;
        private Button cmdUnlock;
        private Label lblMessage;

        public Lock(Main me)
        {
            Me = me;
            InitializeComponent();
            isLocked = true;
            lblLocked.Text = string.Format("{0} is locked by {1}", Program.oTheme.Title, Info.Login.LoginID);
            cmdUnlock.BackColor = Program.oTheme.LoginBtnBackColor;
            cmdUnlock.ForeColor = Program.oTheme.LoginBtnForeColor;
        }

        /// <summary>Hides (locked) or shows again (unlocked) what the windows behind would tell.</summary>
        private void Windows(bool unlocked)
        {
            foreach (Form f in Me.MdiChildren)
            {
                if (f is MessageWindows)
                {
                    ((MessageWindows)f).ApplicatonLockedUnlock(unlocked);
                }
            }
        }

        private void Lock_Load(object sender, EventArgs e)
        {
            Windows(false);
        }

        private void cmdUnlock_Click(object sender, EventArgs e)
        {
            // The comparison is between encrypted forms, and leading or trailing spaces in the
            // entry are ignored.
            if (Encrypt.ENCRYPT(txtPassword.Text.Trim()) != Info.Login.Pwd)
            {
                lblMessage.Text = "Invalid Password";
                // A wrong entry leaves the form open with an empty, focused box for another try.
                txtPassword.Text = "";
                txtPassword.Focus();
                return;
            }
            // Must be cleared before Close, or Lock_FormClosing would cancel the close.
            isLocked = false;
            Windows(true);
            Close();
        }

        private void Lock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close request, whatever its source, for as long as the flag stays set.
            e.Cancel = isLocked;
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
            this.lblLocked = new Label();
            this.txtPassword = new TextBox();
            this.cmdUnlock = new Button();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblLocked
            // 
            this.lblLocked.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblLocked.Location = new Point(12, 12);
            this.lblLocked.Name = "lblLocked";
            this.lblLocked.Size = new Size(320, 24);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(12, 46);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(230, 20);
            this.txtPassword.TabIndex = 0;
            // 
            // cmdUnlock
            // 
            this.cmdUnlock.Location = new Point(257, 44);
            this.cmdUnlock.Name = "cmdUnlock";
            this.cmdUnlock.Size = new Size(75, 23);
            this.cmdUnlock.TabIndex = 1;
            this.cmdUnlock.Text = "&Unlock";
            this.cmdUnlock.Click += new EventHandler(this.cmdUnlock_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 76);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(320, 20);
            this.lblMessage.Text = "Enter your login password to unlock";
            // 
            // Lock
            // 
            this.AcceptButton = this.cmdUnlock;
            this.ClientSize = new Size(344, 104);
            this.ControlBox = false;
            this.Controls.Add(this.lblLocked);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.cmdUnlock);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "Lock";
            this.ShowInTaskbar = false;
            this.Text = "Locked";
            this.FormClosing += new FormClosingEventHandler(this.Lock_FormClosing);
            this.Load += new EventHandler(this.Lock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
