using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Holding : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public Holding(Main me)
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
            this.Name = "Holding";
            this.Text = "Portfolio - Client Wise";
            this.ResumeLayout(false);
        }
    }
}
