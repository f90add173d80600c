using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class ExchageStat : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public ExchageStat(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "ExchageStat";
            this.Text = "Index Watch";
            this.ResumeLayout(false);
        }
    }
}
