using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class AdvanceOrder : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public AdvanceOrder(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void init(string symbol, string transType, string title, string orderType, string side)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "AdvanceOrder";
            this.Text = "Bunch Order";
            this.ResumeLayout(false);
        }
    }
}
