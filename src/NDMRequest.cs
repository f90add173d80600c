using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class NDMRequest : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public NDMRequest(Main me)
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
            this.Name = "NDMRequest";
            this.Text = "Negotiated Deal Request";
            this.ResumeLayout(false);
        }
    }
}
