/*
 * Paints a control's background with a top-to-bottom translucent gray gradient, and runs a
 * background thread that passes queued notices one at a time to Main.LaunchBrowser. Callers add
 * subject/body pairs through enqueue, and the worker started by the constructor takes at most one
 * pair per pass while Main.running is true. Both threads lock the queue they share.
 */
namespace Selvaria
{
    #region using directives

    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;
    using C1.Win.C1Chart;
    using C1.Win.C1FlexGrid;

    #endregion

    #region Gradient
    public class Gradient
    {
        /// <summary>
        /// 用渐变色填充控件的背景
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void setWindow(object sender, PaintEventArgs e)
        {
            //使用LinearGradientBrush来填充，实例化一个LinearGradientBrush对象，从上到下
            Control ThisControl = (Control)sender;

            // The gradient runs from y=0 to the control's height, so color changes only
            // vertically, with alpha going from 200 at the top to 100 at the bottom; sender must
            // be a Control or the cast throws.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), 
                new Point(0, ThisControl.Height),
                 Color.FromArgb(200, 235, 235, 235),  //背景的第一个颜色，也就是顶部的颜色
                 Color.FromArgb(100, 175, 175, 175)
                ))//背景的第二个颜色，也就是底部的颜色
            using (Pen pin = new Pen(brush))
            {
                //填充背景
                e.Graphics.FillRectangle(brush, 0, 0, ThisControl.Width, ThisControl.Height);
            }
        }
    }
    #endregion
    /// <summary>
    /// 在后台线程中依次显示通知
    /// </summary>
    public class NotifyAnnouncement
    {
        private Thread th;   // NotifyAnnouncement 运行的线程
        /// <summary>
        /// Each entry needs at least two elements, or reading data[1] throws on the worker thread.
        /// </summary>
        private Queue<string[]> oQueue = new Queue<string[]>(); // [0] = subject, [1] = body
        private System.Windows.Forms.NotifyIcon oNotifyIcon;
        private Main me;

        public NotifyAnnouncement(Icon oIcon, NotifyIcon _NotifyIcon, Main _me)
        {
            me = _me;
            th = new Thread(showNotices);
            th.IsBackground = true; // 必须设置，在退出后正常关闭线程
            th.Start();
            oNotifyIcon = _NotifyIcon;
            oNotifyIcon.Icon = oIcon;
        }
        private void showNotices()
        {
            while (Main.running)
            {
                lock (oQueue)
                {
                    // An empty queue is skipped, so the thread just sleeps and polls again.
                    if (oQueue.Count > 0)
                    {
                        string[] data = oQueue.Dequeue();
                        // This runs while the lock is held, so enqueue blocks until it returns.
                        Main.LaunchBrowser("NOTIFY", data[0], data[1], "");

                    }
                } // lock

                // Sleeping outside the lock lets enqueue proceed and limits output to about one
                // notice per 1.01 seconds, so five queued notices take about five seconds.
                Thread.Sleep(1010);  // 故意要休眠
            } // while
        }
        // -----------------------------------------------------
        // 加入 notice 到 queue 的实现
        // -----------------------------------------------------
        // data [0] : subject, [1] : body
        // -----------------------------------------------------
        public void enqueue(string[] data)
        {
            lock (oQueue)
            {
                oQueue.Enqueue(data);
            }
        }

    }
}
