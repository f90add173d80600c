using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class SettingsForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Main Me;

        public SettingsForm(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
    }
}
