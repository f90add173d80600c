using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Splash : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "Splash";
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
