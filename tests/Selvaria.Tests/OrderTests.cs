/*
 * Covers order entry from the main window's order screens against the in-process server, and holds
 * the shared helpers that the other test classes import statically. A test logs in with LogIn,
 * opens a window with Window and fills it through Submit on the UI thread. It then waits with
 * Report for a message in the message grid whose shown text contains the given parts. Raw splits
 * that message's raw report at '|', and Row finds an id in a docked window's grid. All waiting is
 * polling with App.Until, so each helper returns once its condition holds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace Selvaria.Tests
{
    /// <summary>The order jobs: entry, fill, change, cancel and bunch orders, against the stand-in.</summary>
    public class OrderTests
    {
        [Fact]
        public void PlacesAnOrderAndRefusesOrRejectsBadOnes()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Order order = Window<Order>("mnuBuy");
            // The buy window is shown in blue.
            App.Ui(() => Assert.Equal(Color.Blue, order.BackColor));
            Assert.Equal("Invalid volume.", Submit(order, "OGDC", "C001", "", "99.00"));
            Assert.Equal("Client code (C003) not allowed.", Submit(order, "OGDC", "C003", "100", "99.00"));
            // Neither refused entry sent an ~ORDER message.
            Assert.Empty(App.Received("~ORDER"));

            Assert.Equal("Order has been sent.", Submit(order, "OGDC", "C001", "100", "99.00"));
            string queued = Report("Buy Order # XALI", "of 100 OGDC Queued @ 99.00 for account # C001");
            string[] f = Raw(queued);
            Outstanding outstanding = Window<Outstanding>("mnuOutStanding");
            // f[11] is the client order id listed under Order#.
            App.Until(() => Row(outstanding, f[11]) > 0, "the order in Outstanding");

            Assert.Equal("Order has been sent.", Submit(Window<Order>("mnuTipSell"), "OGDC", "C002", "100", "120"));
            // The server rejects the price because it lies outside the band given in the report.
            Report("Sell Order # XALI", "Rejected  @ 120.00 for account # C002 Due to (Price outside the band 92.50 - 107.50)");

            // The menu switches the same window to a leverage buy, and mnuShort then switches it
            // to a short sell.
            App.Click("mnuLbuyMF");
            Submit(order, "HBL", "C001", "10", "101.00");
            Report("Leverage Buy Order # XALI", "of 10 HBL Queued @ 101.00");
            App.Click("mnuShort");
            Submit(order, "HBL", "C002", "10", "103.50");
            Report("Short Sell Order # XALI", "of 10 HBL Queued @ 103.50");
            // Skips the first two ~ORDER messages and, for the leverage buy and the short, takes
            // field 3, field 10 and the side of the last server order at the same price, with the
            // price parsed invariantly; 101.00 gives "1Y 1 LBUY-MF".
            Assert.Equal(new[] { "1Y 1 LBUY-MF", "5N 0 SHORT" }, App.Received("~ORDER").Skip(2).Select(m => m.Split('|'))
                .Select(m => string.Join(" ", m[3], m[10], App.Server.Exchange.Orders.Last(o => o.Price == double.Parse(m[7], System.Globalization.CultureInfo.InvariantCulture)).Side)));
        }

        [Fact]
        public void CrossingOrdersTradeAndLeaveOutstanding()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Submit(Window<Order>("mnuSell"), "UBL", "C001", "100", "150.00");
            string[] sell = Raw(Report("Queued @ 150.00 for account # C001"));
            Outstanding outstanding = Window<Outstanding>("mnuOutStanding");
            App.Until(() => Row(outstanding, sell[11]) > 0, "the sell order in Outstanding");

            Submit(Window<Order>("mnuBuy"), "UBL", "C002", "100", "150.00");
            // Both sides fill completely, and the sell then leaves Outstanding.
            Report("Sell Order # " + sell[11] + " of 100 UBL Filled @ 150.00 - Remaining 0 for account # C001");
            Report("Buy Order # XALI", "of 100 UBL Filled @ 150.00 - Remaining 0 for account # C002");
            App.Until(() => Row(outstanding, sell[11]) < 0, "the filled order to leave Outstanding");

            TradeLog log = Window<TradeLog>("mnuTradeLog");
            // Header plus one row for each side of the trade.
            App.Until(() => Row(log, "UBL", "Symbol") > 0 && App.Get<C1FlexGrid>(log, "grd").Rows.Count == 3, "the trade in Executed Orders");
            App.Ui(() => Assert.Equal(new[] { "C001 SELL 150", "C002 BUY 150" }, Enumerable.Range(1, 2).Select(i =>
                string.Format("{0} {1} {2}", App.Get<C1FlexGrid>(log, "grd")[i, "Client"], App.Get<C1FlexGrid>(log, "grd")[i, "Side"], App.Get<C1FlexGrid>(log, "grd")[i, "Rate"])).OrderBy(x => x)));
        }

        [Fact]
        public void ChangesTheNewestOwnOrder()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Order order = Window<Order>("mnuBuy");
            Submit(order, "OGDC", "C001", "100", "99.00");
            string[] f = Raw(Report("Queued @ 99.00 for account # C001"));
            // Change loads the newest own order into the same window with the Change button.
            App.Click("mnuChange");
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Change", "the change window");
            App.Ui(() =>
            {
                Assert.StartsWith("Change Order", order.Text);
                // The window shows the client order id, the number at index 10, account, volume
                // and price, and the symbol is locked.
                Assert.Equal(new[] { f[11], f[10], "C001", "100", "99.00" }, new[] { "txtOrderNum", "txtKseOrder", "txtAccount", "txtVolume", "txtPrice" }
                    .Select(t => App.Get<TextBox>(order, t).Text));
                Assert.False(App.Get<TextBox>(order, "txtSymbol").Enabled);
            });
            // Null symbol and client keep the texts the window already has.
            Assert.Equal("Order has been sent.", Submit(order, null, null, "200", "99.25"));
            Report("Order # " + f[11] + " of 200 OGDC changed @ 99.25 for account # C001 Changed by ALI");
            // After the change is reported, the window is hidden and the server holds the new
            // price.
            App.Ui(() => Assert.False(order.Visible));
            Assert.Equal(99.25, App.Server.Exchange.Orders.Single(o => o.ClientOrderId == f[11]).Price);
        }

        [Fact]
        public void CancelsTheNewestOwnOrder()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Submit(Window<Order>("mnuSell"), "HBL", "C001", "50", "103.00");
            string[] f = Raw(Report("Queued @ 103.00 for account # C001"));
            Outstanding outstanding = Window<Outstanding>("mnuOutStanding");
            App.Until(() => Row(outstanding, f[11]) > 0, "the order in Outstanding");
            // Cancel preloads the newest own order; the wait checks the button and that order's
            // id.
            Order order = Window<Order>("mnuCancel");
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Cancel" && App.Get<TextBox>(order, "txtOrderNum").Text == f[11], "the cancel window");
            Assert.Equal("Order has been sent.", Submit(order, null, null, "50", "103.00"));
            Report("Sell Order # " + f[11] + " of 50 HBL Cancelled @ 103.00 for account # C001 by ALI");
            App.Until(() => Row(outstanding, f[11]) < 0, "the order to leave Outstanding");
        }

        [Fact]
        public void SendsABunchOfOrders()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            AdvanceOrder bunch = Window<AdvanceOrder>("mnuAdvBuyOrder");
            string status = App.Ui(() =>
            {
                App.Get<TextBox>(bunch, "txtSymbol").Text = "PPL";
                string[][] lines = { new[] { "C001", "100", "84.00" }, new[] { "C002", "200", "84.50" } };
                for (int i = 0; i < 2; i++)
                {
                    // The window has arrays of text boxes, one for each bunch line, and two lines
                    // are filled.
                    App.Get<TextBox[]>(bunch, "txtClient")[i].Text = lines[i][0];
                    App.Get<TextBox[]>(bunch, "txtVolume")[i].Text = lines[i][1];
                    App.Get<TextBox[]>(bunch, "txtPrice")[i].Text = lines[i][2];
                }
                App.Get<Button>(bunch, "cmdSubmit").PerformClick();
                return App.Get<ToolStripStatusLabel>(bunch, "toolStripStatusLabel1").Text;
            });
            // One click sends both lines, and the status counts them.
            Assert.Equal("2 orders have been sent.", status);
            Report("Buy Order # XALI", "of 100 PPL Queued @ 84.00 for account # C001");
            Report("Buy Order # XALI", "of 200 PPL Queued @ 84.50 for account # C002");
        }

        /// <summary>
        /// Characters 1-3 of the 10-character client order id name the placer ("SLF" a client for
        /// himself): change and cancel take only the login's own orders, here and at the stand-in.
        /// </summary>
        [Fact]
        public void OnlyTheLoginsOwnOrdersAreChangedOrCancelled()
        {
            if (Child.Fork(this)) return;
            LogIn("C001");
            Order order = Window<Order>("mnuBuy");
            // A client login gets a confirmation box, so Submit is queued and App.Answer presses
            // OK.
            App.Later(() => Submit(order, "KEL", null, "1000", "3.20"));
            Assert.StartsWith("Order Placement Confirmation: The following order is going to place in account C001", App.Answer("OK"));
            string[] own = Raw(Report("Queued @ 3.20 for account # C001 Initiated by C001"));
            // The id of an order placed by the client for himself starts XSLF and ends in six
            // digits.
            Assert.Matches("^XSLF[0-9]{6}$", own[11]);

            // Copies the own report but puts 999 and XSAR000999 in fields 10 and 11 and 3.21 as
            // the price, making a newer order that belongs to another placer.
            string foreign = string.Join("|", own.Take(10)) + "|999|XSAR000999|" + string.Join("|", own.Skip(12));
            App.Server.Sessions.Single().Send(foreign.Replace("|3.20|", "|3.21|"));
            Report("Order # XSAR000999", "Queued @ 3.21");
            App.Click("mnuChange");
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Change", "the change window");
            // Change and then Cancel still load the own order, not the newer foreign one.
            App.Ui(() => Assert.Equal(own[11], App.Get<TextBox>(order, "txtOrderNum").Text));
            App.Click("mnuCancel");
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Cancel", "the cancel window");
            App.Ui(() => Assert.Equal(own[11], App.Get<TextBox>(order, "txtOrderNum").Text));

            // init loads the foreign order into the window as a cancel, and the server rejects it
            // as not found.
            App.Ui(() => order.init("F", "KEL", "BUY", "Cancel Order", "LIMIT", "REG", "999", "XSAR000999", "3.21", "1000", "C001", " "));
            Submit(order, null, null, "1000", "3.21");
            Report("Order # XSAR000999", "Rejected", "Due to (Order not found)");
        }

        [Fact]
        public void AnOwnOrderStandsOutInMboWhereItIsChangedAndCancelled()
        {
            if (Child.Fork(this)) return;
            App.Start();
            C1FlexGrid watch = MarketTests.LoggedInWatch();
            App.Until(() => Main.ClientListComplete, "the client list");
            Order order = Window<Order>("mnuBuy");
            Submit(order, "OGDC", "C001", "100", "99.40");
            string[] f = Raw(Report("Queued @ 99.40 for account # C001"));
            C1FlexGrid grid = MarketTests.Grid(MarketTests.OpenFor<MBO>(watch, "OGDC", "mnuMBO"));
            // Searches MBO rows 1 to 10 for the number at index 10 in BUYORDER; FirstOrDefault
            // gives 0 when no row matches.
            Func<string, int> row = id => App.Ui(() => Enumerable.Range(1, 10).FirstOrDefault(r => grid[r, "BUYORDER"] as string == id));
            App.Until(() => row(f[10]) > 0, "the own order in MBO");
            // The own order's row uses the myOrder style.
            App.Ui(() => Assert.Equal(grid.Styles["myOrder"], grid.GetCellRange(row(f[10]), 1).Style));

            // A left click on the own order's rate opens the change window.
            MarketTests.ClickCell(grid, row(f[10]), "BUYRATE", MouseButtons.Left, true);
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Change", "the change window");
            Submit(order, null, null, "100", "99.45");
            Report("changed", "99.45");
            App.Until(() => MarketTests.Cell(grid, row(f[10]), "BUYRATE") == "99.45", "the changed order in MBO");

            Point at = App.Ui(() => MarketTests.PointOf(grid, row(f[10]), "BUYRATE"));
            // A right click on the same cell opens the cancel window.
            App.Ui(() => Host.Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0)));
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == "Cancel", "the cancel window");
            Submit(order, null, null, "100", "99.45");
            Report("Buy Order # " + f[11] + " of 100 OGDC Cancelled @ 99.45 for account # C001 by ALI");
            App.Until(() => row(f[10]) == 0, "the cancelled order to leave MBO");
        }

        internal static void LogIn(string user)
        {
            App.Start();
            App.Login(user);
            // LogIn returns only once Main.ClientListComplete is set.
            App.Until(() => Main.ClientListComplete, "the client list");
        }

        /// <summary>Clicks the menu item of Main and returns the window of the type it shows.</summary>
        internal static T Window<T>(string menu) where T : Form
        {
            App.Click(menu);
            return App.Form<T>();
        }

        /// <summary>Fills the order window, clicks its button and returns the status text.</summary>
        internal static string Submit(Order order, string symbol, string client, string volume, string price, string type = null)
        {
            return App.Ui(() =>
            {
                // A null type, symbol or client keeps the current text; volume and price are
                // always set.
                if (type != null) App.Get<ComboBox>(order, "cmbType").Text = type;
                if (symbol != null) App.Get<TextBox>(order, "txtSymbol").Text = symbol;
                if (client != null) App.Get<TextBox>(order, "txtAccount").Text = client;
                App.Get<TextBox>(order, "txtVolume").Text = volume;
                App.Get<TextBox>(order, "txtPrice").Text = price;
                App.Get<Button>(order, "cmdSubmit").PerformClick();
                // The status is read in the same UI call as the click, so it reports this submit.
                return App.Get<ToolStripStatusLabel>(order, "toolStripStatusLabel1").Text;
            });
        }

        /// <summary>The message grid's rows as shown text and raw report.</summary>
        internal static Tuple<string, string>[] Messages()
        {
            return App.Ui(() =>
            {
                C1FlexGrid g = App.Get<MessageWindows>(App.Main, "oMessageWindow").grdMessage;
                // Column 1 holds the shown text and column 2 the raw report; row 0 is included.
                return Enumerable.Range(0, g.Rows.Count).Select(i => Tuple.Create("" + g[i, 1], "" + g[i, 2])).ToArray();
            });
        }

        /// <summary>Waits for the message shown with all the parts and returns its raw report.</summary>
        internal static string Report(params string[] parts)
        {
            Tuple<string, string> m = null;
            // The predicate assigns the match to m, so the first matching row in grid order is
            // returned.
            App.Until(() => (m = Messages().FirstOrDefault(r => parts.All(r.Item1.Contains))) != null,
                "the message " + string.Join(" ... ", parts));
            return m.Item2;
        }

        internal static string[] Raw(string report)
        {
            return report.Split('|');
        }

        internal static int Row(BaseClassDocking window, string orderId, string column = "Order#")
        {
            C1FlexGrid g = App.Get<C1FlexGrid>(window, "grd");
            // Starts at 1 to skip the header and returns -1 if no row matches; Equals with a
            // non-string cell is false, so such a cell never matches.
            for (int i = 1; i < g.Rows.Count; i++)
            {
                if (orderId.Equals(g[i, column])) return i;
            }
            return -1;
        }
    }
}
