using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class HistoryTrade : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public HistoryTrade(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update1(string data)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "HistoryTrade";
            this.Text = "History Trades";
            this.ResumeLayout(false);
        }
    }
}
