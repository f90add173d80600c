/*
 * Checks the market windows (watch, index strip and index watch, MBO, MBP, NAV, trade stream,
 * symbol search, ticker) and the feed records against quotes from the in-process server. Place
 * puts other users' orders straight into App.Server.Exchange under its Sync lock, and each test
 * then waits with App.Until for the client to show the result. The grid helpers read and click
 * C1FlexGrid cells on the UI thread. OpenFor selects a symbol's row in the watch before clicking a
 * menu, so the window opens on that symbol. LoggedInWatch is the shared start: log in as ALI and
 * wait for the first quotes.
 */
extern alias server;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;
using Stand = server::TradeServer;

namespace Selvaria.Tests
{
    public class MarketTests
    {
        /// <summary>An order of another participant at the stand-in's exchange.</summary>
        internal static Stand.Order Place(string user, string symbol, string side, double price, double qty)
        {
            lock (App.Server.Sync)
            {
                var o = new Stand.Order
                {
                    User = user, ClientOrderId = App.Server.NewClientOrderId(App.Server.Users[user]), Client = user == "ALI" ? "C002" : "C003",
                    Symbol = symbol, Market = "REG", Side = side, Type = "LIMIT", Price = price, Qty = qty
                };
                App.Server.Exchange.Place(o);
                return o;
            }
        }

        internal static C1FlexGrid Grid(object window, string name = null)
        {
            // Returns the window's first C1FlexGrid, or the first with the given name; First
            // throws when none matches.
            return App.Ui(() => App.All<C1FlexGrid>((Control)window).First(g => name == null || g.Name == name));
        }

        internal static string Cell(C1FlexGrid grid, int row, string col)
        {
            // A cell that holds no string reads as null.
            return App.Ui(() => grid[row, col] as string);
        }

        internal static int RowOf(C1FlexGrid grid, string symbol)
        {
            // Scans the data rows from 1, since row 0 is the header, and a symbol not shown gives
            // 0, which the tests read as absent.
            return App.Ui(() => Enumerable.Range(1, grid.Rows.Count - 1).FirstOrDefault(r => grid[r, "SYMBOL"] as string == symbol));
        }

        /// <summary>A mouse click (or double click) on the cell, as the user makes it.</summary>
        internal static void ClickCell(C1FlexGrid grid, int row, string col, MouseButtons button = MouseButtons.Left, bool twice = false)
        {
            App.Ui(() =>
            {
                // The same button and click count go to every event; a double click sends down, up
                // and double-click, each with a count of 2.
                Point at = PointOf(grid, row, col);
                foreach (string m in twice ? new[] { "OnMouseDown", "OnMouseUp", "OnMouseDoubleClick" } : new[] { "OnMouseDown", "OnMouseUp" })
                {
                    Host.Raise(grid, m, new MouseEventArgs(button, twice ? 2 : 1, at.X, at.Y, 0));
                }
            });
        }

        internal static Point PointOf(C1FlexGrid grid, int row, string col)
        {
            // The cell's pixel position is found by hit-testing rather than computed: every pixel
            // row and every fourth pixel across are tried until one lands in the cell. A cell
            // narrower than four pixels or scrolled out of view gives no match, and First throws.
            int c = grid.Cols[col].Index;
            return Enumerable.Range(0, grid.Height).SelectMany(y => Enumerable.Range(0, grid.Width / 4).Select(x => new Point(x * 4, y)))
                .First(p => grid.HitTest(p.X, p.Y).Row == row && grid.HitTest(p.X, p.Y).Column == c);
        }

        /// <summary>Logs in and waits for the watch to show the stand-in's quotes.</summary>
        internal static C1FlexGrid LoggedInWatch()
        {
            // The wait needs both SELVETF, the watch's last symbol, and OGDC's bid of 99.50, so
            // both the list and the quotes have arrived.
            App.Login("ALI");
            C1FlexGrid grid = Grid(App.Get<MarketWatch>(App.Main, "oMarketWatch"));
            App.Until(() => RowOf(grid, "SELVETF") > 0 && Cell(grid, RowOf(grid, "OGDC"), "BUY") == "99.50", "the watch's quotes");
            return grid;
        }

        internal static T OpenFor<T>(C1FlexGrid watch, string symbol, string menu) where T : Form
        {
            // Clicking the LAST cell selects the row; the menu then opens its window, and App.Form
            // returns the open form of type T.
            ClickCell(watch, RowOf(watch, symbol), "LAST");
            App.Click(menu);
            return App.Form<T>();
        }

        [Fact]
        public void MarketWatchShowsLiveQuotesAndKeepsItsProfileAndColumns()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            App.Click("mnuMarketWatch");
            MarketWatch mw = App.Form<MarketWatch>();
            int ogdc = RowOf(watch, "OGDC");
            // OGDC starts with 500 bid at 99.50 and 700 offered at 100.50, last price 100.00, and
            // no trades yet.
            Assert.Equal(new[] { "500", "99.50", "100.50", "700", "100.00", "0.00", "0" },
                new[] { "BUYVOL", "BUY", "SELL", "SELLVOL", "LAST", "CHANGE", "VOLUME" }.Select(c => Cell(watch, ogdc, c)));

            // A buy of 200 at 100.50 meets the offer: last becomes 100.50, change is 100.50 −
            // 100.00 = 0.50, volume 200, and the offer shrinks from 700 to 500.
            Place("SAR", "OGDC", "BUY", 100.50, 200);
            App.Until(() => Cell(watch, ogdc, "LAST") == "100.50" && Cell(watch, ogdc, "CHANGE") == "0.50" && Cell(watch, ogdc, "VOLUME") == "200"
                && Cell(watch, ogdc, "SELLVOL") == "500", "the trade in the watch");
            // A bid of 99.80 beats 99.50, so it becomes the best bid, and the cell must take the
            // BlinkBuy style object itself.
            Place("SAR", "OGDC", "BUY", 99.80, 100);
            App.Until(() => Cell(watch, ogdc, "BUY") == "99.80" && watch.GetCellRange(ogdc, watch.Cols["BUY"].Index).Style == watch.Styles["BlinkBuy"], "the new best bid blinking");

            TextBox txt = App.Get<TextBox>(mw, "txtSymbol");
            App.Ui(() => txt.Text = "ABCD");
            // ABCD is not listed, so the add raises a box; the click goes through App.Later so
            // App.Answer can press OK, and no row may be added.
            App.Later(() => App.Get<Button>(mw, "cmdAdd").PerformClick());
            Assert.Contains("Symbol Not Listed (ABCD)", App.Answer("OK"));
            Assert.Equal(0, RowOf(watch, "ABCD"));

            // A right-click on KEL's row opens the context menu, whose Remove item drops the row.
            ClickCell(watch, RowOf(watch, "KEL"), "SYMBOL", MouseButtons.Right);
            App.Ui(() => App.Get<ToolStripMenuItem>(mw, "mnuRemove").PerformClick());
            Assert.Equal(0, RowOf(watch, "KEL"));
            ComboBox profile = App.Get<ComboBox>(mw, "cmbProfile");
            // Typing a profile name and pressing Enter switches the watch to the Banks profile.
            App.Ui(() => profile.Text = "Banks");
            App.Ui(() => Host.Raise(profile, "OnKeyPress", new KeyPressEventArgs('\r')));
            App.Ui(() => watch.Cols["LAST"].Width = 123);

            // The exit prompt is answered No, so the client keeps running, and a second
            // MarketWatch on the same Main must show what was set above.
            App.Later(() => App.Click("mnuExit1"));
            Assert.Contains("Are you sure you want to exit", App.Answer("No"));
            MarketWatch restarted = App.Ui(() => new MarketWatch(main));
            C1FlexGrid grid = Grid(restarted);
            // The symbols fed in are KEL and OGDC, yet the expected rows are the kept list without
            // KEL, and the LAST column keeps its width of 123.
            App.Ui(() => restarted.SetSymbolGrid("~SYMBOLS|KEL|REG*OGDC|REG*"));
            App.Ui(() =>
            {
                Assert.Equal("Banks", restarted.ActiveProfile);
                Assert.Equal(123, grid.Cols["LAST"].Width);
                Assert.Equal(new[] { "OGDC", "PPL", "HBL", "UBL", "ENGRO", "SELVETF" }, Enumerable.Range(1, grid.Rows.Count - 1).Select(r => grid[r, "SYMBOL"]));
            });
        }

        [Fact]
        public void IndexStripAndIndexWatchShowTheComputedIndexes()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            LoggedInWatch();
            // strip reads a status item's text on the UI thread.
            Func<string, string> strip = name => App.Ui(() => App.Get<ToolStripItem>(main, name).Text);
            // At first all seven watch symbols are unchanged, and KSE100 stands at 45,000.00.
            App.Until(() => strip("lblCurr").Contains("45,000.00") && strip("lblUnChg") == "■ 7", "the KSE100 strip");

            // A sell of 100 at the 99.50 bid trades OGDC below its 100.00 close. KSE100 falls by
            // 83.78 to 44,916.22, leaving one decline and six unchanged; the high keeps 45,000.00
            // and the low becomes the new value.
            Place("SAR", "OGDC", "SELL", 99.50, 100);
            App.Until(() => strip("lblCurr").Contains("44,916.22") && strip("lblChg").Contains("-83.78"), "the KSE100 change");
            Assert.Contains("45,000.00", strip("lblHigh"));
            Assert.Contains("44,916.22", strip("lblLow"));
            Assert.Equal(new[] { "▲ 0", "▼ 1", "■ 6" }, new[] { "lblINC", "lblDEC", "lblUnChg" }.Select(strip));

            // The index watch lists ALLSHR in row 1 and KSE100 in row 2, with KSE100's high, its
            // low and a volume of 100, the one trade's shares.
            App.Click("mnuIndexWatch");
            ExchageStat stat = App.Form<ExchageStat>();
            C1FlexGrid grid = Grid(stat);
            App.Until(() => grid.Rows.Count == 3, "the indexes");
            Assert.Equal(new[] { "ALLSHR", "29,948.22", "-51.78", "KSE100", "44,916.22", "-83.78", "45,000.00", "44,916.22", "100" },
                App.Ui(() => new[] { grid[1, "INDEX"], grid[1, "CURRENT"], grid[1, "CHANGE"], grid[2, "INDEX"], grid[2, "CURRENT"], grid[2, "CHANGE"], grid[2, "HIGH"], grid[2, "LOW"], grid[2, "VOLUME"] }));
            Assert.Contains("Declines ▼ 1", App.Ui(() => App.Get<Label>(stat, "lblAdvDec").Text));

            // Choosing ALLSHR in the strip's drop-down switches the strip to that index.
            App.Ui(() => App.Get<ToolStripSplitButton>(main, "lblSymbol").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "ALLSHR").PerformClick());
            App.Until(() => strip("lblCurr").Contains("29,948.22"), "the ALLSHR strip");

            // A rise after the fall takes the fall's arrow away.
            Assert.Equal(1, App.Ui(() => App.Get<ToolStripItem>(main, "lblChg").ImageIndex));
            // A buy of 100 at 100.50 lifts OGDC back above its close, so ALLSHR rises past 30,000
            // and lblChg's ImageIndex goes from 1 to -1, meaning no image.
            Place("SAR", "OGDC", "BUY", 100.50, 100);
            App.Until(() => strip("lblCurr").Contains("30,0"), "the ALLSHR rise");
            Assert.Equal(-1, App.Ui(() => App.Get<ToolStripItem>(main, "lblChg").ImageIndex));
        }

        [Fact]
        public void MboShowsTheOrdersOfItsSymbolLiveWithOwnOrdersMarked()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            Stand.Order own;
            // ALI's own standing OGDC bid is taken from the exchange.
            lock (App.Server.Sync) own = App.Server.Exchange.Orders.First(o => o.User == "ALI" && o.Symbol == "OGDC" && o.Side == "BUY");
            // The test enters that order in Main.htOrderno under its exchange id, and the MBO must
            // then show its row in the myOrder style.
            Main.htOrderno[own.Id.ToString()] = new[] { "C002", "OGDC", "BUY", "REG", own.Id.ToString(), own.ClientOrderId, "500", " ", "99.50" };
            MBO mbo = OpenFor<MBO>(watch, "OGDC", "mnuMBO");
            C1FlexGrid grid = Grid(mbo);
            // The depth is written from the socket thread, and a later reply restyles the rows first.
            App.Until(() => new[] { "500", "1,200", "", "700", "300", "", "1,700", "99.15" }.SequenceEqual(
                    new[] { grid[1, "BUYVOL"], grid[2, "BUYVOL"], grid[3, "BUYVOL"], grid[1, "SELLVOL"], grid[2, "SELLVOL"], grid[3, "SELLVOL"], grid[11, "BUYVOL"], grid[11, "BUYRATE"] })
                && grid.GetCellRange(1, 1).Style == grid.Styles["myOrder"] && grid.GetCellRange(2, 1).Style != grid.Styles["myOrder"], "the depth of OGDC, the own order marked");
            // Opening MBO sends ~MBOLST with the symbol and market.
            Assert.Contains("~MBOLST|OGDC^REG,|", App.Received("~MBOLST"));

            // A better bid of 250 at 99.80 takes row 1 and pushes the own 99.50 order to row 2,
            // which keeps the myOrder style.
            Stand.Order better = Place("SAR", "OGDC", "BUY", 99.80, 250);
            App.Until(() => Cell(grid, 1, "BUYRATE") == "99.80" && Cell(grid, 1, "BUYVOL") == "250" && Cell(grid, 2, "BUYRATE") == "99.50", "the new order on top");
            Assert.Equal(better.Id.ToString(), Cell(grid, 1, "BUYORDER"));
            Assert.Equal(App.Ui(() => grid.Styles["myOrder"]), App.Ui(() => grid.GetCellRange(2, 1).Style));

            // The own sell order moves up to row 1; a right-click on the emptied row 2 opens no cancel window.
            Stand.Order ahead = Place("SAR", "OGDC", "SELL", 100.00, 100), sell;
            // Under the lock, the own sell order is entered in htOrderno, and both the 101.00
            // order and the 100.00 order just placed are cancelled, so the own 100.50 offer is
            // left alone on the sell side.
            lock (App.Server.Sync)
            {
                sell = App.Server.Exchange.Orders.First(o => o.User == "ALI" && o.Symbol == "OGDC" && o.Side == "SELL");
                Main.htOrderno[sell.Id.ToString()] = new[] { "C002", "OGDC", "SELL", "REG", sell.Id.ToString(), sell.ClientOrderId, "700", " ", "100.50" };
                App.Server.Exchange.Cancel(App.Server.Exchange.Orders.First(o => o.Symbol == "OGDC" && o.Price == 101.00));
                App.Server.Exchange.Cancel(ahead);
            }
            App.Until(() => Cell(grid, 1, "SELLRATE") == "100.50" && Cell(grid, 2, "SELLRATE") == "", "the own sell order alone");
            App.Ui(() =>
            {
                // Row 2 of the sell side is empty now, and a right-click there must leave the
                // order window hidden.
                Point at = PointOf(grid, 2, "SELLVOL");
                Host.Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
                Assert.False(App.Get<Order>(main, "oOrder").Visible);
            });
        }

        [Fact]
        public void MbpShowsPriceLevelsTheBandAndTheClosingPrice()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            MBP mbp = OpenFor<MBP>(watch, "OGDC", "mnuMBP");
            C1FlexGrid grid = Grid(mbp);
            Func<string, string> label = name => App.Ui(() => App.Get<Label>(mbp, name).Text);
            // lblUpper starts as a single space, so its change shows that the band has arrived.
            App.Until(() => Cell(grid, 1, "BUYPRICE") == "99.50" && label("lblUpper") != " ", "the levels of OGDC");
            // Row 1 by column position: buy orders, buy volume, buy price, sell price, sell
            // volume, sell orders.
            Assert.Equal(new[] { "1", "500", "99.50", "100.50", "700", "1" }, App.Ui(() => Enumerable.Range(0, 6).Select(c => grid[1, c] as string)));
            // The band is 7.50 either side of the last price of 100.00, giving 107.50 and 92.50.
            Assert.Equal(new[] { "100.00", "107.50", "92.50" }, new[] { "lblLTP", "lblUpper", "lblLower" }.Select(label));

            // A second bid at 99.50 joins the level: 2 orders and 500 + 300 = 800. Row 11 holds
            // the order total.
            Place("SAR", "OGDC", "BUY", 99.50, 300);
            App.Until(() => Cell(grid, 1, "BUYORDERS") == "2" && Cell(grid, 1, "BUYVOL") == "800", "the level of two orders");
            Assert.Equal("3", Cell(grid, 11, "BUYORDERS"));
            // A UBL update fed straight to this OGDC window must leave its rows unchanged.
            App.Ui(() => mbp.update("~MBP|UBL;REG;1;1,200,149.50|;1;1,250,150.50|"));
            Assert.Equal(new[] { "800", "99.50", "100.50" }, new[] { "BUYVOL", "BUYPRICE", "SELLPRICE" }.Select(c => Cell(grid, 1, c)));

            // A sell at 99.50 trades, so the last price becomes 99.50.
            Place("SAR", "OGDC", "SELL", 99.50, 100);
            App.Until(() => label("lblLTP") == "99.50", "the trade");
            // With the market set to CLOSED in the server's settings, leaving the symbol box
            // refreshes the window, and both band labels must then show the closing price of
            // 99.50.
            lock (App.Server.Sync) App.Server.Data["SETTINGS"].First(r => r[0] == "market")[1] = "CLOSED";
            App.Ui(() => Host.Raise(App.Get<TextBox>(mbp, "txtSymbol"), "OnLeave", EventArgs.Empty));
            App.Until(() => label("lblUpper") == "99.50" && label("lblLower") == "99.50", "the closing price");
        }

        [Fact]
        public void DepthShowsTenOrdersAndTenPricesOfEachSide()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            // Twelve bids of 10·i at 149.50 − 0.05·i, from 10 at 149.45 down to 120 at 148.90.
            for (int i = 1; i <= 12; i++)
            {
                Place("SAR", "UBL", "BUY", 149.50 - i * 0.05, 10 * i);
            }
            MBO mbo = OpenFor<MBO>(watch, "UBL", "mnuMBO");
            MBP mbp = OpenFor<MBP>(watch, "UBL", "mnuMBP");
            C1FlexGrid mboGrid = Grid(mbo), mbpGrid = Grid(mbp);
            // Row 10 at 149.05 is i = 9, so row 1 holds a bid above all of these and rows 2 to 10
            // hold i = 1 to 9; the orders for i = 10 to 12 lie beyond the ten rows.
            App.Until(() => Cell(mboGrid, 10, "BUYRATE") == "149.05" && Cell(mbpGrid, 10, "BUYPRICE") == "149.05", "ten rows of depth");
            // Row 11 totals the ten rows shown: 10 + 20 + … + 90 = 450 from the placed bids, plus
            // 200 from the top bid, gives 650 over 10 orders.
            Assert.Equal("650", Cell(mboGrid, 11, "BUYVOL"));
            Assert.Equal("650", Cell(mbpGrid, 11, "BUYVOL"));
            Assert.Equal("10", Cell(mbpGrid, 11, "BUYORDERS"));
        }

        [Fact]
        public void NavWindowListsTheEtfsNavAndMboShowsIt()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            App.Click("mnuNav");
            C1FlexGrid grid = Grid(App.Form<NAV>());
            // The NAV shows four decimals, and the formation text is compared as a whole.
            App.Until(() => Cell(grid, 1, "NAV") == "12.4000", "the NAV of SELVETF");
            // Opening the NAV window sends ~INAVon.
            Assert.Contains("~INAVon|", App.Received("~INAVon"));
            Assert.Equal(new[] { "SELVETF", "OGDC:3000,PPL:3500,HBL:2900" }, new[] { Cell(grid, 1, "SYMBOL"), Cell(grid, 1, "FORMATION") });
            Assert.NotEmpty(Cell(grid, 1, "TIME"));

            // OGDC trading 0.50 below its close drops the NAV from 12.4000 to 12.3792, and
            // SELVETF's MBO must show the same value in lblNav.
            Place("SAR", "OGDC", "SELL", 99.50, 100);
            App.Until(() => Cell(grid, 1, "NAV") == "12.3792", "the NAV after OGDC traded lower");
            MBO mbo = OpenFor<MBO>(watch, "SELVETF", "mnuMBO");
            App.Until(() => App.Get<Label>(mbo, "lblNav").Text == "NAV  12.3792", "the NAV in MBO");
        }

        [Fact]
        public void WaterFallStreamsTheTradesNewestFirst()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            LoggedInWatch();
            // The trade happens before the window opens, so the window must fetch earlier trades
            // through its ~WFALL request rather than only stream new ones.
            Place("SAR", "OGDC", "SELL", 99.50, 100);
            App.Click("mnuWaterFall");
            C1FlexGrid grid = Grid(App.Form<WaterFall>());
            App.Until(() => Cell(grid, 1, "SYMBOL") == "OGDC", "the earlier trade");
            Assert.Contains("~WFALL|", App.Received("~WFALL"));
            // The HBL trade goes on top and the OGDC trade moves to row 2; their changes are
            // 102.75 − 102.25 = 0.50 and 99.50 − 100.00 = −0.50.
            Place("SAR", "HBL", "BUY", 102.75, 50);
            App.Until(() => Cell(grid, 1, "SYMBOL") == "HBL", "the new trade on top");
            Assert.Equal(new[] { "50", "102.75", "0.50", "OGDC", "100", "99.50", "-0.50" },
                new[] { Cell(grid, 1, "VOLUME"), Cell(grid, 1, "PRICE"), Cell(grid, 1, "CHANGE"), Cell(grid, 2, "SYMBOL"), Cell(grid, 2, "VOLUME"), Cell(grid, 2, "PRICE"), Cell(grid, 2, "CHANGE") });
        }

        [Fact]
        public void SymbolSearchFindsByCodeOrNameAndOpensTheSymbol()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            LoggedInWatch();
            App.Click("munSearch");
            Symbol_Search.SymbolSearch search = App.Form<Symbol_Search.SymbolSearch>();
            C1FlexGrid grid = Grid(search);
            // find runs one search on the UI thread and returns each result row as its symbol and
            // sector.
            Func<string, string[]> find = text => App.Ui(() =>
            {
                App.Get<TextBox>(search, "txtSearch").Text = text;
                App.Get<Button>(search, "cmdSearch").PerformClick();
                return Enumerable.Range(1, grid.Rows.Count - 1).Select(r => grid[r, "SYMBOL"] + " " + grid[r, "SECTOR"]).ToArray();
            });
            // bank matches the sector Commercial Banks regardless of case.
            Assert.Equal(new[] { "HBL Commercial Banks", "UBL Commercial Banks" }, find("bank"));
            Assert.Empty(find("zzz"));
            // An empty result shows the search text upper-cased in the message.
            Assert.Equal("No symbol matches \"ZZZ\"", App.Ui(() => App.Get<Label>(search, "lblMessage").Text));
            Assert.Equal(new[] { "KEL Power Generation" }, find("kel"));

            // Watch selects the found symbol in Main, and MBO opens a visible MBO window for it.
            App.Ui(() => App.Get<Button>(search, "cmdWatch").PerformClick());
            Assert.Equal("KEL", Main.SelectedSymbol);
            App.Ui(() => App.Get<Button>(search, "cmdMBO").PerformClick());
            App.Until(() => Main.MBOList.Any(m => m.getSymbol() == "KEL" && m.Visible), "the MBO of KEL");
        }

        [Fact]
        public void TickerScrollsAndPriceLocksReachTheMessageWindow()
        {
            if (Child.Fork(this)) return;
            // MessageShowCaps is turned on so that price-lock alerts reach the message window, and
            // the ticker may take up to 90 seconds to show its text.
            Main main = App.Start(true, "MessageShowCaps", "True");
            LoggedInWatch();
            App.Until(() => App.Get<Panel>(main, "panelTicker").Visible && App.Get<Label>(main, "lblTicker").Text.Contains("Settlement of trades is T+2."), "the ticker", 90000);

            // A buy at 161.36 met by ALI's sell locks UBL at its cap, and ALI's sell at 254.75 met
            // by a buy locks ENGRO at its floor, so exactly two lock alerts are expected.
            Place("SAR", "UBL", "BUY", 161.36, 300);
            Place("ALI", "UBL", "SELL", 161.36, 50);
            Place("ALI", "ENGRO", "SELL", 254.75, 150);
            Place("SAR", "ENGRO", "BUY", 254.75, 50);
            C1FlexGrid grid = Grid(App.Get<MessageWindows>(main, "oMessageWindow"), "grdMessage");
            // Empty cells count as an empty string, so Contains never sees null.
            App.Until(() => Enumerable.Range(0, grid.Rows.Count).Count(r => (grid[r, 1] as string ?? "").Contains("Activated @")) == 2, "the lock alerts");
            string[] alerts = App.Ui(() => Enumerable.Range(0, grid.Rows.Count).Select(r => grid[r, 1] as string).Where(t => t != null && t.Contains("Activated")).ToArray());
            Assert.Contains("UBL - United Bank;  Cap Activated @ 161.36", alerts);
            Assert.Contains("ENGRO - Engro Corporation;  Floor Activated @ 254.75", alerts);
        }

        [Fact]
        public void TheFeedCarriesTheStandInsQuoteInFeedOrder()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            LoggedInWatch();
            Place("SAR", "HBL", "BUY", 102.75, 200);
            Place("ALI", "HBL", "SELL", 103.50, 100);
            // Waits until the one trade has reached the feed record and the ask stands at 102.75.
            App.Until(() => Main.ht_Feed["HBL"].TotalTrades == 1 && Main.ht_Feed["HBL"].AskPrice == 102.75, "the quote of HBL");
            Feed f = Main.ht_Feed["HBL"];
            // The expected values follow the feed's field order: the change is 102.75 − 102.25 =
            // 0.5, and the open is the one trade's price.
            Assert.Equal(new object[] { "HBL", "REG", 400.0, 102.0, 102.75, 400.0, 102.75, 200.0, 102.25, "+", 102.75, 102.75, 102.75, 0.5, 200.0, 1, 102.75, "+" },
                new object[] { f.SymbolCode, f.MarketCode, f.BidVolume, f.BidPrice, f.AskPrice, f.AskVolume, f.LastTradePrice, f.LastTradeVol, f.LastDayClosePrice,
                    f.SymbolDirection, f.Average, f.High, f.Low, f.Change, f.TotalTradedVolume, f.TotalTrades, f.OpenPrice, f.ChangeSign });
            // Only hours and minutes of the trade time are compared with the local clock.
            Assert.Equal(DateTime.Now.ToString("HH:mm"), f.LastTradeTime.Substring(0, 5));

            // f is the record read earlier, so the asserts below need the same object updated in
            // place. A new bid at 102.10 comes as a half feed: FullFeed is false and the trade
            // fields keep their values.
            Place("SAR", "HBL", "BUY", 102.10, 300);
            App.Until(() => Main.ht_Feed["HBL"].BidPrice == 102.10, "the half feed of the new bid");
            Assert.Equal(new object[] { false, 300.0, 102.75, 200.0 }, new object[] { f.FullFeed, f.BidVolume, f.LastTradePrice, f.TotalTradedVolume });
        }
    }
}
