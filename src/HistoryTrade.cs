/*
 * Lets a user list one client's trades between two dates. Show checks the typed code with
 * Info.Login.returnClientCode, keeps the code it returns in requested, and sends ~HISTRADE with
 * both picker dates as yyyyMMdd. The reply reaches update, which turns the '*'-separated records
 * into a TradeLogData and refills the grid through TradeLog.AddRows. It then writes the count, or
 * names requested when there are none. On Load, setLoginRights is given the client box and the
 * Show button.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// A client's trades between two dates: ~HISTRADE|client|from|to (yyyyMMdd) brings them in
    /// the trade log's record layout, zipped.
    /// </summary>
    public class HistoryTrade : BaseClassDocking
    {
        private const string Columns = "9,0,0,0,0,100,Columns:0{Width:130;Name:\"Time\";Caption:\"Date / Time\";}\t1{Width:70;Name:\"Symbol\";Caption:\"Symbol\";}\t"
            + "2{Width:50;Name:\"Market\";Caption:\"Market\";}\t3{Width:50;Name:\"Side\";Caption:\"Side\";}\t4{Width:70;Name:\"Volume\";Caption:\"Volume\";TextAlign:RightCenter;}\t"
            + "5{Width:65;Name:\"Rate\";Caption:\"Rate\";TextAlign:RightCenter;}\t6{Width:90;Name:\"Amount\";Caption:\"Amount\";TextAlign:RightCenter;}\t"
            + "7{Width:90;Name:\"OrderNo\";Caption:\"Order #\";}\t8{Width:70;Name:\"Ticket\";Caption:\"Ticket #\";}\t";

        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grd;
        private Panel grp1;
        private TextBox txtClient;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Button cmdRefresh;
        private Label lblMessage;
        /// <summary>
        /// The code of the last request, so the empty-result message names what was asked for even
        /// if the box was edited since.
        /// </summary>
        private string requested = "";

        public HistoryTrade(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            string client;
            if (!Info.Login.returnClientCode(txtClient.Text.Trim(), out client))
            {
                // A refused code sends nothing, and the message echoes the text as typed, not a
                // normalised code.
                lblMessage.Text = string.Format("Client code ({0}) not allowed.", txtClient.Text);
                return;
            }
            // The box shows the code returnClientCode gave back, and that same code is what gets
            // sent.
            txtClient.Text = requested = client;
            lblMessage.Text = "";
            Me.send(string.Format("~HISTRADE|{0}|{1:yyyyMMdd}|{2:yyyyMMdd}$", client, dtpFrom.Value, dtpTo.Value));
        }

        /// <summary>The unzipped trades, records separated by '*', replace the rows.</summary>
        public void update(string data)
        {
            Outstanding.Run(this, () =>
            {
                TradeLogData trades = new TradeLogData();
                // RemoveEmptyEntries drops the empty piece after a trailing '*', so an empty reply
                // adds no trades.
                foreach (string record in data.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    trades.Add(record.Split('|'));
                }
                // Only the header row is kept. Afterwards a count of 1 means no trade rows; for
                // example, three records give 4 and "Trades: 3".
                grd.Rows.Count = 1;
                TradeLog.AddRows(grd, trades.Select(""));
                lblMessage.Text = grd.Rows.Count == 1
                    ? string.Format("No trades of {0} in these dates.", requested)
                    : string.Format("Trades: {0}", grd.Rows.Count - 1);
            });
        }

        private void HistoryTrade_Load(object sender, EventArgs e)
        {
            setLoginRights(txtClient, cmdRefresh);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grd = Outstanding.NewGrid("grd", Columns, Selvaria.Properties.Settings.Default.TradelogFontSize);
            this.Controls.Add(this.grd);
            this.grp1 = new Panel();
            this.grp1.Name = "grp1";
            this.grp1.Dock = DockStyle.Top;
            this.grp1.Height = 44;
            Order.Put(this.grp1, new Label(), "label1", 6, 3, 70, "Client");
            Order.Put(this.grp1, new Label(), "label2", 82, 3, 100, "From");
            Order.Put(this.grp1, new Label(), "label3", 188, 3, 100, "To");
            this.txtClient = Order.Put(this.grp1, new TextBox(), "txtClient", 6, 19, 70);
            this.dtpFrom = Order.Put(this.grp1, new DateTimePicker(), "dtpFrom", 82, 19, 100);
            this.dtpTo = Order.Put(this.grp1, new DateTimePicker(), "dtpTo", 188, 19, 100);
            this.cmdRefresh = Order.Put(this.grp1, new Button(), "cmdRefresh", 294, 17, 60, "&Show");
            this.lblMessage = Order.Put(this.grp1, new Label(), "lblMessage", 360, 22, 300);
            this.txtClient.CharacterCasing = CharacterCasing.Upper;
            this.dtpFrom.Format = this.dtpTo.Format = DateTimePickerFormat.Short;
            this.cmdRefresh.Click += new EventHandler(this.cmdRefresh_Click);
            this.Controls.Add(this.grp1);
            this.AcceptButton = this.cmdRefresh;
            this.ClientSize = new System.Drawing.Size(700, 300);
            this.Name = "HistoryTrade";
            this.Text = "History Trades";
            this.Load += new EventHandler(this.HistoryTrade_Load);
            this.ResumeLayout(false);
        }
    }
}
