using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class WaterFall : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public WaterFall(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "WaterFall";
            this.Text = "Water Fall Ticker";
            this.ResumeLayout(false);
        }
    }
}
