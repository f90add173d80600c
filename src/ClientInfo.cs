using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class ClientInfo : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public ClientInfo(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string msg)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "ClientInfo";
            this.Text = "Client Information";
            this.ResumeLayout(false);
        }
    }
}
