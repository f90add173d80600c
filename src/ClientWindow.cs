using System;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// A window of one client's figures: the client box (fixed to the login for a client login),
    /// Refresh and a message line above a grid. Each showing takes the selected client and asks
    /// for it; Refresh asks for the code typed, and a code not in the login's client list is
    /// refused.
    /// </summary>
    public abstract class ClientWindow : BaseClassDocking
    {
        protected C1FlexGrid grd;
        protected Panel grp1;
        protected TextBox txtClient;
        protected Button cmdRefresh;
        protected Label lblMessage;

        protected ClientWindow(Main me, string name, string text, string columns)
        {
            Me = me;
            SuspendLayout();
            grd = Outstanding.NewGrid("grd", columns, Selvaria.Properties.Settings.Default.TradelogFontSize);
            Controls.Add(grd);
            Me.initStyle(grd);
            grp1 = new Panel();
            grp1.Name = "grp1";
            grp1.Dock = DockStyle.Top;
            grp1.Height = 30;
            Order.Put(grp1, new Label(), "label1", 6, 8, 40, "Client");
            txtClient = Order.Put(grp1, new TextBox(), "txtClient", 50, 5, 80);
            cmdRefresh = Order.Put(grp1, new Button(), "cmdRefresh", 136, 4, 70, "&Refresh");
            lblMessage = Order.Put(grp1, new Label(), "lblMessage", 212, 8, 380);
            txtClient.CharacterCasing = CharacterCasing.Upper;
            cmdRefresh.Click += new EventHandler(cmdRefresh_Click);
            Controls.Add(grp1);
            AcceptButton = cmdRefresh;
            ClientSize = new System.Drawing.Size(600, 300);
            Name = name;
            Text = text;
            VisibleChanged += new EventHandler(ClientWindow_VisibleChanged);
            ResumeLayout(false);
        }

        /// <summary>Sends the window's request for the listed client.</summary>
        protected abstract void Request(string client);

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            string client, title;
            if (!Info.Login.returnClientCode(txtClient.Text.Trim(), out client, out title))
            {
                grd.Rows.Count = 1;
                lblMessage.Text = "Client Not Listed";
                return;
            }
            txtClient.Text = client;
            lblMessage.Text = title;
            Request(client);
        }

        private void ClientWindow_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            setLoginRights(txtClient, cmdRefresh);
            if (!txtClient.ReadOnly && Para.SelectedClient != "") txtClient.Text = Para.SelectedClient;
            if (txtClient.Text != "") cmdRefresh_Click(null, null);
        }

        /// <summary>A row of a two-column window: the item and its value.</summary>
        protected void AddRow(string item, string value)
        {
            Row row = grd.Rows.Add();
            row[0] = item;
            row[1] = value;
        }

        /// <summary>An amount as the server sends it ('.' decimals), shown with separators and two decimals.</summary>
        internal static string Amount(string value, string format = "#,##0.00")
        {
            return Number(value).ToString(format);
        }

        internal static double Number(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
