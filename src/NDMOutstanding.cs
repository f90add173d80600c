using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class NDMOutstanding : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public NDMOutstanding(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string data)
        {
            throw new NotImplementedException();
        }

        public void add(string msg)
        {
            throw new NotImplementedException();
        }

        public void remove(string orderId)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "NDMOutstanding";
            this.Text = "Negotiated Outstanding";
            this.ResumeLayout(false);
        }
    }
}
