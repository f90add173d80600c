using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// Fetches a file the program needs (the user manual, Notification.exe) from the download
    /// address of the settings (DownloadUrl) into the program's folder, showing the progress, and
    /// closes when it is done.
    /// </summary>
    public class DownLoader : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblFile;
        private ProgressBar progressBar1;

        public DownLoader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the download and returns at once; the file is written while it arrives. A failed
        /// download leaves no file behind.
        /// </summary>
        public void Start(string fileName)
        {
            string target = Path.Combine(Main.ApplicationPath, fileName);
            lblFile.Text = "Downloading " + fileName;
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (o, e) => progressBar1.Value = e.ProgressPercentage;
            client.DownloadFileCompleted += (o, e) =>
            {
                client.Dispose();
                if (e.Error != null)
                {
                    File.Delete(target);
                    MessageBox.Show(this, string.Format("Unable to download {0}", fileName), Text);
                }
                Close();
            };
            client.DownloadFileAsync(new Uri(Properties.Settings.Default.DownloadUrl + fileName), target);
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
            this.lblFile = new Label();
            this.progressBar1 = new ProgressBar();
            this.SuspendLayout();
            this.lblFile.Location = new System.Drawing.Point(12, 15);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(376, 20);
            this.progressBar1.Location = new System.Drawing.Point(12, 45);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(376, 23);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.progressBar1);
            this.ClientSize = new System.Drawing.Size(400, 85);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "DownLoader";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Download";
            this.ResumeLayout(false);
        }
    }
}
