using System;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// Payment requests (shown when the login may withdraw cash): the client's available balance
    /// (~BALANCE), a new request for at most that balance (~WITHDRAW|client|amount) and the
    /// client's requests (~LISTWITHDRAW).
    /// </summary>
    public class WithDrawalRequest : ClientWindow
    {
        private const string Columns = "4,0,0,0,0,100,Columns:0{Width:70;Name:\"Number\";Caption:\"Request #\";}\t1{Width:140;Name:\"Time\";Caption:\"Date / Time\";}\t"
            + "2{Width:110;Name:\"Amount\";Caption:\"Amount\";TextAlign:RightCenter;}\t3{Width:90;Name:\"Status\";Caption:\"Status\";}\t";

        private Panel grp2;
        private TextBox txtAmount;
        private Button cmdSubmit;
        private Label lblBalance;
        private string client = "";
        private double balance;

        public WithDrawalRequest(Main me) : base(me, "WithDrawalRequest", "Payment Request", Columns)
        {
            grp2 = new Panel();
            grp2.Name = "grp2";
            grp2.Dock = DockStyle.Top;
            grp2.Height = 30;
            Order.Put(grp2, new Label(), "label2", 6, 8, 45, "Amount");
            txtAmount = Order.Put(grp2, new TextBox(), "txtAmount", 55, 5, 100);
            cmdSubmit = Order.Put(grp2, new Button(), "cmdSubmit", 161, 4, 70, "&Request");
            lblBalance = Order.Put(grp2, new Label(), "lblBalance", 237, 8, 300);
            cmdSubmit.Click += new EventHandler(cmdSubmit_Click);
            Controls.Add(grp2);
            Controls.SetChildIndex(grp2, 1);
        }

        protected override void Request(string client)
        {
            Me.send("~BALANCE|" + client + "$~LISTWITHDRAW|" + client + "$");
        }

        /// <summary>An amount above the client's available balance is refused here.</summary>
        private void cmdSubmit_Click(object sender, EventArgs e)
        {
            double amount;
            if (client == "" || !double.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
            {
                lblMessage.Text = "Invalid amount";
                return;
            }
            if (amount > balance)
            {
                lblMessage.Text = "Amount exceeds the available balance";
                return;
            }
            Me.send(string.Format(CultureInfo.InvariantCulture, "~WITHDRAW|{0}|{1:0.00}$", client, amount));
            txtAmount.Text = "";
        }

        /// <summary>The ~BALANCE payload: client|available balance|why a request was refused.</summary>
        public void update(string data)
        {
            string[] f = data.Split('|');
            Outstanding.Run(this, () =>
            {
                client = f[0];
                balance = Number(f[1]);
                lblBalance.Text = string.Format("Available Balance of {0}: {1}", client, Amount(f[1]));
                if (f[2] != "") lblMessage.Text = f[2];
            });
        }

        /// <summary>The ~LISTWITHDRAW payload, client|number,time,amount,status*..., replaces the rows.</summary>
        public void UpdateView(string data)
        {
            string[] f = data.Split('|');
            Outstanding.Run(this, () =>
            {
                grd.Rows.Count = 1;
                foreach (string record in f[1].Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] r = record.Split(',');
                    Row row = grd.Rows.Add();
                    row["Number"] = r[0];
                    row["Time"] = r[1];
                    row["Amount"] = Amount(r[2]);
                    row["Status"] = r[3];
                }
            });
        }
    }
}
