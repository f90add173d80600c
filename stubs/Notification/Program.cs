// Stand-in for Notification.exe, the external program the terminal starts to show a notice or a
// web address (Main.LaunchBrowser), which cannot be had. It shows what it is given in a small
// window:
//   Notification.exe "NOTIFY" "<title>" "<subject>" "<text>"   a notice; it closes by itself
//   Notification.exe "GRAPH" "<title>" "<url>"                 an address to look at
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Notification
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = args.Length > 1 ? args[1] : "Notification";
            form.ClientSize = new Size(420, 120);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.TopMost = true;
            Label type = new Label();
            type.Text = args.Length > 0 ? args[0] : "";
            type.Font = new Font(type.Font, FontStyle.Bold);
            type.Dock = DockStyle.Top;
            Label text = new Label();
            text.Text = string.Join(Environment.NewLine, args, Math.Min(2, args.Length), Math.Max(0, args.Length - 2));
            text.Dock = DockStyle.Fill;
            form.Controls.Add(text);
            form.Controls.Add(type);
            if (type.Text == "NOTIFY")
            {
                Timer close = new Timer();
                close.Interval = 10000;
                close.Tick += (o, e) => form.Close();
                close.Start();
            }
            Application.Run(form);
        }
    }
}
