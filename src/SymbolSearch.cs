using System;
using System.Windows.Forms;
using Selvaria;

namespace Symbol_Search
{
    public class SymbolSearch : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public SymbolSearch(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "SymbolSearch";
            this.Text = "Symbol Search";
            this.ResumeLayout(false);
        }
    }
}
