/*
 * Checks the client's order and trade lists against the in-process server: outstanding and open
 * orders, auto-cancelled orders, the trade log, history trades, and how raw order reports add rows
 * to and remove rows from these lists. Each test logs in, opens windows through menu items, then
 * either submits orders or pushes raw report strings from the server session. It then polls the
 * windows' grids with Row and App.Until. The helpers come from OrderTests through the static
 * using.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using static Selvaria.Tests.OrderTests;

namespace Selvaria.Tests
{
    /// <summary>The order lists: outstanding and open orders, auto-cancelled orders, executed and history trades.</summary>
    public class OrderListTests
    {
        [Fact]
        public void OutstandingAndOpenOrdersListAndFollowTheReports()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            App.Click("mnuOutStanding");
            App.Click("mnuOpenOrders");
            BaseClassDocking[] windows = { App.Form<Outstanding>(), App.Form<OpenOrder>() };
            // Each of the two windows sends its own ~COUTSTANDING request.
            App.Until(() => App.Received("~COUTSTANDING|").Length == 2, "a request from each window");
            // The resting order is one the server already holds before login, so both lists must
            // show it straight from the request.
            string resting = App.Server.Exchange.Orders.Single(o => o.Client == "C002" && o.Symbol == "ENGRO").ClientOrderId;
            App.Until(() => windows.All(w => Row(w, resting) > 0), "the resting orders listed");

            Submit(Window<Order>("mnuBuy"), "ENGRO", "C001", "100", "275.50");
            string[] buy = Raw(Report("Queued @ 275.50 for account # C001"));
            // A new queued order appears in both windows without a new request.
            App.Until(() => windows.All(w => Row(w, buy[11]) > 0), "the new order added");
            Submit(Window<Order>("mnuSell"), "ENGRO", "C001", "100", "275.50");
            // The sell at the same price crosses the buy, and the filled buy then leaves both
            // lists.
            App.Until(() => windows.All(w => Row(w, buy[11]) < 0), "the filled order removed");

            App.Ui(() =>
            {
                Outstanding outstanding = (Outstanding)windows[0];
                App.Get<C1FlexGrid>(outstanding, "grd").Cols["Symbol"].Width = 151;
                // SaveColumnInfo stores the widths, so a new Outstanding built with App.Main loads
                // the 151 width; the using disposes that extra window.
                outstanding.SaveColumnInfo();
                using (Outstanding again = new Outstanding(App.Main))
                {
                    Assert.Equal(151, App.Get<C1FlexGrid>(again, "grd").Cols["Symbol"].Width);
                }
            });
        }

        /// <summary>The data file's close time ends the trading day: the exchange cancels the open orders itself.</summary>
        [Fact]
        public void AutoCanceledOrdersAreTheExchangesOwnCancels()
        {
            if (Child.Fork(this)) return;
            App.Start();
            // Adds a close row set to the current HH:mm before login, so the trading day ends now.
            App.Server.Data["SETTINGS"].Add(new[] { "close", DateTime.Now.ToString("HH:mm") });
            App.Login("ALI");
            string resting = App.Server.Exchange.Orders.Single(o => o.Client == "C002" && o.Symbol == "PPL").ClientOrderId;
            // The exchange's own cancel is reported as by Other Source.
            Report("Buy Order # " + resting + " of 1000 PPL Cancelled @ 85.00 for account # C002 by Other Source");
            AutoCanceledOrder window = Window<AutoCanceledOrder>("mnuAutoCanceledOrder");
            App.Until(() => Row(window, resting) > 0, "the cancelled order listed");
            // Exactly one ~CPSX_CANCEL request is sent.
            Assert.Single(App.Received("~CPSX_CANCEL|"));
            // No C003 order may be listed in the window.
            App.Ui(() => Assert.DoesNotContain(App.Server.Exchange.Orders, o => o.Client == "C003" && Row(window, o.ClientOrderId) > 0));
        }

        [Fact]
        public void ExecutedOrdersComeWithTheTradeLog()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            TradeLog log = Window<TradeLog>("mnuTradeLog");
            C1FlexGrid grd = App.Get<C1FlexGrid>(log, "grd");
            // The first trade log request asks from 0.
            App.Until(() => App.Received("~CTRADELOG|0").Length == 1, "the trade log request");
            Submit(Window<Order>("mnuSell"), "OGDC", "C001", "100", "99.50");
            // The fills are shown as soon as they are reported, before the trade log reply, so the
            // Ticket cell is still empty.
            App.Until(() => grd.Rows.Count == 3, "the fills shown at once");
            App.Ui(() => Assert.Equal("", grd[1, "Ticket"]));

            App.Ui(() => log.Hide());
            // Showing the hidden window again makes it ask for the trade log, and the rows then
            // carry tickets.
            App.Click("mnuTradeLog");
            App.Until(() => grd.Rows.Count == 3 && grd[1, "Ticket"].ToString() != "", "the trades from the trade log");
            App.Ui(() => Assert.Equal(new[] { "C001 SELL 100 99.5 9950 ALI" , "C002 BUY 100 99.5 9950 ALI" },
                Enumerable.Range(1, 2).Select(i => string.Join(" ", new[] { "Client", "Side", "Volume", "Rate", "Amount", "Dealer" }.Select(c => grd[i, c]))).OrderBy(x => x)));
            // MaxCount is the trade ticket times 10 plus 2, so ticket 7 gives 72, and the next
            // opening asks ~CTRADELOG|72.
            long last = App.Server.Exchange.Trades.Single().Ticket * 10 + 2;
            Assert.Equal(last, TradeLogDataSet.MaxCount);
            App.Ui(() => log.Hide());
            App.Click("mnuTradeLog");
            App.Until(() => App.Received("~CTRADELOG|" + last).Length == 1, "the request for later trades");
        }

        [Fact]
        public void HistoryTradesOfAClientBetweenTwoDates()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Submit(Window<Order>("mnuSell"), "OGDC", "C001", "100", "99.50");
            Report("of 100 OGDC Filled @ 99.50 - Remaining 0 for account # C001");
            HistoryTrade history = Window<HistoryTrade>("mnuHistoryTrades");
            // The message is set to "..." first, so the returned text is only what the refresh
            // itself set during the click.
            Func<string, int, int, string> show = (client, from, to) => App.Ui(() =>
            {
                App.Get<Label>(history, "lblMessage").Text = "...";
                App.Get<TextBox>(history, "txtClient").Text = client;
                App.Get<DateTimePicker>(history, "dtpFrom").Value = DateTime.Today.AddDays(from);
                App.Get<DateTimePicker>(history, "dtpTo").Value = DateTime.Today.AddDays(to);
                App.Get<Button>(history, "cmdRefresh").PerformClick();
                return App.Get<Label>(history, "lblMessage").Text;
            });
            // C003 is refused at once, with no request.
            Assert.Equal("Client code (C003) not allowed.", show("C003", 0, 0));
            // From three days ago to tomorrow includes today's trade.
            show("C002", -3, 1);
            App.Until(() => App.Get<Label>(history, "lblMessage").Text == "Trades: 1", "the trade of C002");
            App.Ui(() => Assert.Equal("BUY 100 99.5", string.Join(" ", new[] { "Side", "Volume", "Rate" }.Select(c => App.Get<C1FlexGrid>(history, "grd")[1, c]))));
            // Five to three days ago excludes today, so the answer is empty.
            show("C002", -5, -3);
            App.Until(() => App.Get<Label>(history, "lblMessage").Text == "No trades of C002 in these dates.", "the empty answer");
            // The request carries the client and both dates in yyyyMMdd form.
            Assert.Equal("~HISTRADE|C002|" + DateTime.Today.AddDays(-5).ToString("yyyyMMdd") + "|" + DateTime.Today.AddDays(-3).ToString("yyyyMMdd"), App.Received("~HISTRADE").Last());
        }

        /// <summary>
        /// getMessage by report kind: I adds to the outstanding orders and htOrderno (a fill also to
        /// the executed orders), E and C remove; a report about a venue is ignored.
        /// </summary>
        [Fact]
        public void ReportKindsAddAndRemoveOrders()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Outstanding outstanding = Window<Outstanding>("mnuOutStanding");
            TradeLog log = Window<TradeLog>("mnuTradeLog");
            App.Until(() => App.Received("~CTRADELOG").Length == 1 && App.Received("~COUTSTANDING").Length == 1, "the lists");
            // The id digit goes after 77 for the order number and after XALI00007 for the client
            // order id, so "1" gives 771 and XALI000071; the fourth format argument is 300.00 for
            // queued and 200.00 for any other status.
            Func<string, string, string, string> report = (kind, id, status) => string.Format(
                "~OrderPlace|C001|{0}|REG||300.00|99.00|{3}|100.00|99.00|77{1}|XALI00007{1}|OGDC|20261214-05:00:00.000|{2}|BUY|2|REG|XALI00009{1}",
                kind, id, status, status == "queued" ? "300.00" : "200.00");
            var session = App.Server.Sessions.Single();
            // Two reports joined by '$' arrive in one send and both are handled.
            session.Send(report("I", "1", "queued") + "$" + report("I", "2", "queued"));
            App.Until(() => Row(outstanding, "XALI000071") > 0 && Row(outstanding, "XALI000072") > 0, "two orders added");
            Assert.True(Main.htOrderno.ContainsKey("771") && Main.htOrderno.ContainsKey("772"));

            // The partial fill of order 1 stays outstanding with 200 remaining and also enters the
            // trade log, the venue report is ignored, and kind E removes order 2.
            session.Send(report("I", "1", "partially filled") + "$" + report("I", "1", "venue closed") + "$" + report("E", "2", "filled"));
            App.Until(() => Row(outstanding, "XALI000072") < 0 && Row(log, "XALI000072", "OrderNo") > 0 && Row(log, "XALI000071", "OrderNo") > 0, "the fills");
            App.Ui(() => Assert.Equal("200", App.Get<C1FlexGrid>(outstanding, "grd")[Row(outstanding, "XALI000071"), "Remaining"]));
            Assert.False(Main.htOrderno.ContainsKey("772"));
            // The ignored venue report adds no message.
            Assert.DoesNotContain(Messages(), m => m.Item2.Contains("venue"));

            // Kind C removes the order from both the grid and htOrderno.
            session.Send(report("C", "1", "canceled"));
            App.Until(() => Row(outstanding, "XALI000071") < 0 && !Main.htOrderno.ContainsKey("771"), "the cancelled order removed");
        }
    }
}
