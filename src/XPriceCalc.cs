using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class XPriceCalc : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public XPriceCalc()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "XPriceCalc";
            this.Text = "X Price Calculator";
            this.ResumeLayout(false);
        }
    }
}
