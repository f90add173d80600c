using System;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The password change a login must make before its session goes on (the login reply's
    /// ForcePwdChange is "Y"): the Change Password window, for the password only, shown modally.
    /// It cannot be closed until the server has taken the new password, and then closes itself.
    /// </summary>
    public class ForceChangePwd : ChangePwd
    {
        private bool changed;

        public ForceChangePwd(Main me) : base(me)
        {
            FormClosing -= BaseClassDocking_FormClosing;
            FormClosing += ForceChangePwd_FormClosing;
            rdoPin.Visible = false;
            ControlBox = false;
            Name = "ForceChangePwd";
            Text = "Change Password";
            lblMessage.Text = "Your password must be changed before you go on";
        }

        public override void update(string[] data)
        {
            base.update(data);
            if (data[2] == "Y")
            {
                changed = true;
                BeginInvoke((MethodInvoker)Close);
            }
        }

        private void ForceChangePwd_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !changed;
        }

        /// <summary>Escape, which hides the docking windows, does nothing here.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return keyData == Keys.Escape || base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
