using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Disclaimer : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Disclaimer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "Disclaimer";
            this.Text = "Disclaimer";
            this.ResumeLayout(false);
        }
    }
}
