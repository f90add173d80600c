using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class NAV : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public NAV(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "NAV";
            this.Text = "ETF's NAV";
            this.ResumeLayout(false);
        }
    }
}
