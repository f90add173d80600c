using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class AccountRisk : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public AccountRisk(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string data)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "AccountRisk";
            this.Text = "Client At Risk";
            this.ResumeLayout(false);
        }
    }
}
