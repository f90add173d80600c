using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class SecondLevelPwd : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Main Me;

        public SecondLevelPwd(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string msg)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "SecondLevelPwd";
            this.Text = "Second Level Password";
            this.ResumeLayout(false);
        }
    }
}
