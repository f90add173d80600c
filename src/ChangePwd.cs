using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class ChangePwd : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public ChangePwd(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string[] data)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "ChangePwd";
            this.Text = "Change Password / Pin";
            this.ResumeLayout(false);
        }
    }
}
