using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class ForceChangePwd : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Main Me;

        public ForceChangePwd(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "ForceChangePwd";
            this.Text = "Change Password";
            this.ResumeLayout(false);
        }
    }
}
