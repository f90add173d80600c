/*
 * Shows the splash in a borderless, topmost window centred on screen, outside the taskbar. The
 * constructor copies the theme's background colour and images into two zoomed picture boxes and
 * starts a timer. The first tick stops the timer and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// The splash of a branded theme, shown on a thread of its own while Main starts (Main waits for
    /// that thread to end). It shows the theme's splash images, one filling the window when
    /// SingleImageSplash is set, and closes itself after a few seconds; a theme without a splash
    /// closes it at once.
    /// </summary>
    public class Splash : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picUp;
        private PictureBox picDown;
        private Timer timer1;

        public Splash()
        {
            InitializeComponent();
            Theme theme = Program.oTheme;
            BackColor = theme.BackGroundColor;
            picUp.Image = theme.ImageSplashUP;
            picDown.Image = theme.ImageSplashDown;
            picDown.Visible = !theme.SingleImageSplash;
            // With a single image, Fill lets it take the whole 480x280 client area. Otherwise Top
            // keeps it at its 160-pixel height above the 120-pixel lower picture.
            picUp.Dock = theme.SingleImageSplash ? DockStyle.Fill : DockStyle.Top;
            timer1.Interval = theme.isSplash ? 3000 : 1;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so that no further tick reaches Close on a form that is
            // already closing.
            timer1.Enabled = false;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picUp = new PictureBox();
            this.picDown = new PictureBox();
            this.timer1 = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).BeginInit();
            this.SuspendLayout();
            // 
            // picUp
            // 
            this.picUp.Dock = DockStyle.Top;
            this.picUp.Name = "picUp";
            this.picUp.Size = new Size(480, 160);
            this.picUp.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // picDown
            // 
            this.picDown.Dock = DockStyle.Bottom;
            this.picDown.Name = "picDown";
            this.picDown.Size = new Size(480, 120);
            this.picDown.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // Splash
            // 
            this.ClientSize = new Size(480, 280);
            this.ControlBox = false;
            this.Controls.Add(this.picDown);
            this.Controls.Add(this.picUp);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
