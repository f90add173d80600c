/*
 * Checks the client's message window lines, its announcement and board-meeting tabs and its tray
 * notices against the in-process server. Column and Row read a grid column's text on the UI
 * thread; Row returns the first row whose column 1 contains the text, or -1. Server state is
 * changed under App.Server.Sync, and the test then waits with App.Until for the line to show.
 * Order checks compare row indexes, with the newest line in row 0 while MessageScrollup is on.
 */
extern alias server;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using Stand = server::TradeServer;

namespace Selvaria.Tests
{
    /// <summary>The message window, the announcements and board meetings, and the tray notices.</summary>
    public class MessageTests
    {
        private static string[] Column(C1FlexGrid grid, int col)
        {
            // Convert.ToString turns empty cells into an empty string, so callers never see null.
            return App.Ui(() => Enumerable.Range(0, grid.Rows.Count).Select(r => Convert.ToString(grid[r, col])).ToArray());
        }

        private static int Row(C1FlexGrid grid, string text)
        {
            // Array.FindIndex gives -1 when no line contains the text, which the waits test with
            // >= 0.
            return Array.FindIndex(Column(grid, 1), t => t.Contains(text));
        }

        [Fact]
        public void TheMessageWindowShowsReportsStatesAlertsAndNotices()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start(true, "MessageShowCaps", "True");
            App.Login("ALI");
            MessageWindows window = App.Get<MessageWindows>(main, "oMessageWindow");
            C1FlexGrid grid = window.grdMessage;
            // The window is hidden first so that mnuMsg1 can be seen to show it again; its
            // shortcut is Ctrl+M.
            App.Ui(() => window.Hide());
            App.Click("mnuMsg1");
            Assert.True(App.Ui(() => window.Visible));
            Assert.Equal(Keys.Control | Keys.M, App.Get<ToolStripMenuItem>(main, "mnuMsg1").ShortcutKeys);
            App.Until(() => Row(grid, "REG market OPENED") >= 0, "the market state");

            // The exchange suspends its market; a trade at the top of OGDC's band locks its price.
            lock (App.Server.Sync)
            {
                Stand.Session.SetMarketState(App.Server, "SUSPENDED");
                var exchange = App.Server.Exchange;
                // Both orders are ALI's, under clients C002 and C001, and go straight into the
                // exchange while the lock is held.
                exchange.Place(new Stand.Order { User = "ALI", ClientOrderId = "XALI900001", Client = "C002", Symbol = "OGDC", Market = "REG", Side = "SELL", Type = "LIMIT", Price = 107.5, Qty = 100 });
                exchange.Place(new Stand.Order { User = "ALI", ClientOrderId = "XALI900002", Client = "C001", Symbol = "OGDC", Market = "REG", Side = "BUY", Type = "LIMIT", Price = 107.5, Qty = 1100 });
            }
            App.Until(() => Row(grid, "Cap Activated @ 107.50") >= 0, "the price-lock alert");
            App.Ui(() =>
            {
                Assert.Equal("SUSPENDED", App.Get<ToolStripStatusLabel>(main, "lblMktStatus").Text);
                // The suspended state turns the status text to SUSPENDED and the LED red.
                Assert.Equal(Color.Red, App.Get<LedBulb>(main, "oLedBulb").Color);
            });
            Assert.Contains("OGDC - Oil and Gas Development Company;  Cap Activated @ 107.50", Column(grid, 1));

            // An order report and a password notice, as the server's order and password services send them.
            Stand.Session session = App.Server.Sessions.Single();
            // The timestamp is UTC in the yyyyMMdd-HH:mm:ss.fff form.
            session.Send("~OrderPlace|C002|I|REG|100001|500|99.50|500|0|0|1100001|XALI000123|OGDC|" + DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff") + "|queued|BUY|2|REG|XALI000123");
            session.Send("~CHANGEPWD|ALI|Y|Your password has been changed");
            App.Until(() => Row(grid, "Your password has been changed") >= 0, "the password notice");
            string[] lines = Column(grid, 1);
            // The expected text is built from the line's fields: side, client order id, quantity,
            // symbol, status, price, account, user and market.
            int report = Row(grid, "Buy Order # XALI000123 of 500 OGDC Queued @ 99.50 for account # C002 Initiated by ALI in REG Market");
            // On failure the whole column becomes the message, to show what did arrive.
            Assert.True(report >= 0, string.Join("\n", lines));
            // Newest on top (MessageScrollup): the notice, the report, the alert, then the states.
            Assert.True(Row(grid, "Your password") < report && report < Row(grid, "Cap Activated") && Row(grid, "Cap Activated") < Row(grid, "REG market SUSPENDED"));
            Assert.True(Row(grid, "REG market SUSPENDED") < Row(grid, "REG market OPENED"));
            // Every file in Messages is read, so the report must also have been saved to disk.
            string saved = string.Join("\n", Directory.GetFiles("Messages").Select(File.ReadAllText));
            Assert.Contains("Queued @ 99.50", saved);

            // A double-click on the alert opens a buy order for its symbol.
            int alert = Row(grid, "Cap Activated");
            // The Y position is the summed height of the rows above the alert plus 2, which lands
            // inside the alert's row.
            App.Ui(() => Host.Raise(grid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 100, Enumerable.Range(0, alert).Sum(r => grid.Rows[r].Height) + 2, 0)));
            Order order = App.Form<Order>();
            App.Ui(() =>
            {
                Assert.StartsWith("Buy Order", order.Text);
                Assert.Equal("OGDC", App.Get<TextBox>(order, "txtSymbol").Text);
            });
        }

        /// <summary>The newest report, on top in row 0, is copied, changed and cancelled; the top bar moves the window.</summary>
        [Fact]
        public void TheNewestReportIsCopiedChangedAndCancelledAndTheBarMovesTheWindow()
        {
            if (Child.Fork(this)) return;
            // The OrderTests helpers log in, submit a buy of 100 OGDC at 99.00 for C001, and wait
            // for its Queued report.
            OrderTests.LogIn("ALI");
            Order order = OrderTests.Window<Order>("mnuBuy");
            OrderTests.Submit(order, "OGDC", "C001", "100", "99.00");
            OrderTests.Report("Queued @ 99.00 for account # C001");
            MessageWindows window = App.Get<MessageWindows>(App.Main, "oMessageWindow");
            C1FlexGrid grid = window.grdMessage;
            App.Ui(() =>
            {
                order.Hide();
                // The report is the newest line, so it is row 0. Ctrl+C copies its text, and a
                // double-click at y 2 on row 0 opens the order window to change it.
                grid.Row = 0;
                Host.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.C));
                Assert.Equal(grid[0, 1], Clipboard.GetText());
                Host.Raise(grid, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 100, 2, 0));
            });
            App.Until(() => order.Visible && App.Get<Button>(order, "cmdSubmit").Text == "Change", "the change window");
            // A right-click on the same row turns the window into a cancel.
            App.Ui(() => Host.Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 100, 2, 0)));
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Cancel", "the cancel window");

            Panel bar = App.Get<Panel>(window, "panelTop");
            Point was = App.Ui(() => window.Location);
            App.Ui(() =>
            {
                // Dragging the bar from (300, 10) to (320, -20) must move the window by the
                // mouse's offset of (20, -30).
                Host.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
                Host.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 320, -20, 0));
                Host.Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 320, -20, 0));
            });
            Assert.Equal(new Point(was.X + 20, was.Y - 30), App.Ui(() => window.Location));
        }

        [Fact]
        public void MessagesGoOnTopOrAtTheBottomAsMessageScrollupSays()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start(false);
            MessageWindows window = App.Get<MessageWindows>(main, "oMessageWindow");
            // There is no login here: lines are queued straight into the window.
            App.Ui(() => main.openWindow(window));
            // With MessageScrollup on, each new line goes on top, so second ends above first.
            foreach (string text in new[] { "first", "second" }) window.MessageQueue_Enqueue(new MessageData(3, text));
            App.Until(() => window.grdMessage.Rows.Count == 2, "two lines");
            // The changed setting applies from the next message on, so third goes to the bottom.
            Properties.Settings.Default.MessageScrollup = false;
            window.MessageQueue_Enqueue(new MessageData(3, "third"));
            App.Until(() => window.grdMessage.Rows.Count == 3, "the third line");
            Assert.Equal(new[] { "second", "first", "third" }, Column(window.grdMessage, 1));
        }

        [Fact]
        public void AnnouncementsFillTheTabsAndRaiseTrayNotices()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            MessageWindows window = App.Get<MessageWindows>(main, "oMessageWindow");
            C1FlexGrid annou = window.grdAnnou;
            App.Until(() => Column(annou, 0).Any(t => t.StartsWith(" HBL : Habib Bank")), "the announcements");
            string[] titles = Column(annou, 0);
            // The credit line must come before the board-meeting line.
            Assert.True(Array.IndexOf(titles, " Credit of final cash dividend") < Array.IndexOf(titles, " Board meeting to consider the half-yearly accounts"));
            Assert.Contains(titles, t => t.StartsWith(" OGDC : Oil and Gas Development Company"));
            // The held date is three days from today, so the expected text is built from today's
            // date.
            Assert.Contains(" Held : Held-Date:" + DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + " Held-Time:11:00 Held-Place:Islamabad", titles);

            // The exchange publishes a new one: it goes on top and raises a tray notice.
            lock (App.Server.Sync) Stand.Session.Announce(App.Server, "11:15|PPL|FCV1003|Book closure for the interim dividend 2026/27|PPL-BC-3.pdf||||");
            // Host.Launched lists the argument arrays of programs the client launched; the new
            // announcement must launch exactly one NOTIFY with its symbol and title.
            App.Until(() => Host.Launched().Any(), "the tray notice", 30000, false);
            Assert.Equal(new[] { "NOTIFY", "Selvaria", "PPL", " Book closure for the interim dividend 2026/27" }, Host.Launched().Single());
            // The new announcement must be row 0.
            Assert.StartsWith(" PPL : Pakistan Petroleum", Column(annou, 0)[0]);

            App.Ui(() =>
            {
                // Opening the board meetings tab fills the tree with a single day node, three days
                // ahead, under Node0's children; selecting it shows OGDC and its attachment file.
                Host.Raise(window.lblBoardMeetings, "OnClick", EventArgs.Empty);
                TreeView tree = App.Get<TreeView>(window, "oTreeView");
                TreeNode day = tree.Nodes["Node0"].Nodes.Cast<TreeNode>().SelectMany(w => w.Nodes.Cast<TreeNode>()).Single();
                Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-dd"), day.Text);
                tree.SelectedNode = day;
                Assert.Equal("OGDC", window.grdBoardMeeting[0, 0]);
                Assert.Equal("OGDC-BM-1.gif", window.grdBoardMeeting[0, 3]);

                // A click on the newest announcement's attachment opens it.
                Host.Raise(window.lblAnnou, "OnClick", EventArgs.Empty);
                // The click in row 0 opens that announcement's attachment, which is awaited below
                // as a GRAPH launch.
                Host.Raise(annou, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 560, 5, 0));
                window.Hide();
                // A click on the tray balloon must show the hidden message window again.
                Host.Raise(App.Get<NotifyIcon>(main, "notifyIcon1"), "OnBalloonTipClicked", EventArgs.Empty);
                Assert.True(window.Visible);
            });
            App.Until(() => Host.Launched().Any(a => a.SequenceEqual(new[] { "GRAPH", "Selvaria", "https://dps.psx.com.pk/download/attachment/PPL-BC-3.pdf" })), "the attachment", 30000, false);
            // Launched programs are killed so that none outlive the test.
            Host.KillLaunched();
        }
    }
}
