using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class TradeLog : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public TradeLog(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void InsertOrder(string[] fields)
        {
            throw new NotImplementedException();
        }

        public void update()
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "TradeLog";
            this.Text = "Executed Orders";
            this.ResumeLayout(false);
        }
    }
}
