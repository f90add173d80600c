using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The orders still open in the book, one row per client order id. Each time the window
    /// shows it asks for the list (~COUTSTANDING, the orders' reports separated by '*'); live
    /// ~OrderPlace reports then add and remove rows.
    /// </summary>
    public class Outstanding : BaseClassDocking
    {
        /// <summary>The row colours of the order and trade windows, by side (and "-MOD" for a modified trade).</summary>
        internal const string SideStyles = "Normal{Font:Arial, 9.75pt, style=Bold;BackColor:Window;ForeColor:WindowText;Border:ControlDark;}\tFixed{BackColor:Control;ForeColor:ControlText;Border:ControlDark;TextAlign:CenterCenter;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\t"
            + "BUY{BackColor:167,220,246;ForeColor:9,116,168;}\tLBUY{BackColor:167,220,246;ForeColor:9,116,168;}\tBUY-MOD{BackColor:190,230,250;ForeColor:Black;}\t"
            + "SELL{BackColor:227,211,162;ForeColor:126,95,1;}\tSHORT{BackColor:227,211,162;ForeColor:126,95,1;}\tSELL-MOD{BackColor:240,230,200;ForeColor:Black;}\t";

        private const string Columns = "12,0,0,0,0,100,Columns:0{Width:65;Name:\"Time\";Caption:\"Time\";}\t1{Width:70;Name:\"Account#\";Caption:\"Account #\";}\t"
            + "2{Width:70;Name:\"Symbol\";Caption:\"Symbol\";}\t3{Width:50;Name:\"Market\";Caption:\"Market\";}\t4{Width:50;Name:\"Side\";Caption:\"Side\";}\t"
            + "5{Width:70;Name:\"Volume\";Caption:\"Volume\";TextAlign:RightCenter;}\t6{Width:65;Name:\"Price\";Caption:\"Price\";TextAlign:RightCenter;}\t"
            + "7{Width:70;Name:\"Remaining\";Caption:\"Remaining\";TextAlign:RightCenter;}\t8{Width:65;Name:\"oType\";Caption:\"Type\";}\t"
            + "9{Width:100;Name:\"Status\";Caption:\"Status\";}\t10{Width:80;Name:\"kseOrder\";Caption:\"Exch. Order #\";}\t11{Width:90;Name:\"Order#\";Caption:\"Order #\";}\t";

        private System.ComponentModel.IContainer components = null;
        protected C1FlexGrid grd;
        private readonly string Request;

        public Outstanding(Main me) : this(me, "Outstanding", "Outstanding Orders", "~COUTSTANDING|$")
        {
        }

        /// <summary>A window of the same rows under another name, filled by its own request.</summary>
        protected Outstanding(Main me, string name, string text, string request)
        {
            Me = me;
            InitializeComponent();
            Name = name;
            Text = text;
            Request = request;
            LoadColumnInfo();
        }

        /// <summary>The list replaces the rows: the reports of the open orders, separated by '*'.</summary>
        public void update(string data)
        {
            Run(this, () =>
            {
                grd.Rows.Count = 1;
                foreach (string report in data.Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SetRow(report.Split('|'));
                }
            });
        }

        /// <summary>A report of an open order (the whole ~OrderPlace frame) adds or updates its row.</summary>
        public void add(string msg)
        {
            Run(this, () => SetRow(msg.Split('|')));
        }

        public void remove(string orderId)
        {
            Run(this, () =>
            {
                int r = RowOf(orderId);
                if (r > 0) grd.Rows.Remove(r);
            });
        }

        /// <summary>The column layout is kept in Settings/&lt;Name&gt;.col and read back by the next window.</summary>
        public void SaveColumnInfo()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LayoutFile));
            File.WriteAllText(LayoutFile, grd.ColumnInfo);
        }

        private void LoadColumnInfo()
        {
            if (File.Exists(LayoutFile)) grd.ColumnInfo = File.ReadAllText(LayoutFile);
        }

        private string LayoutFile
        {
            get { return Path.Combine(Path.Combine(Application.StartupPath, "Settings"), Name + ".col"); }
        }

        /// <summary>
        /// Runs a change of a window's grid on its UI thread under its lock. A window that never
        /// showed has no handle yet and skips it; its first showing asks for the whole list.
        /// </summary>
        internal static void Run(BaseClassDocking window, Action change)
        {
            if (window.IsHandleCreated)
            {
                window.Invoke((MethodInvoker)delegate
                {
                    lock (window.lockObject) change();
                });
            }
        }

        /// <summary>A report's UTC time (yyyyMMdd-HH:mm:ss.fff) as the terminal shows it, five hours on.</summary>
        internal static string ReportTime(string utc)
        {
            DateTime t;
            return DateTime.TryParseExact(utc, "yyyyMMdd-HH:mm:ss.fff", null, DateTimeStyles.None, out t)
                ? t.AddHours(5).ToString("HH:mm:ss") : "";
        }

        /// <summary>Fills the row of the report's client order id (col 11), adding it for a new order.</summary>
        private void SetRow(string[] col)
        {
            int r = RowOf(col[11]);
            Row row = r > 0 ? grd.Rows[r] : grd.Rows.Add();
            row["Time"] = ReportTime(col[13]);
            row["Account#"] = col[1];
            row["Symbol"] = col[12];
            row["Market"] = col[17];
            row["Side"] = col[15];
            row["Volume"] = col[5].Replace(".00", "");
            row["Price"] = col[6];
            row["Remaining"] = col[7].Replace(".00", "");
            row["oType"] = col[16] == "4" ? "STOPLOSS" : col[16] == "J" ? "MIT" : "LIMIT";
            row["Status"] = col[14];
            row["kseOrder"] = col[10];
            row["Order#"] = col[11];
            row.Style = grd.Styles[col[15]];
            SetColumns(row, col);
        }

        /// <summary>Fills the columns a window adds to those of Outstanding; it adds none.</summary>
        protected virtual void SetColumns(Row row, string[] col)
        {
        }

        private int RowOf(string orderId)
        {
            for (int i = 1; i < grd.Rows.Count; i++)
            {
                if (orderId.Equals(grd[i, "Order#"])) return i;
            }
            return -1;
        }

        private void Outstanding_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) Me.send(Request);
        }

        /// <summary>
        /// A read-only grid filling its window, laid out from the ColumnInfo text, with the side
        /// colours and the font size given (that of the side styles by default).
        /// </summary>
        internal static C1FlexGrid NewGrid(string name, string columns, float fontSize = 9.75F)
        {
            C1FlexGrid grid = new C1FlexGrid();
            grid.BeginInit();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.AllowEditing = false;
            grid.AllowDragging = AllowDraggingEnum.None;
            grid.ExtendLastCol = true;
            grid.SelectionMode = SelectionModeEnum.Row;
            grid.ColumnInfo = columns;
            grid.Styles = new CellStyleCollection(SideStyles);
            grid.Styles.Normal.Font = new Font("Arial", fontSize, FontStyle.Bold);
            grid.Rows.Count = 1;
            grid.EndInit();
            return grid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grd = NewGrid("grd", Columns, Selvaria.Properties.Settings.Default.OutstandingFontSize);
            this.Controls.Add(this.grd);
            this.ClientSize = new System.Drawing.Size(850, 300);
            this.Name = "Outstanding";
            this.Text = "Outstanding Orders";
            this.VisibleChanged += new EventHandler(this.Outstanding_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
