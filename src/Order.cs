using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Order : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public Order(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void init(string mode, string symbol, string side, string title, string orderType, string market, string exchangeOrderNo, string clientOrderId, string price, string volume, string account, string time)
        {
            throw new NotImplementedException();
        }

        public void SetFocus()
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "Order";
            this.Text = "Order";
            this.ResumeLayout(false);
        }
    }
}
