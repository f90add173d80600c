using System;
using System.Windows.Forms;

namespace Selvaria
{
    public class SymbolSummary : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;

        public SymbolSummary(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void UpdateGraph(IntradayGraphData data)
        {
            throw new NotImplementedException();
        }

        public void UpdateMktSummary(string layout)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "SymbolSummary";
            this.Text = "Symbol Summary";
            this.ResumeLayout(false);
        }
    }
}
