using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class SymbolPortFolio : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public SymbolPortFolio(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void Update(string data)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "SymbolPortFolio";
            this.Text = "Portfolio - Symbol Wise";
            this.ResumeLayout(false);
        }
    }
}
