/*
 * Lists the negotiated deals offered to this broker and hands a chosen one to the negotiated order
 * window. Showing the window sends ~CNDMREQ. Each list that arrives goes to update, which rebuilds
 * the rows on the UI thread through Outstanding.Run, so a list that comes before the first showing
 * is dropped. Accept and Decline share one handler that reads the selected row by column name.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The negotiated deals other brokers offered to this one, listed by ~CNDMREQ (asked for each
    /// time the window shows, sent again when they change). Accept or Decline opens the selected
    /// deal in the negotiated order window (AEA, AED), where the own account is given.
    /// </summary>
    public class NDMRequest : BaseClassDocking
    {
        /// <summary>The columns in the order of the record's fields.</summary>
        private const string Columns = "9,0,0,0,0,100,Columns:0{Width:65;Name:\"Time\";Caption:\"Time\";}\t1{Width:70;Name:\"Symbol\";Caption:\"Symbol\";}\t"
            + "2{Width:50;Name:\"Side\";Caption:\"Side\";}\t3{Width:70;Name:\"Volume\";Caption:\"Volume\";TextAlign:RightCenter;}\t"
            + "4{Width:65;Name:\"Price\";Caption:\"Price\";TextAlign:RightCenter;}\t5{Width:90;Name:\"Settlement\";Caption:\"Settlement\";}\t"
            + "6{Width:80;Name:\"Countra\";Caption:\"Counter TREC\";}\t7{Width:80;Name:\"kseOrder\";Caption:\"Exch. Order #\";}\t8{Width:90;Name:\"Order#\";Caption:\"Order #\";}\t";

        private System.ComponentModel.IContainer components = null;
        private C1FlexGrid grd;
        private Panel grp1;
        private Button cmdAccept;
        private Button cmdDecline;

        public NDMRequest(Main me)
        {
            Me = me;
            InitializeComponent();
        }

        /// <summary>The list replaces the rows: time|symbol|side to take|volume|price|settlement|counter TREC|exchange order no|order no*</summary>
        public void update(string data)
        {
            Outstanding.Run(this, () =>
            {
                // Keeps only the caption row that NewGrid made, so each list replaces the last
                // one.
                grd.Rows.Count = 1;
                foreach (string deal in data.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] f = deal.Split('|');
                    Row row = grd.Rows.Add();
                    // Fields are copied by position, so each record needs at least nine fields, in
                    // the order of Columns.
                    for (int c = 0; c < grd.Cols.Count; c++) row[c] = f[c];
                    // The side field names the row style, so BUY or SELL take the side colours of
                    // Outstanding.SideStyles.
                    row.Style = grd.Styles[f[2]];
                }
            });
        }

        private void cmdAnswer_Click(object sender, EventArgs e)
        {
            // Row 0 is the caption row, so a value below 1 means no deal is selected and nothing
            // opens.
            if (grd.Row < 1) return;
            Row row = grd.Rows[grd.Row];
            // The button that raised the event picks the mode and title: Accept gives "AEA" and
            // Decline gives "AED".
            bool accept = sender == cmdAccept;
            Me.oNDMOrder.init(accept ? "AEA" : "AED", "" + row["Symbol"], "" + row["Side"], accept ? "Accept NDM Order" : "Decline NDM Order", "LIMIT", "NDM",
                "" + row["kseOrder"], "" + row["Order#"], "" + row["Price"], "" + row["Volume"], "", "" + row["Settlement"], "" + row["Countra"]);
            Me.openWindow(Me.oNDMOrder);
        }

        private void NDMRequest_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) Me.send("~CNDMREQ|$");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grd = Outstanding.NewGrid("grd", Columns, Selvaria.Properties.Settings.Default.OutstandingFontSize);
            this.Controls.Add(this.grd);
            this.grp1 = new Panel();
            this.cmdAccept = new Button();
            this.cmdDecline = new Button();
            this.cmdAccept.Location = new System.Drawing.Point(4, 4);
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.Text = "&Accept";
            this.cmdAccept.Click += new EventHandler(this.cmdAnswer_Click);
            this.cmdDecline.Location = new System.Drawing.Point(84, 4);
            this.cmdDecline.Name = "cmdDecline";
            this.cmdDecline.Text = "&Decline";
            this.cmdDecline.Click += new EventHandler(this.cmdAnswer_Click);
            this.grp1.Controls.Add(this.cmdAccept);
            this.grp1.Controls.Add(this.cmdDecline);
            this.grp1.Dock = DockStyle.Top;
            this.grp1.Height = 31;
            this.grp1.Name = "grp1";
            this.grp1.Paint += new PaintEventHandler(Main.setGradient);
            this.Controls.Add(this.grp1);
            this.ClientSize = new System.Drawing.Size(700, 300);
            this.Name = "NDMRequest";
            this.Text = "Negotiated Deal Request";
            this.VisibleChanged += new EventHandler(this.NDMRequest_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
