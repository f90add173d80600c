using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The pending negotiated deals: the rows of Outstanding with the counter TREC, listed by
    /// ~CNDMOUTST each time the window shows and followed by the NDM reports. A double-click opens
    /// the deal's cancel (AE1) in the negotiated order window.
    /// </summary>
    public class NDMOutstanding : Outstanding
    {
        public NDMOutstanding(Main me) : base(me, "NDMOutstanding", "Negotiated Outstanding", "~CNDMOUTST|$")
        {
            grd.Cols.Count++;
            grd.Cols[grd.Cols.Count - 1].Name = "Countra";
            grd.Cols[grd.Cols.Count - 1].Caption = "Counter TREC";
            grd.MouseDoubleClick += grd_MouseDoubleClick;
        }

        /// <summary>The counter TREC, field 4 of the report.</summary>
        protected override void SetColumns(Row row, string[] col)
        {
            row["Countra"] = col[4];
        }

        private void grd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int r = grd.HitTest(e.X, e.Y).Row;
            if (r < 1 || e.Button != MouseButtons.Left) return;
            Row row = grd.Rows[r];
            Me.oNDMOrder.init("AE1", "" + row["Symbol"], "" + row["Side"], "Cancle NDM Order", "LIMIT", "" + row["Market"], "" + row["kseOrder"],
                "" + row["Order#"], "" + row["Price"], "" + row["Volume"], "" + row["Account#"], "", "" + row["Countra"]);
            Me.openWindow(Me.oNDMOrder);
        }
    }
}
