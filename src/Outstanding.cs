using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class Outstanding : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public Outstanding(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void update(string data)
        {
            throw new NotImplementedException();
        }

        public void add(string msg)
        {
            throw new NotImplementedException();
        }

        public void remove(string orderId)
        {
            throw new NotImplementedException();
        }

        public void SaveColumnInfo()
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "Outstanding";
            this.Text = "Outstanding Orders";
            this.ResumeLayout(false);
        }
    }
}
