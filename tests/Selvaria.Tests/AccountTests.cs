/*
 * Drives the client windows of the running application through its menus and checks what they show
 * and send. The windows include client search, portfolios, equity and margin, positions, trading
 * summary, ledger, client details, clients at risk, payment requests and entitlements. Each test
 * logs in, opens a window, types codes through the helper methods at the end, and waits on grid
 * rows or on requests the server received. Helpers such as Refresh, Trade, Rows and Shows are
 * internal, so other test classes can reuse them.
 */
extern alias server;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using static Selvaria.Tests.OrderTests;

namespace Selvaria.Tests
{
    /// <summary>
    /// The client jobs: client search, portfolios, net equity, margin equation, positions, trading
    /// summary, ledger, client information, clients at risk, payment requests and entitlements.
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public void ClientSearchListsReloadsSearchesAndSelects()
        {
            // Whenever Child.Fork returns true the method returns at once, so the steps below run
            // only where it returns false.
            if (Child.Fork(this)) return;
            LogIn("SAR");
            Holding holding = Window<Holding>("mnuHolding1");
            ClientList list = Window<ClientList>("mnuClientList");
            C1FlexGrid grd = App.Get<C1FlexGrid>(list, "grdClientList");
            // Sorting column 0 makes the check independent of the grid's row order; this login
            // sees four clients before any are added.
            App.Ui(() => Assert.Equal(new[] { "C001", "C002", "C003", "C004" }, Rows(grd, 0).OrderBy(c => c)));

            // The client is added on the server side under its Sync lock, so nothing on the client
            // knows of it until Update asks for the list again.
            lock (App.Server.Sync) App.Server.Clients["C005"] = new server::TradeServer.Client("C005|K1005|Zara Ahmed|SAR|SELV|1000|1|z@mail.example|0300|Karachi".Split('|'));
            App.Ui(() => App.Get<Button>(list, "cmdUpdate").PerformClick());
            // A count of five proves the reloaded list includes the added client, and the next
            // line checks that exactly one list request was sent.
            App.Until(() => App.Get<ToolStripStatusLabel>(App.Main, "lblClientCount").Text == "Client(s)..5", "the reloaded client count");
            Assert.Single(App.Received("~TRADERLIST|"));

            App.Ui(() =>
            {
                App.Get<RadioButton>(list, "rdoTitle").Checked = true;
                App.Get<TextBox>(list, "txtClientSearch").Text = "NADIA";
            });
            // The title search leaves one matching row, whose blank trailing cells add the final
            // space.
            Shows(grd, "C002 K1002 NADIA INVESTOR ");
            // Scanning y from 0 to 99 finds the first pixel that hits row 1, so the double-click
            // lands on the first data row whatever the row heights are.
            App.Ui(() => Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, Enumerable.Range(0, 100).First(y => grd.HitTest(10, y).Row == 1), 0)));
            Assert.Equal("C002", Para.SelectedClient);
            // Selecting a client is followed by one equation request for it and by the portfolio
            // window switching to that client and its title.
            App.Until(() => App.Received("~EQUATION|C002").Length == 1, "the selected client's equity asked for");
            App.Until(() => App.Get<TextBox>(holding, "txtClient").Text == "C002" && App.Get<Label>(holding, "lblMessage").Text == "NADIA INVESTOR",
                "the selected client and its name in the portfolio");
        }

        /// <summary>Holding after a buy (at the average cost) and a sale (the average kept), with colours and refusal.</summary>
        [Fact]
        public void PortfolioHoldsTheOpeningAndTheDaysTradesAtAverageCost()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Holding holding = Window<Holding>("mnuHolding1");
            C1FlexGrid grd = App.Get<C1FlexGrid>(holding, "grd");
            // A code this login does not list is refused with a message, and the next line checks
            // that no holding request went out for it.
            Assert.Equal("Client Not Listed", Refresh(holding, "C003"));
            Assert.Empty(App.Received("~HOLDING"));
            Assert.Equal("KAMRAN CLIENT", Refresh(holding, "C001"));
            Shows(grd, "HBL 500 101.00 50,500.00 102.25 51,125.00 625.00", "OGDC 1,000 98.50 98,500.00 100.00 100,000.00 1,500.00",
                "Total   149,000.00  151,125.00 2,125.00");
            // Row 2, column 6 holds OGDC's gain of 1,500, which is positive and so gets the "+"
            // style.
            App.Ui(() => Assert.Same(grd.Styles["+"], grd.GetCellRange(2, 6).Style));

            // 700 at 100.50 and 300 at 101.00 from the resting asks; the sale takes out at the average cost.
            Trade("mnuBuy", "OGDC", "C001", "1000", "101.00");
            // The buy costs 700 × 100.50 + 300 × 101.00 = 100,650. Added to 98,500 that gives
            // 199,150 for 2,000 shares, an average of 99.575 shown as 99.58. The value is 2,000 ×
            // 101.00 = 202,000, a gain of 2,850.
            Shows(grd, "HBL 500 101.00 50,500.00 102.25 51,125.00 625.00", "OGDC 2,000 99.58 199,150.00 101.00 202,000.00 2,850.00",
                "Total   249,650.00  253,125.00 3,475.00");
            Trade("mnuSell", "OGDC", "C001", "500", "99.50");
            // 1,500 shares left at 99.575 cost 149,362.50 and are worth 1,500 × 99.50 = 149,250,
            // giving −112.50. The totals then come to 50,500 + 149,362.50 and 51,125 + 149,250.
            Shows(grd, "HBL 500 101.00 50,500.00 102.25 51,125.00 625.00", "OGDC 1,500 99.58 149,362.50 99.50 149,250.00 -112.50",
                "Total   199,862.50  200,375.00 512.50");
            // The loss now gives that cell the "-" style, and the colour menu item then leaves the
            // cells without a style.
            App.Ui(() => Assert.Same(grd.Styles["-"], grd.GetCellRange(2, 6).Style));
            App.Click("mnuHoldingColor");
            App.Ui(() => Assert.Null(grd.GetCellRange(1, 6).Style));
        }

        [Fact]
        public void SymbolPortfolioListsEveryClientHoldingTheSymbol()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            // Selling 200 of C001's 1,000 leaves 800 at 98.50, and the buyer C002 now holds 200 at
            // the trade price 99.50.
            Trade("mnuSell", "OGDC", "C001", "200", "99.50");
            SymbolPortFolio window = Window<SymbolPortFolio>("mnuSymbolPortfolio");
            // Symbol lookups use the txtSymbol box, and the message is the company name or a
            // refusal.
            Assert.Equal("Symbol Not Listed", Refresh(window, "XYZ", "txtSymbol"));
            Assert.Equal("Oil and Gas Development Company", Refresh(window, "OGDC", "txtSymbol"));
            Shows(App.Get<C1FlexGrid>(window, "grd"), "C001 800 98.50 78,800.00 99.50 79,600.00 800.00",
                "C002 200 99.50 19,900.00 99.50 19,900.00 0.00", "Total   98,700.00  99,500.00 800.00");
        }

        [Fact]
        public void NetEquityShowsCashHoldingsExposureAndFollowsTheSelection()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            NetEquity window = Window<NetEquity>("mnuNetEquity1");
            C1FlexGrid grd = App.Get<C1FlexGrid>(window, "grdMargin1");
            Assert.Equal("Client Not Listed", Refresh(window, "C003"));
            Refresh(window, "C001");
            // The window fills asynchronously, so the test waits for the holdings row before
            // reading the other cells.
            App.Until(() => "" + grd[7, 2] == "151,125.00", "the equation of C001");
            App.Ui(() =>
            {
                // The cells read cash 500,000, less 25,000, plus holdings of 151,125, which gives
                // 626,125.
                Assert.Equal(new[] { "500,000.00", "(25,000.00)", "151,125.00", "626,125.00", "Reg @ 50%", "0.00" },
                    new[] { grd[0, 2], grd[5, 2], grd[9, 2], grd[11, 2], grd[13, 2], grd[14, 2] });
                // Net worth is cash plus holdings, 500,000 + 151,125 = 651,125.
                Assert.Equal("Net Worth  :  651,125.00", App.Get<ToolStripStatusLabel>(window, "lblNetLiquid").Text);
                // Free Margin is the Reg limit (the buying power), Ready Buying Power the cash limit.
                C1FlexGrid view2 = App.Get<C1FlexGrid>(window, "grdNew");
                // 651,125 / 50% = 1,302,250, and 500,000 − 25,000 = 475,000.
                Assert.Equal(new[] { "1,302,250.00", "475,000.00" }, new[] { view2[9, 1], view2[10, 1] });
            });
            Submit(Window<Order>("mnuBuy"), "HBL", "C002", "100", "101.00");
            // An order for another client moves the window to that client and recomputes its
            // equation.
            App.Until(() => App.Get<TextBox>(window, "txtClient").Text == "C002" && "" + grd[14, 2] == "185,650.00", "the equation of the order's client");
        }

        [Fact]
        public void TradeMarginEquationGivesTheBuyingPower()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            TradeMarginEq window = Window<TradeMarginEq>("mnuTradeMarginEq");
            Assert.Equal("NADIA INVESTOR", Refresh(window, "C002"));
            // Equity is 250,000 + 2,000 × 85.50 = 421,000, and the margin on open buys is 50% of
            // 175,550, which is 87,775. Buying power is (421,000 − 87,775) / 50% = 666,450.
            Shows(App.Get<C1FlexGrid>(window, "grd"), "Cash Balance 250,000.00", "   PPL 2,000 @ 85.50 171,000.00",
                "(+) Margin Value of Holdings 171,000.00", "(=) Equity 421,000.00", "Open Buy Orders 175,550.00",
                "(-) Margin on Open Orders @ 50% 87,775.00", "Buying Power ((Equity - Margin) / 50%) 666,450.00");
        }

        [Fact]
        public void CompleteAndOpenPositionsOfAClient()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Trade("mnuBuy", "OGDC", "C001", "100", "100.50");
            CompletePosition complete = Window<CompletePosition>("mnuNetPosition");
            Assert.Equal("Client Not Listed", Refresh(complete, "C009"));
            Refresh(complete, "C002");
            C1FlexGrid grd = App.Get<C1FlexGrid>(complete, "grdClientList");
            // Row 1 is skipped because the columns given are 1 and 6, the symbol and the net
            // quantity. The test waits until the C001 buy shows as C002's OGDC position.
            App.Until(() => Rows(grd, 1, 6).Contains("OGDC -200"), "the complete position");
            App.Ui(() => Assert.Equal(new[] { "Oil and Gas Development Company OGDC 500 600 0 100 -200", "Total      -40200" },
                Rows(grd).Where(r => r.Contains("OGDC") || r.StartsWith("Total"))));
            // The unlisted code sent no position request.
            Assert.Empty(App.Received("~NEP|C009"));

            OpenPosition open = Window<OpenPosition>("mnuOpenPosition");
            Refresh(open, "C002");
            // Open positions list buy volume and price, then sell volume and price, for each
            // symbol with open orders of the client.
            Shows(App.Get<C1FlexGrid>(open, "grdClientList"), "ENGRO C002 0 0 150 276", "HBL C002 400 102 0 0", "KEL C002 0 0 40000 3.27",
                "OGDC C002 500 99.5 600 100.5", "PPL C002 1000 85 0 0", "SELVETF C002 0 0 1000 12.45", "UBL C002 0 0 250 150.5");
        }

        [Fact]
        public void TradingSummaryFiltersByMarketAndSymbol()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Trade("mnuBuy", "OGDC", "C001", "100", "100.50");
            Trade("mnuBuy", "HBL", "C002", "100", "102.75");
            TradingSummary summary = Window<TradingSummary>("nmuTradingSummary");
            C1FlexGrid grd = App.Get<C1FlexGrid>(summary, "grd");
            string[] columns = { "Client", "Symbol", "Mkt", "BuyVol", "BuyAmt", "SellVol", "SellAmt", "pnl" };
            // C001's buy of 100 × 100.50 is 10,050 and C002's HBL buy is 10,275. C002 also appears
            // as the seller of C001's OGDC buy, so the totals are 200 bought for 20,325 and 100
            // sold for 10,050.
            Shows(grd, columns, "C001 OGDC REG 100 10050 0 0 0", "C002 HBL REG 100 10275 0 0 0", "C002 OGDC REG 0 0 100 10050 0",
                "Total ====  200 20325 100 10050 0");
            App.Ui(() =>
            {
                App.Get<TextBox>(summary, "txtSymbol").Text = "OGDC";
                App.Get<ComboBox>(summary, "txtMkt").SelectedItem = "REG";
                App.Get<Button>(summary, "cmdRefresh").PerformClick();
            });
            // The filter travels in the request itself, carrying the login, the market and the
            // symbol.
            App.Until(() => App.Received("~TNETPOS|ALI|REG|OGDC").Length == 1, "the filtered request");
            Shows(grd, columns, "C001 OGDC REG 100 10050 0 0 0", "C002 OGDC REG 0 0 100 10050 0", "Total ====  100 10050 100 10050 0");

            // A printed page of these rows, whose cells SetGrid leaves empty print as blanks.
            App.Ui(() =>
            {
                // The bitmap stands in for a page: the margin rectangle is the printable area, and
                // no page handler is given. The rows fit on one page, so HasMorePages stays false.
                using (Bitmap page = new Bitmap(850, 1100))
                using (Graphics g = Graphics.FromImage(page))
                {
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    Host.Raise(App.Get<PrintDocument>(summary, "printDocument1"), "OnPrintPage", e);
                    Assert.False(e.HasMorePages);
                }
            });
        }

        /// <summary>
        /// The running balance after the opening balance, a purchase and a sale; a later refresh shows the day's cache at once
        /// and asks the server for the entries since, which an activation then shows from the cache.
        /// </summary>
        [Fact]
        public void AccountLedgerRunsTheBalanceIsCachedAndExported()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            Trade("mnuBuy", "OGDC", "C001", "100", "100.50");
            Trade("mnuSell", "OGDC", "C001", "200", "99.50");
            Statement ledger = Window<Statement>("mnuAccountLgr");
            C1FlexGrid grd = App.Get<C1FlexGrid>(ledger, "grdClientList");
            Refresh(ledger, "C001");
            // The balance runs down the rows: 500,000 − 10,050 = 489,950, then + 19,900 = 509,850,
            // and every balance stays a credit.
            Shows(grd, new[] { "NARRATION", "DEBIT", "CREDIT", "BALANCE", "DRCR" }, "OPENING BALANCE     500000.00 CR",
                "Bought 100 OGDC @ 100.50 10050.00 0 489950.00 CR", "Sold 200 OGDC @ 99.50 0 19900.00 509850.00 CR");

            Trade("mnuSell", "HBL", "C001", "100", "102.00");
            Refresh(ledger, "C001");
            // The refresh shows the cached rows at once and sends a second ledger request for the
            // entries since.
            App.Until(() => App.Received("~CLGR|").Length == 2, "the ledger asked again");
            string[] columns = { "NARRATION", "DEBIT", "CREDIT", "BALANCE", "DRCR" };
            string[] all = { "OPENING BALANCE     500000.00 CR", "Bought 100 OGDC @ 100.50 10050.00 0 489950.00 CR",
                "Sold 200 OGDC @ 99.50 0 19900.00 509850.00 CR", "Sold 100 HBL @ 102.00 0 10200.00 520050.00 CR" };
            // The new sale adds a credit of 10,200, giving 509,850 + 10,200 = 520,050.
            Shows(grd, columns, all);
            App.Ui(() =>
            {
                Host.Raise(ledger, "OnActivated", EventArgs.Empty);
                // Activation rebuilds the grid from the cache, and the next check proves no third
                // request was sent.
                Assert.Equal(all, Rows(grd, columns));
            });
            Assert.Equal(2, App.Received("~CLGR|").Length);

            string file = Path.Combine(Directory.GetCurrentDirectory(), "ledger.csv");
            // Save opens a modal dialog, so the click is posted with App.Later and the test then
            // polls the open forms for the visible "Save As" window.
            App.Later(() => App.Get<Button>(ledger, "cmdSave").PerformClick());
            Form save = null;
            App.Until(() => (save = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As" && f.Visible)) != null, "the save dialog");
            save.Invoke((Action)(() =>
            {
                // The file name goes into the dialog's editable combo box. Matching the exact type
                // and the DropDown style skips derived or fixed-list combos.
                App.All<ComboBox>(save).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                App.All<Button>(save).First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            }));
            // The exported line joins the cells with commas in the grid's column order.
            App.Until(() => File.Exists(file) && File.ReadAllText(file).Contains("Sold 200 OGDC @ 99.50,0,19900.00,509850.00,CR"), "the exported ledger", 20000, false);
        }

        [Fact]
        public void ClientInformationOfTheSelectedClient()
        {
            if (Child.Fork(this)) return;
            LogIn("ALI");
            // Refreshing net equity for a client selects it, and the client information window
            // then opens on that client without typing.
            Refresh(Window<NetEquity>("mnuNetEquity1"), "C002");
            ClientInfo info = Window<ClientInfo>("mnuClientInfo");
            Shows(App.Get<C1FlexGrid>(info, "grd"), "Client Code C002", "KATS Code K1002", "Title NADIA INVESTOR", "Dealer ALI",
                "CNIC 4210112345680", "E-mail nadia@mail.example", "Mobile 03001234580", "Address Flat 4, Gulshan, Karachi");
            // This login does not list C003, so the information window refuses it.
            Assert.Equal("Client Not Listed", Refresh(info, "C003"));
        }

        [Fact]
        public void ClientsAtRiskFallBelowTheMarginRule()
        {
            if (Child.Fork(this)) return;
            LogIn("SAR");
            AccountRisk risk = Window<AccountRisk>("mnuClientAtAisk");
            // Only C003 is listed for this login. Its last column is the second less the first:
            // 175,275 − 100,000 = 75,275.
            Shows(App.Get<C1FlexGrid>(risk, "grd"), "C003 BILAL TRADER 100,000.00 175,275.00 75,275.00");
        }

        [Fact]
        public void PaymentRequestUpToTheAvailableBalance()
        {
            if (Child.Fork(this)) return;
            LogIn("C001");
            // A client login gets the cash withdrawal menu item.
            App.Ui(() => Assert.True(App.Get<ToolStripMenuItem>(App.Main, "mnuCashWithdrawal").Available));
            WithDrawalRequest window = Window<WithDrawalRequest>("mnuCashWithdrawal");
            C1FlexGrid grd = App.Get<C1FlexGrid>(window, "grd");
            Label balance = App.Get<Label>(window, "lblBalance");
            // The available balance is 500,000 cash less the pending 25,000 request already
            // listed.
            App.Until(() => balance.Text == "Available Balance of C001: 475,000.00", "the balance");
            Shows(grd, "1 2026-12-11 11:30:00 25,000.00 Pending");
            // One cent above the balance is refused before anything is sent, as the next line
            // checks.
            Assert.Equal("Amount exceeds the available balance", Request(window, "475000.01"));
            Assert.Empty(App.Received("~WITHDRAW|"));
            Request(window, "75000");
            // The accepted 75,000 request lowers the balance to 400,000 and adds a second pending
            // row.
            App.Until(() => balance.Text == "Available Balance of C001: 400,000.00", "the balance after the request");
            App.Until(() => Rows(grd).Length == 2 && Rows(grd)[1].EndsWith(" 75,000.00 Pending"), "the new request listed");
        }

        /// <summary>On a machine whose culture names the months otherwise; a double-click beside the columns or below the rows does nothing.</summary>
        [Fact]
        public void EntitlementsListedAndFoundBySymbol()
        {
            if (Child.Fork(this)) return;
            // The default culture is set before login, so every thread the application creates
            // later uses it.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ja-JP");
            LogIn("ALI");
            Dividend window = Window<Dividend>("mnuEntitDist");
            C1FlexGrid grd = App.Get<C1FlexGrid>(window, "grdClientList");
            Shows(grd, new[] { "Symbol", "Detail" }, "OGDC Interim cash dividend 30%", "HBL Final cash dividend 25% and bonus shares 10%",
                "PPL Right shares 15% at 80.00 per share");
            App.Ui(() =>
            {
                // Row 3 is PPL, and its dates read back as DateTime values whatever the culture's
                // month names are.
                Assert.Equal(new object[] { new DateTime(2027, 1, 5), new DateTime(2027, 1, 6) }, new[] { grd[3, "Ldate"], grd[3, "Exdate"] });
                App.Get<TextBox>(window, "txtSymbol").Text = "PPL";
                // Enter in the symbol box moves the grid cursor to the matching row.
                Host.Raise(App.Get<TextBox>(window, "txtSymbol"), "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(3, grd.Row);
                int y = MarketTests.PointOf(grd, 3, "Symbol").Y;
                // The right edge lies beyond the last column, so a double-click there hits column
                // −1.
                Assert.Equal(-1, grd.HitTest(grd.Width - 1, y).Column);
                Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, grd.Width - 1, y, 0));
                int x = MarketTests.PointOf(grd, 3, "Detail").X, below = grd.Height - 2;
                // Near the bottom edge lies below the last row, so the hit test gives row −1.
                Assert.Equal(-1, grd.HitTest(x, below).Row);
                Host.Raise(grd, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, below, 0));
                // Neither double-click opened a market-by-order window.
                Assert.Empty(Main.MBOList);
            });
        }

        /// <summary>
        /// A KATS code or a client code of the login's list is taken, whatever the login type; an
        /// ID login's codes are qualified by its UIN first, so there only the KATS code is found.
        /// </summary>
        [Fact]
        public void ClientCodesResolveThroughTheLoginsList()
        {
            if (Child.Fork(this)) return;
            // The login's code maps are filled directly from the listed clients, with no server
            // involved. X1's KATS code carries the UIN prefix.
            Main.ht_ListedClient["C001"] = new Client { Dealer = "ALI", Code = "C001", Kats = "K1001", Title = "Kamran Client" };
            Main.ht_ListedClient["X1"] = new Client { Dealer = "ALI", Code = "X1", Kats = "U9//K9", Title = "Uin Client" };
            foreach (Client c in Main.ht_ListedClient.Values)
            {
                Info.Login.Client_Kats[c.Code] = c.Kats;
                Info.Login.Kats_Client[c.Kats] = c.Code;
            }
            // Only the ID login type puts this UIN in front of a typed code. The same four inputs
            // are resolved under every login type.
            Info.Login.UIN = "U9";
            foreach (string type in new[] { "C", "I", "D", "M", "N", "V", "ID" })
            {
                Info.Login.Type = type;
                // For the ID type, K9 becomes U9//K9 and resolves to X1, while the plain K1001 and
                // C001 are not found. Every other type takes K1001, U9//K9 and C001 as they are
                // and fails on the bare K9.
                Assert.Equal(type == "ID" ? "NOT ALLOWED Client Not Listed|X1 Uin Client|X1 Uin Client|NOT ALLOWED Client Not Listed"
                    : "C001 Kamran Client|NOT ALLOWED Client Not Listed|X1 Uin Client|C001 Kamran Client",
                    string.Join("|", Code("K1001"), Code("K9"), Code("U9//K9"), Code("C001")));
            }
        }

        /// <summary>
        /// Joins the resolved code and title with a space, so a refusal reads "NOT ALLOWED Client
        /// Not Listed".
        /// </summary>
        private static string Code(string typed)
        {
            string code, title;
            Info.Login.returnClientCode(typed, out code, out title);
            return code + " " + title;
        }

        /// <summary>Types the code into the window's box, clicks Refresh and returns the message shown.</summary>
        internal static string Refresh(Form window, string code, string box = "txtClient")
        {
            // Runs on the UI thread so the click's synchronous handling has set the message before
            // it is read.
            return App.Ui(() =>
            {
                App.Get<TextBox>(window, box).Text = code;
                App.Get<Button>(window, "cmdRefresh").PerformClick();
                return App.Get<Label>(window, "lblMessage").Text;
            });
        }

        /// <summary>
        /// Types an amount and submits it, returning the window's message, which is where a refusal
        /// shows.
        /// </summary>
        private static string Request(WithDrawalRequest window, string amount)
        {
            return App.Ui(() =>
            {
                App.Get<TextBox>(window, "txtAmount").Text = amount;
                App.Get<Button>(window, "cmdSubmit").PerformClick();
                return App.Get<Label>(window, "lblMessage").Text;
            });
        }

        /// <summary>Places an order through the order window and waits for its fill.</summary>
        internal static void Trade(string menu, string symbol, string client, string volume, string price)
        {
            Submit(Window<Order>(menu), symbol, client, volume, price);
            // Waits for the fill report of the whole volume at the order's price, so every trade
            // is complete before the test goes on.
            Report(symbol, "Filled @ " + price, "Remaining 0 for account # " + client);
        }

        /// <summary>The grid's rows below its fixed rows, each as the text of its cells (or the columns given) joined by spaces.</summary>
        internal static string[] Rows(C1FlexGrid g, params object[] columns)
        {
            // Fixed rows are skipped. An int column is read by index and a string column by name,
            // and a null cell joins as an empty string.
            return Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Select(r => string.Join(" ",
                (columns.Length == 0 ? Enumerable.Range(0, g.Cols.Count).Select(c => g[r, c])
                    : columns.Select(c => c is int ? g[r, (int)c] : g[r, (string)c])))).ToArray();
        }

        internal static void Shows(C1FlexGrid g, params string[] rows)
        {
            // With no columns given, every column of each row is compared.
            Shows(g, new object[0], rows);
        }

        /// <summary>Waits until the grid shows these rows.</summary>
        internal static void Shows(C1FlexGrid g, object[] columns, params string[] rows)
        {
            string[] seen = null;
            try
            {
                // Rows is read again on each poll, and the last reading is kept for the failure
                // message.
                App.Until(() => (seen = Rows(g, columns)).SequenceEqual(rows), "the rows");
            }
            catch (TimeoutException)
            {
                // On timeout this assertion fails with the expected rows beside the last rows
                // seen, which is more readable than the timeout itself.
                Assert.Equal(rows, seen);
            }
        }
    }
}
