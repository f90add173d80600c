using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class PriceList : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public PriceList(Main me)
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
            this.Name = "PriceList";
            this.Text = "Price List";
            this.ResumeLayout(false);
        }
    }
}
