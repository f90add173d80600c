using System;
using System.Windows.Forms;
using System.Collections;
using System.Net.Sockets;

namespace Selvaria
{
    public class MarketWatch : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        public static TcpClient oSocket = new TcpClient();
        public static bool isClosing;
        public static Hashtable ht_Index = new Hashtable();
        public string ActiveProfile = "Default";

        public MarketWatch(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        public void SaveProfile(string profile)
        {
            throw new NotImplementedException();
        }

        public void SaveColumnInfo()
        {
            throw new NotImplementedException();
        }

        public string GetSelectedSymbol()
        {
            throw new NotImplementedException();
        }

        public string GetSelectedSide()
        {
            throw new NotImplementedException();
        }

        public void SetIndexData(string msg)
        {
            throw new NotImplementedException();
        }

        public void SetSymbolGrid(string msg)
        {
            throw new NotImplementedException();
        }

        public void oneSymbolRequestMBO(string symbol, string market, string kind)
        {
            throw new NotImplementedException();
        }

        public void send(string msg)
        {
            throw new NotImplementedException();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Name = "MarketWatch";
            this.Text = "Market Watch";
            this.ResumeLayout(false);
        }
    }
}
