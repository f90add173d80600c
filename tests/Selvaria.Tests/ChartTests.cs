/*
 * Checks the market windows and charts fed by orders placed against the test server: top 25, price
 * list, symbol summary, and the intraday and history charts. Each test starts the application,
 * places trades, opens a window and waits until its grid rows and drawn series match the trades.
 * The series values are read from C1Chart's data arrays, and requests are checked by what the
 * server received. The last tests cover launching external charts and building intraday data
 * directly without a server.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.C1FlexGrid;
using Xunit;
using static Selvaria.Tests.MarketTests;

namespace Selvaria.Tests
{
    /// <summary>Top 25, price list, symbol summary and the intraday, history, technical and fundamental charts.</summary>
    public class ChartTests
    {
        /// <summary>The rows of a grid column from row 1 on.</summary>
        private static object[] Column(C1FlexGrid grid, string col)
        {
            // Assumes a single fixed header row and reads one named column of every data row on
            // the UI thread.
            return App.Ui(() => Enumerable.Range(1, grid.Rows.Count - 1).Select(r => grid[r, col]).ToArray());
        }

        /// <summary>The values a chart series draws.</summary>
        private static double[] Drawn(ChartDataArray values)
        {
            // Reads the array's Values member through App.Get instead of a public property, giving
            // the points the series draws.
            return App.Ui(() => App.Get<double[]>(values, "Values"));
        }

        private static ChartDataSeries Series(Form window, string name)
        {
            return App.Ui(() => App.Get<ChartDataSeries>(window, name));
        }

        [Fact]
        public void Top25RanksTheSymbolsByTheChosenListAndOpensMbo()
        {
            if (Child.Fork(this)) return;
            App.Start();
            LoggedInWatch();
            Place("SAR", "OGDC", "BUY", 100.50, 200);
            Place("SAR", "HBL", "SELL", 102.00, 100);
            Place("SAR", "UBL", "BUY", 161.36, 300);
            Place("ALI", "UBL", "SELL", 161.36, 50);
            Place("ALI", "ENGRO", "SELL", 254.75, 150);
            Place("SAR", "ENGRO", "BUY", 254.75, 50);
            App.Click("mnuTop25");
            Top25 top = App.Form<Top25>();
            C1FlexGrid grid = Grid(top);
            Func<string, string> list = name =>
            {
                App.Ui(() =>
                {
                    top.cmbProfile.Text = name;
                    App.Get<Button>(top, "cmdRefresh").PerformClick();
                });
                // After each refresh the test waits for at least one data row before reading the
                // ranked symbols.
                App.Until(() => grid.Rows.Count > 1, "the list " + name);
                return string.Join(" ", Column(grid, "Symbol"));
            };
            Assert.Equal("UBL OGDC ENGRO HBL", list("Volume"));
            // UBL's change is its last price less its previous close: 161.36 − 150.10 = 11.26.
            Assert.Equal(new object[] { 11.26, 150.10, 161.36, 300, 2 }, new[] { "CHANGE", "PClose", "LastPrice", "Volume", "Trades" }.Select(c => App.Ui(() => grid[1, c])));
            Assert.Equal("UBL OGDC", list("Gainers"));
            Assert.Equal("ENGRO HBL", list("Losers"));
            // A rise gives the change cell the "changeA" style.
            Assert.Equal(App.Ui(() => grid.Styles["changeA"]), App.Ui(() => grid.GetCellRange(1, grid.Cols["CHANGE"].Index).Style));
            Assert.Equal("UBL", list("Upper"));
            Assert.Equal("ENGRO", list("Lower"));

            list("Volume");
            // In volume order OGDC is row 2, and activating its last price opens OGDC's
            // market-by-order window.
            ClickCell(grid, 2, "LastPrice", MouseButtons.Left, true);
            App.Until(() => Main.MBOList.Any(m => m.getSymbol() == "OGDC" && m.Visible), "the MBO of OGDC");
            App.Ui(() =>
            {
                var at = PointOf(grid, 1, "LastPrice");
                // A right click shows the context menu and also moves the grid cursor to the
                // clicked row.
                Host.Raise(grid, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
                Assert.True(App.Get<ContextMenuStrip>(top, "menuMarketWatch").Visible && grid.Row == 1);
            });
        }

        [Fact]
        public void PriceListShowsEverySymbolsDay()
        {
            if (Child.Fork(this)) return;
            App.Start();
            LoggedInWatch();
            Place("SAR", "OGDC", "BUY", 100.50, 200);
            Place("SAR", "OGDC", "SELL", 99.50, 100);
            App.Click("mnuPriceList");
            C1FlexGrid grid = Grid(App.Form<PriceList>());
            // Seven symbols plus the header row make eight rows, and the symbols come back in
            // alphabetical order.
            App.Until(() => grid.Rows.Count == 8, "the price list");
            Assert.Contains("~PRICELST|", App.Received("~PRICELST"));
            Assert.Equal(new object[] { "ENGRO", "HBL", "KEL", "OGDC", "PPL", "SELVETF", "UBL" }, Column(grid, "SYMBOL"));
            // OGDC in row 4 traded at 100.50 and then at 99.50, so its change of −0.50 puts the
            // previous close at 100.00.
            Assert.Equal(new[] { "100.50", "100.50", "99.50", "99.50", "-0.50", "300" },
                new[] { "OPEN", "HIGH", "LOW", "CLOSE", "CHANGE", "VOLUME" }.Select(c => Cell(grid, 4, c)));
            // KEL traded nothing, so open, change and volume stay zero while close shows 3.25.
            Assert.Equal(new[] { "0.00", "3.25", "0.00", "0" }, new[] { "OPEN", "CLOSE", "CHANGE", "VOLUME" }.Select(c => Cell(grid, 3, c)));
            // A negative change gets the "-" style.
            Assert.Equal(App.Ui(() => grid.Styles["-"]), App.Ui(() => grid.GetCellRange(4, grid.Cols["CHANGE"].Index).Style));
        }

        [Fact]
        public void SymbolSummaryShowsTheSymbolAndItsTicksLiveAndRefusesAnUnknownOne()
        {
            if (Child.Fork(this)) return;
            App.Start();
            LoggedInWatch();
            Place("SAR", "OGDC", "BUY", 100.50, 200);
            App.Click("mnuSymbolSumm");
            SymbolSummary summary = App.Form<SymbolSummary>();
            C1FlexGrid grid = Grid(summary);
            TextBox txt = App.Get<TextBox>(summary, "txtSymbol");
            // Typing sets the box, and an Enter key press starts the lookup.
            Action<string> enter = symbol => App.Ui(() =>
            {
                txt.Text = symbol;
                Host.Raise(txt, "OnKeyPress", new KeyPressEventArgs('\r'));
            });
            // Finds the row whose ITEM matches the name and returns its VALUE. First throws if no
            // such row exists.
            Func<string, string> item = name => App.Ui(() => grid[Enumerable.Range(1, grid.Rows.Count - 1).First(r => grid[r, "ITEM"] as string == name), "VALUE"] as string);
            ChartDataSeries line = Series(summary, "series0");
            enter("OGDC");
            // One lookup sends both a summary request and an intraday request for the ticks from
            // 0, and the chart draws the single trade.
            App.Until(() => item("Last") == "100.50" && Drawn(line.Y).Length == 1, "the summary of OGDC");
            Assert.Contains("~MKTSUM|OGDC|REG", App.Received("~MKTSUM"));
            Assert.Contains("~CINTRA|OGDC|0", App.Received("~CINTRA"));
            Assert.Equal(new[] { "OPENED", "200", "99.50", "100.50", "500", "0.50", "Y" },
                new[] { "State", "Volume", "Best Buy", "Best Sell", "Best Sell Volume", "Change", "Margin" }.Select(item));
            Assert.Equal("Oil and Gas Development Company", App.Ui(() => App.Get<Label>(summary, "lblTitle").Text));

            Place("SAR", "OGDC", "SELL", 99.50, 100);
            // The later trade is pushed live, so the summary updates and the line gains a point
            // without a new request.
            App.Until(() => item("Last") == "99.50" && Drawn(line.Y).Length == 2, "the trade in the summary");
            Assert.Equal(new[] { 100.50, 99.50 }, Drawn(line.Y));

            enter("ABCD");
            // An unknown symbol clears both the line and the values, so Last becomes empty.
            App.Until(() => App.Get<Label>(summary, "lblTitle").Text == "Symbol ABCD is not listed" && Drawn(line.Y).Length == 0, "the refusal");
            Assert.Equal("", item("Last"));
        }

        [Fact]
        public void IntradayChartShowsTheDaysTicksAndThePushedOnes()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            Place("SAR", "OGDC", "BUY", 100.50, 200);
            Place("SAR", "OGDC", "SELL", 99.50, 300);
            GraphIntraday chart = OpenFor<GraphIntraday>(watch, "OGDC", "mnuIntradayGraph");
            C1FlexGrid grid = Grid(chart);
            // The two trades arrive as the day's ticks, giving two data rows under the header.
            App.Until(() => grid.Rows.Count == 3, "the day's ticks");
            Assert.Contains("~CINTRA|OGDC|0", App.Received("~CINTRA"));
            Place("SAR", "OGDC", "BUY", 100.50, 400);
            App.Until(() => grid.Rows.Count == 4, "the pushed tick");
            Assert.Equal(new object[] { "100.5", "99.5", "100.5" }, Column(grid, "PRICE"));
            Assert.Equal(new object[] { 200, 300, 400 }, Column(grid, "VOLUME"));
            Assert.Equal(new[] { 100.50, 99.50, 100.50 }, Drawn(Series(chart, "series0").Y));
            Assert.Equal(new[] { 200.0, 300.0, 400.0 }, Drawn(Series(chart, "series1").Y));
            // The container counts three ticks, which the next request uses as its starting point.
            Assert.Equal(3, Main.oIntradayDataContainer["OGDC"].getMaxCount());

            App.Click("mnuTipIntraday");
            // Switching back through the tip menu asks only for ticks after the three already
            // held.
            App.Until(() => App.Received("~CINTRA|OGDC|3").Any(), "the request for newer ticks only");
            // A right mouse-up on the symbol button switches the chart to the index, whose prices
            // are above 1,000.
            App.Ui(() => Host.Raise(App.Get<ToolStripSplitButton>(main, "lblSymbol"), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            App.Until(() => grid.Rows.Count == 4 && double.Parse((string)grid[1, "PRICE"]) > 1000, "the ticks of KSE100");
            Assert.Equal(new object[] { 200, 300, 400 }, Column(grid, "VOLUME"));
            // The index's latest level, formatted with two decimals, must also appear in the index
            // strip.
            string level = double.Parse((string)Column(grid, "PRICE").Last()).ToString("#,##0.00");
            App.Until(() => App.Get<ToolStripItem>(main, "lblCurr").Text.Contains(level), "the level in the index strip");
        }

        [Fact]
        public void HistoryChartDrawsFromItsCacheInEveryStyleAndLoadsOlderDays()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            C1FlexGrid watch = LoggedInWatch();
            GraphHistory chart = App.Get<GraphHistory>(main, "oGraphHistory");
            C1Chart c1 = App.Get<C1Chart>(chart, "c1Chart1");
            bool painted = false;
            // The paint handler records whether the chart ever drew a price series with points,
            // showing that drawing follows the data's arrival.
            App.Ui(() => c1.Paint += (o, e) =>
            {
                ChartDataSeries prices = App.Get<ChartDataSeries>(chart, "series0");
                painted |= prices != null && App.Get<double[]>(prices.Y, "Values").Length > 0;
            });
            OpenFor<GraphHistory>(watch, "OGDC", "mnuHistoryGraph");
            C1FlexGrid grid = Grid(chart);
            App.Until(() => grid.Rows.Count == 6, "five days of OGDC");
            App.Until(() => painted, "the chart drawn when the days arrive");
            // The first request uses na for both dates to ask for the latest days.
            Assert.Contains("~HGRAPH|OGDC|na|na", App.Received("~HGRAPH"));
            Assert.Equal(new DateTime(2026, 12, 7), App.Ui(() => grid[1, 0]));
            Assert.Equal(new object[] { 98.60, 100.20, 98.40, 99.90, 1500000L }, Enumerable.Range(1, 5).Select(c => App.Ui(() => grid[1, c])));
            Func<int[]> drawn = () => new[] { "series0", "series2" }.Select(s => Drawn(Series(chart, s).Y).Length).ToArray();
            // With the default style, series0 draws 3 points and series2 draws 2. The loop then
            // shows how the point count of series0 depends on the chart type.
            Assert.Equal(new[] { 3, 2 }, drawn());
            ComboBox style = App.Get<ComboBox>(chart, "cmbStyle");
            foreach (var s in new[] { Tuple.Create(0, Chart2DTypeEnum.XYPlot, 5), Tuple.Create(1, Chart2DTypeEnum.HiLoOpenClose, 3), Tuple.Create(2, Chart2DTypeEnum.Candle, 3) })
            {
                App.Ui(() => style.SelectedIndex = s.Item1);
                Assert.Equal(s.Item2, App.Ui(() => c1.ChartGroups[0].ChartType));
                Assert.Equal(s.Item3, drawn()[0]);
            }

            // Scrolling back one step asks for the days up to the oldest one shown, adding five
            // older rows.
            App.Ui(() => Host.Raise(App.Get<HScrollBar>(chart, "hScrollBar1"), "OnScroll", new ScrollEventArgs(ScrollEventType.SmallDecrement, 0)));
            App.Until(() => grid.Rows.Count == 11, "five older days");
            Assert.Contains("~HGRAPH|OGDC|2026-12-07|2026-12-11", App.Received("~HGRAPH"));
            // The history is saved to a file named after today's date under the Data folder.
            Assert.True(File.Exists(Main.GlobalPath + "/Data/" + DateTime.Now.ToString("yyyyMMdd-") + "History.xml"));

            // The date column must be wider than its formatted text, so the dates are not clipped.
            App.Ui(() => Assert.True(TextRenderer.MeasureText(grid[1, 0].ToString(), grid.Styles.Normal.Font).Width < grid.Cols[0].Width));
            App.Ui(() => App.Get<ToolStripSplitButton>(main, "lblSymbol").PerformButtonClick());
            App.Until(() => grid.Rows.Count == 6 && grid[5, 4].Equals(45000.0), "the history of KSE100");
            App.Click("mnuTipHistory");
            // OGDC is asked for again with na dates, yet eleven rows come back because the older
            // days are taken from the cache.
            App.Until(() => App.Received("~HGRAPH|OGDC|na|na").Length == 2 && grid.Rows.Count == 11, "OGDC again, older days from the cache");

            // Fills the cache for PPL directly, so setSymbol draws from it without asking the
            // server. The volume series gets the two days' volumes.
            GraphHistory.ht_GraphData["PPL"] = "84|87|1|2000|2026-12-10,PPL,85.00,86.50,84.50,86.00,2000*2026-12-11,PPL,86.00,86.20,85.00,85.50,1500*";
            App.Ui(() => chart.setSymbol("PPL", 0));
            Assert.Equal(new[] { 1, 1 }, drawn());
            Assert.Equal(new[] { 2000.0, 1500.0 }, Drawn(Series(chart, "series1").Y));
        }

        [Fact]
        public void TechnicalAndFundamentalChartsOpenInTheNotificationProgram()
        {
            if (Child.Fork(this)) return;
            App.Start();
            C1FlexGrid watch = LoggedInWatch();
            ClickCell(watch, RowOf(watch, "PPL"), "LAST");
            try
            {
                App.Click("mnuAdvanceGraph");
                App.Click("mnuGraphFunda");
                // Each chart menu item must launch the notification program with "GRAPH", the
                // program name and the chart's address for the selected symbol.
                foreach (string url in new[] { "http://charts.example/stockfunda/stock/charts2.php?symbol=PPL", "http://charts.example/stockfunda/charts/vtcharts.php?symbol=PPL" })
                {
                    App.Until(() => Host.Launched().Any(a => a.SequenceEqual(new[] { "GRAPH", "Selvaria", url })), url, 30000, false);
                }
            }
            finally
            {
                // Kills the launched programs whether or not the waits succeeded, so none outlive
                // the test.
                Host.KillLaunched();
            }
        }

        [Fact]
        public void IntradayVolumeIsTheRiseOfTheRunningTotal()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start(false);
            IntradayGraphData data = new IntradayGraphData("KEL");
            // Sets the data's price range to 3.20–3.30 and a count of 4 before any tick is added.
            data.SetHighLowCount(3.30, 3.20, 4);
            foreach (string p in new[] { "10:01:00,3.20,100", "10:01:00,3.25,250", "10:02:00,3.25,250", "10:03:00,3.30,400" })
            {
                string[] f = p.Split(',');
                // The third field is a running volume total, passed as text.
                data.Add(double.Parse(f[1]), f[0], f[2]);
            }
            GraphIntraday chart = App.Ui(() => new GraphIntraday(main));
            App.Ui(() => chart.update(data));
            C1FlexGrid grid = Grid(chart);
            // Totals of 100, 250, 250 and 400 rise by 100, 150, 0 and 150. The 10:02 tick adds
            // nothing and gets no row, which leaves three rows.
            Assert.Equal(new object[] { "10:01:00", "10:01:00", "10:03:00" }, Column(grid, "TIME"));
            Assert.Equal(new object[] { 100, 150, 150 }, Column(grid, "VOLUME"));
            Assert.Equal(new[] { 100.0, 150.0, 150.0 }, Drawn(Series(chart, "series1").Y));
            C1Chart c1 = App.Get<C1Chart>(chart, "c1Chart1");
            // The price axis spans the given low and high of 3.20 to 3.30. The volume axis tops
            // out at 195, above the largest rise of 150.
            Assert.Equal(new[] { 195.0, 3.20, 3.30 }, App.Ui(() => new[] { c1.ChartArea.AxisY2.Max, c1.ChartArea.AxisY.Min, c1.ChartArea.AxisY.Max }));
        }
    }
}
