/*
 * Paints a round status light on a tool strip. Setting Color or On stores the value and
 * invalidates the item, and OnPaint fills a centred circle, darkened through ControlPaint.Dark
 * while off, then outlines it in dim grey.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// A status-bar light: a round bulb painted in Color, dimmed when it is not On.
    /// </summary>
    public class LedBulb : ToolStripItem
    {
        private Color color = Color.LightGray;
        private bool on = true;

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public bool On
        {
            get { return on; }
            set { on = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Leaves two pixels of margin on each side of the smaller dimension; for example, 20
            // by 16 gives d = 12, placed at (4, 2).
            int d = System.Math.Min(Width, Height) - 4;
            Rectangle r = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
            Color fill = on ? color : ControlPaint.Dark(color);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush b = new SolidBrush(fill))
            {
                e.Graphics.FillEllipse(b, r);
            }
            e.Graphics.DrawEllipse(Pens.DimGray, r);
        }
    }
}
