using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Lock : Form
    {
        private System.ComponentModel.IContainer components = null;
        public static bool status;
        private Main Me;

        public Lock(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "Lock";
            this.Text = "Locked";
            this.ResumeLayout(false);
        }
    }
}
