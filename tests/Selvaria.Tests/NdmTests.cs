/*
 * Drives the client's negotiated-deal windows against an in-process trade server reached through
 * the extern alias server, and checks both what the windows show and what that server recorded.
 * Each test logs in, opens windows through menu items, sets controls inside App.Ui so the work
 * runs on the UI thread, and polls with App.Until until reports, grid rows or received messages
 * appear. Propose creates deals directly on the server under its Sync lock. Offer and Enter drive
 * the order window's submit, and Answer opens that window from an offered deal. Report, Raw, Row,
 * Window and LogIn come from OrderTests through the static using.
 */
extern alias server;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using static Selvaria.Tests.OrderTests;
using Stand = server::TradeServer;

namespace Selvaria.Tests
{
    /// <summary>Negotiated deals between two brokers, the deal summary page and trade rectification.</summary>
    public class NdmTests
    {
        [Fact]
        public void OffersANegotiatedDealToTheCounterparty()
        {
            // The test body runs only when Child.Fork returns false; on true the method returns at
            // once, and every test in this file starts the same way.
            if (Child.Fork(this)) return;
            LogIn("ALI");
            NDMOrder order = Window<NDMOrder>("mnuNDMOrder");
            // Offer fills every field, so the only variable here is the side and a correct PIN;
            // the status text is read right after the click.
            Assert.Equal("Order has been sent.", Offer(order, "BUY", "1234"));
            Report("Buy Order # XALI", "of 1000 OGDC Queued @ 99.00 for account # C001", "in NDM Market");
            // Single also proves that exactly one deal reached the server's exchange.
            Stand.Order deal = App.Server.Exchange.Deals.Single();
            // Joining the fields with spaces lets one comparison cover client, side, quantity,
            // price, counterparty and settlement; the expected settlement is today in yyyyMMdd
            // form, so the deal settles the day it is made.
            Assert.Equal("C001 BUY 1000 99 OTHR " + DateTime.Today.ToString("yyyyMMdd"),
                string.Join(" ", deal.Client, deal.Side, deal.Qty, deal.Price, deal.Counterparty, deal.Settlement.ToString("yyyyMMdd")));
            // The counterparty house used in the offer must be one of the combo's items.
            App.Ui(() => Assert.Contains("OTHR", App.Get<ComboBox>(order, "cboHouse").Items.Cast<string>()));
        }

        /// <summary>
        /// The message is the 15 fields, each followed by '|', encrypted with the session id; a
        /// wrong PIN and a price with more than two decimals are refused before anything is sent.
        /// </summary>
        [Fact]
        public void TheNegotiatedOrderIsCheckedAndEncrypted()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            NDMOrder order = Window<NDMOrder>("mnuNDMOrder");
            // The PIN box masks its input with '*'.
            App.Ui(() => Assert.Equal('*', App.Get<TextBox>(order, "txtPin").PasswordChar));
            // The wrong PIN and then the three-decimal price come back only as status texts; the
            // Empty check that follows shows neither attempt sent a message.
            Assert.Equal("Invalid Pin.", Offer(order, "SELL", "4321"));
            Assert.Equal("Invalid Price", Offer(order, "SELL", "1234", "99.125"));
            Assert.Empty(App.Received("~NDMODR"));
            Assert.Equal("Order has been sent.", Offer(order, "SELL", "1234", "99.5"));
            // The message body sits after the first '|' of the ~NDMODR message, so index 1 of the
            // split is the encrypted text.
            App.Until(() => App.Received("~NDMODR|").Length == 1, "the order at the stand-in");
            // Splitting the decrypted text gives 16 parts, the 15 fields plus the empty string
            // after the final '|'. Volume is written with two decimals (1000 to 1000.00) and price
            // with four (99.5 to 99.5000). Fields 11, 14 and 15 are empty, and the session id is
            // both the first field and the key.
            Assert.Equal(new[] { Info.Login.SessionID, "AE0", "2Y", "NDM", "1000.00", "OGDC", "99.5000", "C001", "OTHR",
                DateTime.Today.ToString("yyyyMMdd"), "", "0", "LIMIT", "", "", "" },
                AES.Decrypt(App.Received("~NDMODR|")[0].Split('|')[1], Info.Login.SessionID).Split('|'));
            Report("Sell Order # XALI", "of 1000 OGDC Queued @ 99.50");
        }

        [Fact]
        public void AcceptsOrDeclinesTheDealsOtherBrokersOffer()
        {
            if (Child.Fork(this)) return;
            LogIn("OMR");
            // The deal is created on the server as made by the other broker, so the logged-in
            // login receives it as an offer.
            Propose("BUY");
            NDMRequest requests = Window<NDMRequest>("mnuNDMRequest");
            C1FlexGrid grd = App.Get<C1FlexGrid>(requests, "grd");
            // Row 0 is the header, so two rows means exactly one offered deal.
            App.Until(() => grd.Rows.Count == 2, "the offered deal");
            // The offer is shown from the receiving side: the proposer's BUY appears as SELL, the
            // Countra column shows SELV, and the price has two decimals.
            App.Ui(() => Assert.Equal("OGDC SELL 1000 99.00 SELV", string.Join(" ", new[] { "Symbol", "Side", "Volume", "Price", "Countra" }.Select(c => grd[1, c]))));

            // Answer selects row 1 and returns the order window once it is set up for Accept with
            // an empty account.
            NDMOrder order = Answer(requests, "cmdAccept", "Accept");
            // Accepting still needs the answering broker's own account and PIN before Submit.
            Assert.Equal("Order has been sent.", Enter(order, "txtAccount", "O001", "txtPin", "5555"));
            Report("Sell Order # XOMR", "of 1000 OGDC Filled @ 99.00 - Remaining 0 for account # O001");
            // Once accepted, the deal leaves the requests grid, leaving only the header row.
            App.Until(() => grd.Rows.Count == 1, "the accepted deal to leave the requests");
            // The accepted deal becomes the single NDM trade, with the proposer's client on the
            // buy side and the accepting account on the sell side.
            Stand.Trade trade = App.Server.Exchange.Trades.Single(t => t.Market == "NDM");
            Assert.Equal("C001 O001 1000", trade.BuyOrder.Client + " " + trade.SellOrder.Client + " " + trade.Qty);
            TradeLog log = Window<TradeLog>("mnuTradeLog");
            // Row returns -1 when the client is absent, so the condition first waits for the O001
            // row and then checks that its Ticket cell matches the server's trade ticket.
            App.Until(() => Row(log, "O001", "Client") > 0 && App.Get<C1FlexGrid>(log, "grd")[Row(log, "O001", "Client"), "Ticket"].ToString() == trade.Ticket.ToString(), "the trade in the trade log");

            // A SELL proposal appears to the receiver as BUY, which is how the wait below tells
            // the second offer from the first.
            Stand.Order sell = Propose("SELL");
            App.Until(() => grd.Rows.Count == 2 && grd[1, "Side"].ToString() == "BUY", "the second offer");
            // Declining goes through the same order window and also needs account and PIN.
            Enter(Answer(requests, "cmdDecline", "Decline"), "txtAccount", "O001", "txtPin", "5555");
            App.Until(() => grd.Rows.Count == 1, "the declined deal to leave the requests");
            // The status is read from the order object that Propose returned.
            Assert.Equal("declined", sell.Status);
        }

        [Fact]
        public void CancelsAPendingDealFromNegotiatedOutstanding()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            NDMOrder order = Window<NDMOrder>("mnuNDMOrder");
            Offer(order, "BUY", "1234");
            // Raw splits the raw report at '|'; index 11 holds the client order id that the Order#
            // column lists, and index 10 is the number that goes to txtKseOrder.
            string[] first = Raw(Report("of 1000 OGDC Queued @ 99.00", "in NDM Market"));
            NDMOutstanding pending = Window<NDMOutstanding>("nmuNDMOutStanding");
            // A pending deal is listed in the outstanding window under its client order id.
            App.Until(() => Row(pending, first[11]) > 0, "the deal listed");
            Offer(order, "SELL", "1234", "99.50");
            string[] second = Raw(Report("of 1000 OGDC Queued @ 99.50", "in NDM Market"));
            App.Until(() => Row(pending, second[11]) > 0, "the new deal added");

            App.Ui(() =>
            {
                C1FlexGrid grd = App.Get<C1FlexGrid>(pending, "grd");
                // Scans y from 0 to 399 at x=5 for the first point whose hit test falls on the
                // first deal's row, so the double-click lands on that row wherever it sits; First
                // throws if no point in that range hits it.
                int y = Enumerable.Range(0, 400).First(v => grd.HitTest(5, v).Row == Row(pending, first[11]));
                // Host.Raise calls the grid's protected OnMouseDoubleClick with a left
                // double-click at the found point.
                Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, y, 0));
            });
            // The double-click loads the deal into the order window as a cancel: the order number
            // is filled in and the title changes.
            App.Until(() => App.Get<TextBox>(order, "txtOrderNum").Text == first[11] && order.Text.StartsWith("Cancle NDM Order"), "the cancel of the deal");
            // Account, house and the number from index 10 are taken from the listed deal, so only
            // the PIN remains to enter.
            App.Ui(() => Assert.Equal(new[] { "C001", "OTHR", first[10] }, new[] { "txtAccount", "cboHouse", "txtKseOrder" }.Select(c => App.Get<Control>(order, c).Text)));
            Assert.Equal("Order has been sent.", Enter(order, "txtPin", "1234"));
            Report("Buy Order # " + first[11] + " of 1000 OGDC Cancelled @ 99.00 for account # C001");
            // Only the cancelled deal leaves the list, and the later check shows that only the
            // second deal is left on the server.
            App.Until(() => Row(pending, first[11]) < 0 && Row(pending, second[11]) > 0, "the cancelled deal removed");
            Assert.Equal(second[11], App.Server.Exchange.Deals.Single().ClientOrderId);
        }

        [Fact]
        public void RectifiesATradesClientAndTurnsASellToShort()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            // The sell fills at once, as the Filled report below shows, which leaves the single
            // trade the rest of the test works on.
            Submit(Window<Order>("mnuSell"), "OGDC", "C001", "100", "99.50");
            string[] sell = Raw(Report("Sell Order # XALI", "Filled @ 99.50 - Remaining 0 for account # C001"));
            long ticket = App.Server.Exchange.Trades.Single().Ticket;

            RectificationOrder window = Window<RectificationOrder>("mnuTradeRectification");
            C1FlexGrid grd = App.Get<C1FlexGrid>(window, "grd");
            App.Ui(() =>
            {
                // Selects the second search type and enters the trade ticket as the number to look
                // up.
                App.Get<ComboBox>(window, "txtType").SelectedIndex = 1;
                App.Get<TextBox>(window, "txtNumber").Text = ticket.ToString();
                App.Get<Button>(window, "cmdRefresh").PerformClick();
            });
            // Header plus one row for each side of the trade.
            App.Until(() => grd.Rows.Count == 3, "both sides of the trade");
            App.Ui(() =>
            {
                App.Get<CheckBox>(window, "chkAll").Checked = true;
                // After chkAll selects every row, this clears the row that is not C001's, so only
                // the sell side is moved to C002; if row 1 is C001, row 2 is cleared, otherwise
                // row 1.
                grd[grd[1, "Client"].ToString() == "C001" ? 2 : 1, "Selected"] = false;
                App.Get<TextBox>(window, "txtClient").Text = "C002";
                App.Get<Button>(window, "cmdCancelSelected").PerformClick();
            });
            Report("Sell Order # " + sell[11] + " has been Rectified/Modified 100 OGDC @ 99.50 for account # C002");
            // The rectification is sent as an ~ORDER message carrying the new client, a '-' field,
            // the login, LIMIT, the original client order id and the old ticket, followed by a
            // trailing '|'.
            Assert.Equal(string.Format("~ORDER|{0}|AER|2Y|REG|100.00|OGDC|99.5000|C002|||-|ALI|LIMIT|{1}|{2}|", Info.Login.SessionID, sell[11], ticket),
                App.Received("~ORDER|").Last());
            Stand.Trade moved = App.Server.Exchange.Trades.Single();
            // The trade's sell side now belongs to C002, and OldTicket holds the ticket the trade
            // had before.
            Assert.Equal("C002 " + ticket, moved.SellOrder.Client + " " + moved.OldTicket);

            // A double-click on a trade is no negotiated order to cancel; the close box only hides the window.
            App.Ui(() =>
            {
                Point at = MarketTests.PointOf(grd, 1, "Client");
                Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
                window.Close();
                // Closing the window only hides it, so it is neither visible nor disposed, and the
                // same instance is used again below.
                Assert.False(window.Visible || window.IsDisposed);
            });

            // This menu item shows the same window again, and rdo2 switches the search to account
            // and symbol.
            App.Click("nmuTradeModification");
            App.Ui(() =>
            {
                App.Get<RadioButton>(window, "rdo2").Checked = true;
                App.Get<TextBox>(window, "txtAccount").Text = "C002";
                App.Get<TextBox>(window, "txtSymbol").Text = "OGDC";
                App.Get<Button>(window, "cmdRefresh").PerformClick();
            });
            // The column keys of this search are written SIDE and ticket; the single row must be
            // the moved sell.
            App.Until(() => grd.Rows.Count == 2 && grd[1, "SIDE"].ToString() == "SELL" && grd[1, "ticket"].ToString() == moved.Ticket.ToString(), "the sell of C002");
            App.Ui(() =>
            {
                grd[1, "Selected"] = true;
                // Selling to short changes the server side to SHORT, and the sent message carries
                // |AEM|5N|.
                App.Get<Button>(window, "cmbSelltoShort").PerformClick();
            });
            Report("Short Sell Order # " + sell[11] + " has been Rectified/Modified 100 OGDC @ 99.50 for account # C002");
            Assert.Equal("SHORT", App.Server.Exchange.Trades.Single().SellOrder.Side);
            Assert.Contains("|AEM|5N|", App.Received("~ORDER|").Last());

            // A row whose volume does not parse stays blank; a double-click on it does nothing.
            App.Server.Sessions.Single().Send("~RECTI|C002|OGDC|1OO|99.50|SELL|10:00:00|REG|XALI000001|5001*");
            App.Until(() => grd.Rows.Count == 2 && grd[1, "Client"] == null, "the blank row");
            App.Ui(() =>
            {
                Point at = MarketTests.PointOf(grd, 1, "Client");
                Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
            });

            // The click is queued with App.Later, and App.Form then picks up the preview dialog it
            // opens.
            App.Later(() => App.Get<Button>(window, "cmdPrint").PerformClick());
            PrintPreviewDialog preview = App.Form<PrintPreviewDialog>();
            // The preview shows the grid's own print document.
            App.Ui(() => Assert.Same(grd.PrintParameters.PrintDocument, preview.Document));
        }

        [Fact]
        public void TheDealSummaryReadsTheVerificationPage()
        {
            if (Child.Fork(this)) return;
            // Starts with the summary URL pointed at the local server's verification page before
            // logging in.
            App.Start(true, "NDMSummaryUrl", "http://127.0.0.1:5080/nd-verification");
            App.Login("ALI");
            // One deal is settled against a sell-side copy made by another user, and a second deal
            // is left pending.
            Stand.Order accepted = Propose("BUY");
            Propose("SELL");
            // The copy and Settle run under App.Server.Sync like Propose, so exchange state
            // changes under the same lock.
            lock (App.Server.Sync)
            {
                Stand.Order sell = accepted.Copy();
                sell.User = "OMR";
                sell.Client = "O001";
                sell.Side = "SELL";
                App.Server.Exchange.Settle(accepted, sell);
            }
            NDMSummary summary = Window<NDMSummary>("mnuNDMSummary");
            C1FlexGrid grd = App.Get<C1FlexGrid>(summary, "grd");
            App.Ui(() => App.Get<Button>(summary, "cmdRefresh").PerformClick());
            // Rows 1 onward in order: the accepted BUY shows buyer SELV and seller OTHR, and the
            // pending SELL shows buyer OTHR and seller SELV.
            App.Ui(() => Assert.Equal(new[] { "OGDC 1000 99.00 SELV OTHR Accepted", "OGDC 1000 99.00 OTHR SELV Pending" }, Enumerable.Range(1, grd.Rows.Count - 1)
                .Select(r => string.Join(" ", new[] { "Symbol", "Volume", "Rate", "Buyer", "Seller", "status" }.Select(c => grd[r, c])))));
            // The accepted row carries the ticket of the single trade that Settle made.
            App.Ui(() => Assert.Equal(App.Server.Exchange.Trades.Single().Ticket.ToString(), grd[1, "Ticket"]));

            // Points the setting at a page that is not a verification page.
            App.Ui(() => Properties.Settings.Default["NDMSummaryUrl"] = "http://127.0.0.1:5080/download/UserManual.chm");
            // Refresh then fails with an ArgumentOutOfRangeException shown in a message box, so
            // the click is queued and App.Answer reads the box and presses OK.
            App.Later(() => App.Get<Button>(summary, "cmdRefresh").PerformClick());
            Assert.Contains("ArgumentOutOfRangeException", App.Answer("OK"));
        }

        /// <summary>A deal of 1000 OGDC at 99.00 that ALI offers for C001 to the broker OTHR, made at the stand-in.</summary>
        private static Stand.Order Propose(string side)
        {
            // The deal is built and proposed under App.Server.Sync, and its client order id comes
            // from the server's next id for the proposing user.
            lock (App.Server.Sync)
            {
                Stand.Order deal = new Stand.Order
                {
                    User = "ALI", ClientOrderId = App.Server.NewClientOrderId(App.Server.Users["ALI"]), Client = "C001", Symbol = "OGDC",
                    Market = "NDM", Side = side, Price = 99, Qty = 1000, Counterparty = "OTHR", Settlement = DateTime.Today
                };
                App.Server.Exchange.Propose(deal);
                return deal;
            }
        }

        /// <summary>Offers 1000 OGDC for C001 to OTHR with the side, PIN and price.</summary>
        private static string Offer(NDMOrder order, string side, string pin, string price = "99.00")
        {
            // Price defaults to 99.00; the other fields are fixed so each test varies only side,
            // PIN and price.
            return Enter(order, "cmbSide", side, "txtSymbol", "OGDC", "txtVolume", "1000", "txtPrice", price, "txtAccount", "C001", "cboHouse", "OTHR", "txtPin", pin);
        }

        /// <summary>Sets the texts of the window's controls, clicks Submit and returns the status.</summary>
        private static string Enter(NDMOrder order, params string[] texts)
        {
            return App.Ui(() =>
            {
                // texts holds pairs: each even index is a control name and the next item is the
                // text to set, so the count must be even.
                for (int i = 0; i < texts.Length; i += 2) App.Get<Control>(order, texts[i]).Text = texts[i + 1];
                App.Get<Button>(order, "cmdSubmit").PerformClick();
                // The status is read in the same UI call as the click, so it shows the outcome of
                // this submit.
                return App.Get<ToolStripStatusLabel>(order, "toolStripStatusLabel1").Text;
            });
        }

        /// <summary>Answers the first offered deal with the button and returns the order window it opens.</summary>
        private static NDMOrder Answer(NDMRequest requests, string button, string submit)
        {
            App.Ui(() =>
            {
                // Selects row 1, the first offered deal below the header, before the button acts
                // on it.
                App.Get<C1FlexGrid>(requests, "grd").Row = 1;
                App.Get<Button>(requests, button).PerformClick();
            });
            NDMOrder order = App.Form<NDMOrder>();
            // Waits until the window is set up for this answer, with the expected button text and
            // an empty account.
            App.Until(() => App.Get<Button>(order, "cmdSubmit").Text == submit && App.Get<TextBox>(order, "txtAccount").Text == "", "the " + submit + " window");
            return order;
        }
    }
}
