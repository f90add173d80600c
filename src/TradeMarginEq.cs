using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class TradeMarginEq : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public TradeMarginEq(Main me)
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
            this.Name = "TradeMarginEq";
            this.Text = "Trade/Margin Equation";
            this.ResumeLayout(false);
        }
    }
}
