/*
 * Shows a window listing keyboard shortcuts. InitializeComponent builds a 15-row grid that fills
 * the form, with its columns and styles read from the form's resources. It also wires Load, so
 * Help_Load then writes key names into column 0 and descriptions into column 1 of rows 1 to 14.
 */
namespace Selvaria
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;

    public class Help : BaseClassDocking
    {
        private IContainer components;
        private C1FlexGrid grd;

        public Help(Main me)
        {
            this.Me = me;
            this.InitializeComponent();
        }

        private void Help_Load(object sender, EventArgs e)
        {
            // Row 0 is not written here, and rows 1 to 14 fit the 15 rows set in
            // InitializeComponent, so adding another shortcut needs Rows.Count raised as well.
            this.grd[1, 0] = "F1";
            this.grd[1, 1] = "Help - List of funtion Keys";
            this.grd[2, 0] = "Ctrl + F1";
            this.grd[2, 1] = "Market by Order";
            this.grd[3, 0] = "F2";
            this.grd[3, 1] = "Market Watch - Trading screen";
            this.grd[4, 0] = "Ctrl + F2";
            this.grd[4, 1] = "Market by Price";
            this.grd[5, 0] = "F3";
            this.grd[5, 1] = "Portfolio - Display the Portfolio and session holding.";
            this.grd[6, 0] = "F4";
            this.grd[6, 1] = "Buy Order - Buy Order Window to place any buy order";
            this.grd[7, 0] = "F5";
            this.grd[7, 1] = "Sell Order - Sell Order Window to place any Sell order";
            this.grd[8, 0] = "F6";
            this.grd[8, 1] = "Outstanding - Outstanding orders";
            this.grd[9, 0] = "Ctrl + F6";
            this.grd[9, 1] = "Tradelog - Executed order.";
            this.grd[10, 0] = "F7";
            this.grd[10, 1] = "Leverage Buy Order - Leverage Buy Order Window to place any leverage buy order";
            this.grd[11, 0] = "F8";
            this.grd[11, 1] = "Short Sell Order - Short Sell Order Window to place any Short Sell  order";
            this.grd[12, 0] = "F9";
            this.grd[12, 1] = "Net Equity / Exposure Equation - Summary of Exposure";
            this.grd[13, 0] = "F10";
            this.grd[13, 1] = "Change Order - Change Order window to change last places order";
            this.grd[14, 0] = "F11";
            this.grd[14, 1] = "Cancel Order - Cancel Order window to cancel last places order";
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold the grid and form while properties are set; EndInit and
        /// ResumeLayout must follow once everything, including the Load handler, is in place.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Help));
            this.grd = new C1FlexGrid();
            ((ISupportInitialize)this.grd).BeginInit();
            base.SuspendLayout();
            this.grd.AllowDragging = AllowDraggingEnum.None;
            this.grd.BackColor = Color.WhiteSmoke;
            this.grd.ColumnInfo = resources.GetString("grd.ColumnInfo");
            this.grd.Dock = DockStyle.Fill;
            this.grd.ExtendLastCol = true;
            this.grd.FocusRect = FocusRectEnum.Heavy;
            this.grd.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grd.ForeColor = SystemColors.WindowText;
            this.grd.HighLight = HighLightEnum.WithFocus;
            this.grd.Location = new Point(0, 0);
            this.grd.Name = "grd";
            this.grd.Rows.Count = 15;
            this.grd.ScrollTips = true;
            this.grd.ShowCursor = true;
            this.grd.Size = new Size(886, 580);
            this.grd.Styles = new CellStyleCollection(resources.GetString("grd.Styles"));
            this.grd.TabIndex = 16;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(886, 580);
            base.Controls.Add(this.grd);
            base.Name = "Help";
            base.Tag = "x";
            this.Text = "Shortcut Keys";
            base.Load += new EventHandler(this.Help_Load);
            ((ISupportInitialize)this.grd).EndInit();
            base.ResumeLayout(false);
        }
    }
}
