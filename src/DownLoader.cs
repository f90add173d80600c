using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class DownLoader : Form
    {
        private System.ComponentModel.IContainer components = null;

        public DownLoader()
        {
            InitializeComponent();
        }

        public void Start(string fileName)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "DownLoader";
            this.Text = "Download";
            this.ResumeLayout(false);
        }
    }
}
