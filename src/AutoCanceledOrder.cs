using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class AutoCanceledOrder : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public AutoCanceledOrder(Main me)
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
            this.Name = "AutoCanceledOrder";
            this.Text = "Auto Canceled Order";
            this.ResumeLayout(false);
        }
    }
}
