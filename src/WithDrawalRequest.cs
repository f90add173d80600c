using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class WithDrawalRequest : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public WithDrawalRequest(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string data)
        {
            throw new NotImplementedException();
        }

        public void UpdateView(string data)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "WithDrawalRequest";
            this.Text = "Payment Request";
            this.ResumeLayout(false);
        }
    }
}
