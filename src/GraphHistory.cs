/*
 * Shows the price history of one symbol in a docked window, either as a chart with a volume pane
 * or as a grid of rows. Rows come from two places: updateNew reads them from Main.oHistoryDataSet,
 * and update parses a '|'-separated string that the static ht_GraphData cache stores per symbol.
 * cmdRefresh_Click and hScrollBar1_Scroll send a ~HGRAPH request when the symbol is not cached.
 * Both loaders follow the same order: set the axis bounds, fill the grid, clear the shared
 * ArrayLists, then call InitChart2, SetupChartData, the style handler and setParameters. The mouse
 * handlers let the user draw straight lines over the chart, and the Paint handler redraws them
 * from points1 and points2.
 */
using C1.Win.C1Chart;
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Selvaria
{
	[Serializable]
	public class GraphHistory : BaseClassDocking
	{
		/// <summary>
		/// Toolbar panel docked to the top that holds the symbol box, the buttons and the combos.
		/// </summary>
		private System.Windows.Forms.Panel groupBox1;

		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.TextBox txtSymbol;
		private System.Windows.Forms.Button cmdRefresh;
		private C1.Win.C1Chart.C1Chart c1Chart1;
		private System.Windows.Forms.Timer timerGraph;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The selected index is a key into ChartType, and comboImageList supplies each entry's
		/// picture and caption.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbStyle;
		/// <summary>
		/// "GRAPH" shows the chart; any other text, such as "PRICE", shows the grid.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList comboImageList;
		private System.Windows.Forms.Button cmdClear;
		/// <summary>
		/// Number of major divisions on the price axis, applied by cmbGrid_SelectedIndexChanged.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbGrid;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Label lblDataCoord;
		private System.Windows.Forms.ContextMenuStrip MenuClear;
		private System.Windows.Forms.ToolStripMenuItem mnuClear;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HScrollBar hScrollBar1;

		/// <summary>
		/// Only the header is blanked; the series and grid rows keep the previous symbol's data.
		/// </summary>
		private void InitChartClear()
		{
			c1Chart1.Header.Text = " ";
		}
		/// <summary>
		/// Reads pricelow, pricehigh and highvol, so update or updateNew must set them first. When
		/// the symbol lookup succeeds, the header becomes "SYMBOL - instrument name".
		/// </summary>
		private void InitChart2()
		{
			string strHeader = txtSymbol.Text.ToUpper();
			string strSymbol = txtSymbol.Text.ToUpper().Trim();
			string market;
			string instName;
			if (Me.ReturnSymbolDetail(strSymbol, out market, out instName))
			{
				strHeader = txtSymbol.Text + " - " + instName;
			}

			c1Chart1.Header.Text = strHeader;

			c1Chart1.ChartArea.AxisY.Min = pricelow;
			c1Chart1.ChartArea.AxisY.Max = pricehigh;
			// The volume axis starts at zero and tops out at 1.8 times the largest volume, which
			// keeps the bars in the lower part of the pane.
			c1Chart1.ChartArea.AxisY2.Max = highvol;
			c1Chart1.ChartArea.AxisY2.Min = 0;
			c1Chart1.ChartArea.Margins.Top = 0;
			// Moves the header to the top edge, with the chart margin set to zero above.
			Point p = c1Chart1.Header.Location;
			p.Y = 5;
			p.X = -1;
			c1Chart1.Header.Location = p;
		}

		/// <summary>
		/// Runs once from the constructor. Chart group 0 holds the price series: series0 is rising
		/// bars in green and series2 is falling bars in red. Group 1 holds the volume bars in
		/// series1, drawn in a translucent blue.
		/// </summary>
		private void InitChart()
		{
			//Chart
			c1Chart1.ChartArea.AxisX.AnnoFormatString = " dd\nMMM";

			c1Chart1.ChartArea.AxisY.Thickness = 1;
			c1Chart1.ChartArea.AxisY.AnnoFormat = C1.Win.C1Chart.FormatEnum.NumericGeneral;
			c1Chart1.ChartArea.AxisY.AnnoFormatString = "F";
			c1Chart1.ChartArea.AxisY.GridMajor.Color = Color.DarkGray;
			c1Chart1.ChartArea.AxisY.GridMajor.Pattern = LinePatternEnum.Solid;
			c1Chart1.ChartArea.AxisY.GridMajor.Visible = true;
			c1Chart1.ChartArea.AxisY.Text = "Price (Rs.) ";
			c1Chart1.ChartArea.AxisY2.Thickness = 1;
			c1Chart1.ChartArea.AxisY2.Min = 0;
			c1Chart1.ChartArea.AxisY2.Text = "Volume";
			c1Chart1.ChartArea.AxisY2.Visible = true;

			c1Chart1.ChartArea.PlotArea.Boxed = true;

			c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.Candle;
			c1Chart1.ChartGroups[0].ChartData.SeriesList.RemoveAll();
			c1Chart1.ChartGroups[0].HiLoData.FillTransparent = false;
			c1Chart1.ChartGroups[0].HiLoData.FillFalling = true;
			c1Chart1.ChartGroups[0].HiLoData.ShowOpen = true;
			c1Chart1.ChartGroups[0].HiLoData.ShowClose = true;
			series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series0.LineStyle.Color = Color.Green;
			series0.SymbolStyle.Color = Color.Green;
			series2 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series2.LineStyle.Color = Color.Red;
			series2.SymbolStyle.Color = Color.Red;

			c1Chart1.ChartGroups[1].ChartType = Chart2DTypeEnum.Bar;
			c1Chart1.ChartGroups[1].ChartData.SeriesList.RemoveAll();
			series1 = c1Chart1.ChartGroups[1].ChartData.SeriesList.AddNewSeries();
			series1.LineStyle.Color = Color.FromArgb(40, Color.Blue);

			series3 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series3.LineStyle.Color = Color.Green;
			series3.SymbolStyle.Color = Color.Green;

		}
		/// <summary>
		/// Appends to the shared lists without clearing them, so callers empty the lists first.
		/// When series0 is null, nothing is read. Any value that double.Parse or DateTime.Parse
		/// cannot read throws to the caller.
		/// </summary>
		private void SetupChartData(System.Data.DataRow[] oDataRow)
		{
			if (series0 == null)
			{
				return;
			}
			for (int i = 0; i < oDataRow.Length; i++)
			{
				double price = double.Parse(oDataRow[i]["CLOSE"].ToString());
				double fOpen = double.Parse(oDataRow[i]["OPEN"].ToString());
				double fHighPrice = double.Parse(oDataRow[i]["HIGH"].ToString());
				double fLowPrice = double.Parse(oDataRow[i]["LOW"].ToString());
				// to handle if a data is not proper

				fOpen = fOpen == 0 ? price : fOpen;
				fHighPrice = fHighPrice == 0 ? price : fHighPrice;
				fLowPrice = fLowPrice == 0 ? price : fLowPrice;
				
				DateTime dateTime = DateTime.Parse(oDataRow[i]["HDateTime"].ToString());
				// A bar with open <= close goes to the H lists (series0, green), and any other bar
				// goes to the L lists (series2, red). Example: open 100 with close 100 counts as
				// rising.
				if (fOpen <= price)
				{
					arrOpenH.Add(fOpen);
					arrHiH.Add(fHighPrice);
					arrLoH.Add(fLowPrice);
					arrCloseH.Add(price);
					chartDatesH.Add(dateTime);
				}
				else
				{
					arrOpenL.Add(fOpen);
					arrHiL.Add(fHighPrice);
					arrLoL.Add(fLowPrice);
					arrCloseL.Add(price);
					chartDatesL.Add(dateTime);
				}
				// The unsplit lists keep every bar in row order; they feed the volume series and
				// the single series that style 0 draws.
				arrOpen.Add(fOpen);
				arrHi.Add(fHighPrice);
				arrLo.Add(fLowPrice);
				arrClose.Add(price);
				chartDates.Add(dateTime);
				arrVolumn.Add(double.Parse(oDataRow[i]["VOLUME"].ToString()));
			}


			series0.X.CopyDataIn(chartDatesH.ToArray(typeof(System.DateTime)));
			// For the HiLo series, Y holds the high, Y1 the low, Y2 the open and Y3 the close.
			series0.Y.CopyDataIn((double[])arrHiH.ToArray(typeof(double)));
			series0.Y1.CopyDataIn((double[])arrLoH.ToArray(typeof(double)));
			series0.Y2.CopyDataIn((double[])arrOpenH.ToArray(typeof(double)));
			series0.Y3.CopyDataIn((double[])arrCloseH.ToArray(typeof(double)));

			series2.X.CopyDataIn(chartDatesL.ToArray(typeof(System.DateTime)));
			series2.Y.CopyDataIn((double[])arrHiL.ToArray(typeof(double)));
			series2.Y1.CopyDataIn((double[])arrLoL.ToArray(typeof(double)));
			series2.Y2.CopyDataIn((double[])arrOpenL.ToArray(typeof(double)));
			series2.Y3.CopyDataIn((double[])arrCloseL.ToArray(typeof(double)));

			series1.X.CopyDataIn(chartDates.ToArray(typeof(System.DateTime)));
			series1.Y.CopyDataIn((double[])arrVolumn.ToArray(typeof(double)));
			// Splits the price range into six major units. Example: axis 95 to 110 gives a unit of
			// 2.5.
			double dif = c1Chart1.ChartArea.AxisY.Max - c1Chart1.ChartArea.AxisY.Min;
			c1Chart1.ChartArea.AxisY.UnitMajor = dif / 6.0;
		}
		
		/// <summary>
		/// Axis bounds are ints, so the loaders truncate or round the computed bounds.
		/// </summary>
		private int pricelow;
		private int pricehigh;
		private long highvol;

		/// <summary>
		/// Parallel lists: entry i holds the start and the end of the i-th drawn line, in chart
		/// pixel coordinates.
		/// </summary>
		private List<Point> points1 = new List<Point>();
		private List<Point> points2 = new List<Point>();
		/// <summary>
		/// Start and end of the line currently being drawn; Paint redraws it until the next clear.
		/// </summary>
		Point prevPoint, lastPoint;
		
		/// <summary>
		/// Suffix H lists hold rising or flat bars, suffix L lists hold falling bars, and
		/// unsuffixed lists hold every bar; all are rebuilt on each load.
		/// </summary>
		private System.Collections.ArrayList chartDatesH = new System.Collections.ArrayList();
		private System.Collections.ArrayList chartDatesL = new System.Collections.ArrayList();
		private System.Collections.ArrayList chartDates = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrHi = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrLo = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrOpen = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrClose = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrVolumn = new System.Collections.ArrayList();
		
		private System.Collections.ArrayList arrHiL = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrLoL = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrOpenL = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrCloseL = new System.Collections.ArrayList();
		
		private System.Collections.ArrayList arrHiH = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrLoH = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrOpenH = new System.Collections.ArrayList();
		private System.Collections.ArrayList arrCloseH = new System.Collections.ArrayList();
		
		C1.Win.C1Chart.ChartDataSeries series0;
		C1.Win.C1Chart.ChartDataSeries series1;
		C1.Win.C1Chart.ChartDataSeries series2;
		C1.Win.C1Chart.ChartDataSeries series3;
		private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
		/// <summary>
		/// A static map, so every window shares it. It is loaded from the "graph" store when the
		/// type is first used, and its values are the raw strings that update parses.
		/// </summary>
		public static Hashtable ht_GraphData = HashTableFile.Load("graph");
		private string graphData = "";
		/// <summary>
		/// Maps a cmbStyle index to a Chart2DTypeEnum numeric value, stored as a string.
		/// </summary>
		private Hashtable ChartType = new Hashtable();

		/// <summary>
		/// ChartType is filled before InitChart, and both run inside the same lock that the loaders
		/// take.
		/// </summary>
		public GraphHistory(Main me)
		{
			Me = me;
			lock (lockObject)
			{
				InitializeComponent();
				ChartType.Add(0, "0");
				ChartType.Add(1, "8");
				ChartType.Add(2, "9");
				InitChart();
			}
		}

		/// <summary>
		/// With an empty symbol, only the window title changes. A cached symbol is drawn straight
		/// from ht_GraphData. Otherwise a request is sent with both date fields set to "na", and
		/// nothing is redrawn here.
		/// </summary>
		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			txtSymbol.Text = txtSymbol.Text.Trim();
			this.Text = string.Format("History Chart - {0}", txtSymbol.Text);
			if (txtSymbol.Text != "")
			{
				if (ht_GraphData.Contains(txtSymbol.Text))
				{
					update(ht_GraphData[txtSymbol.Text].ToString());

				}
				else
				{
					string minDateTime;
					string maxDateTime;
					Main.oHistoryDataSet.MaxMinDateTime(txtSymbol.Text, out minDateTime, out maxDateTime);
					Me.send(string.Format("~HGRAPH|{0}|{1}|{2}$", txtSymbol.Text, "na", "na"));
				}
			}
		}

		/// <summary>
		/// Disables Refresh while it works and re-enables it afterward. Any exception ends the work
		/// silently, and the button is still re-enabled.
		/// </summary>
		public void updateNew(string Symbol)
		{
			lock (lockObject)
			{
				Me.initStyle(grdClientList);
				cmdRefresh.Enabled = false;
				try
				{
					DataRow[] oDataRow = Main.oHistoryDataSet.Select(Symbol);
					if (oDataRow.Length != 0)
					{
						double fHighPrice = Main.oHistoryDataSet.High(Symbol);
						double fLowPrice = Main.oHistoryDataSet.Low(Symbol);
						long fStockVolume = Main.oHistoryDataSet.HighVolume(Symbol);

						// Headroom: the top is the high plus the larger of 3% and 1, truncated.
						// Example: high 250 gives 257, and high 20 gives 21 (0.6 < 1). The bottom
						// is 95% of the low, so low 200 gives 190.
						pricehigh = (int)(fHighPrice + Math.Max(fHighPrice * .03, 1));
						pricelow = (int)(fLowPrice * .95);
						highvol = (long)(fStockVolume * 1.8);

						// Row 0 of the grid is the header, so data fills rows 1 to n.
						grdClientList.Rows.Count = (oDataRow.Length + 1);
						try
						{
							for (int i = 0; i < oDataRow.Length; i++)
							{
								grdClientList[i + 1, 0] = oDataRow[i]["HDateTime"];
								grdClientList[i + 1, 1] = Convert.ToDouble(oDataRow[i]["OPEN"]);
								grdClientList[i + 1, 2] = Convert.ToDouble(oDataRow[i]["HIGH"]);
								grdClientList[i + 1, 3] = Convert.ToDouble(oDataRow[i]["LOW"]);
								grdClientList[i + 1, 4] = Convert.ToDouble(oDataRow[i]["CLOSE"]);
								grdClientList[i + 1, 5] = oDataRow[i]["VOLUME"];
							}
						}
						catch (Exception exp) { exp.ToString(); }


						ClearSearize();

						if (comboBox1.Text == "GRAPH")
						{
							// init chart with new symbol
							InitChart2();
							SetupChartData(oDataRow);
							// Rebuilds the price series for the selected style, so it must follow
							// SetupChartData, which fills the lists it copies.
							cmbStyle_SelectedIndexChanged(null, null);
						}
						// Always runs so that the chart or the grid is shown, whichever mode is
						// active.
						comboBox1_SelectedIndexChanged(null, null);

					}
					else // no data found 
					{
						InitChartClear(); //to erase the old date on screen
					}
				}
				catch
				{
				}
				cmdRefresh.Enabled = true;
			}	
		}

		/// <summary>
		/// Must run before SetupChartData, because that method only appends.
		/// </summary>
		private void ClearSearize()
		{
			chartDatesH.Clear();
			chartDatesL.Clear();
			chartDates.Clear();
			arrHi.Clear();
			arrLo.Clear();
			arrOpen.Clear();
			arrClose.Clear();
			arrVolumn.Clear();
			arrHiL.Clear();
			arrLoL.Clear();
			arrOpenL.Clear();
			arrCloseL.Clear();
			arrHiH.Clear();
			arrLoH.Clear();
			arrOpenH.Clear();
			arrCloseH.Clear();
		}
		/// <summary>
		/// Field 0 of data is the low, field 1 the high, field 3 the largest volume and field 4 the
		/// rows; field 2 is not read. Any parse failure is swallowed, and Refresh is still
		/// re-enabled.
		/// </summary>
		private void update(string data)
		{
			lock (lockObject)
			{
				Me.initStyle(grdClientList);
				cmdRefresh.Enabled = false;
				try
				{
					string[] rows = data.Split('|');
					// Example: low 99.6 gives 98 (truncated). High 120.5 gives
					// Convert.ToInt32(121.5), which rounds to 122.
					pricelow = (int)(Convert.ToDouble(rows[0]) - 1);
					pricehigh = Convert.ToInt32(Convert.ToDouble(rows[1]) + 1);
					highvol = (long)(Convert.ToDouble(rows[3]) * 1.8);
					graphData = rows[4];

					if (graphData == "")
					{
						InitChartClear();
						// The early return skips the final re-enable, so the button is re-enabled
						// here.
						cmdRefresh.Enabled = true;
						return;
					}

					// Rows are split on a newline or '*'. Each row's comma fields are date,
					// symbol, open, high, low, close and volume.
					string[] graph = rows[4].Split(new char[] { '\n', '*' });
					// The loop skips the last piece, which follows the final separator. Example:
					// "a*b*" splits into 3 pieces, giving 2 data rows plus the header row.
					grdClientList.Rows.Count = graph.Length;
					string symbol = "SYMBOL";
					// The rows in the columns SetupChartData reads.
					DataTable oTable = new DataTable();
					foreach (string column in new string[] { "HDateTime", "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME" })
					{
						oTable.Columns.Add(column);
					}
					try
					{
						for (int i = 0; i < graph.Length - 1; i++)
						{
							string[] rowData = graph[i].Split(',');
							grdClientList[i + 1, 0] = rowData[0];
							grdClientList[i + 1, 1] = Convert.ToDouble(rowData[2]);
							grdClientList[i + 1, 2] = Convert.ToDouble(rowData[3]);
							grdClientList[i + 1, 3] = Convert.ToDouble(rowData[4]);
							grdClientList[i + 1, 4] = Convert.ToDouble(rowData[5]);
							grdClientList[i + 1, 5] = rowData[6];
							oTable.Rows.Add(rowData[0], rowData[2], rowData[3], rowData[4], rowData[5], rowData[6]);
							symbol = rowData[1];
						}
						// Only the first string seen for a symbol is cached and saved. Later data
						// for that symbol does not replace it, and Refresh keeps drawing the
						// cached copy.
						if (!ht_GraphData.Contains(symbol))
						{
							ht_GraphData.Add(symbol, data);
							HashTableFile.Save(ht_GraphData, "graph");
						}
					}
					catch (Exception exp) { exp.ToString(); }


					chartDatesH.Clear();
					chartDatesL.Clear();
					chartDates.Clear();
					arrHi.Clear();
					arrLo.Clear();
					arrOpen.Clear();
					arrClose.Clear();
					arrVolumn.Clear();
					arrHiL.Clear();
					arrLoL.Clear();
					arrOpenL.Clear();
					arrCloseL.Clear();
					arrHiH.Clear();
					arrLoH.Clear();
					arrOpenH.Clear();
					arrCloseH.Clear();

					if (comboBox1.Text == "GRAPH")
					{
						// init chart with new symbol
						InitChart2();
						// Select() with no filter returns every row. The columns are strings, and
						// SetupChartData parses them through ToString.
						SetupChartData(oTable.Select());
						cmbStyle_SelectedIndexChanged(null, null);
					}
					comboBox1_SelectedIndexChanged(null, null);

				}
				catch
				{
				}
				cmdRefresh.Enabled = true;
			}
		}

		/// <summary>
		/// Setting SelectedIndex (0 for GRAPH, 1 for PRICE) triggers setParameters. The nested lock
		/// taken in update is re-entrant on the same thread.
		/// </summary>
		public void setSymbol(string symbol, int type)
		{
			lock (lockObject)
			{
				txtSymbol.Text = symbol;
				comboBox1.SelectedIndex = type;
				cmdRefresh_Click(null, null);
			}
		}

		/// <summary>
		/// When nothing is selected, the ChartType lookup is null, the empty catch runs, and the
		/// chart is left unchanged.
		/// </summary>
		private void cmbStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				c1Chart1.ChartGroups[0].ChartType = (C1.Win.C1Chart.Chart2DTypeEnum)Convert.ToInt16(ChartType[cmbStyle.SelectedIndex].ToString());
				
				// Style 0 replaces the rising and falling pair with one series that holds every
				// bar, drawn with a transparent fill.
				if (cmbStyle.SelectedIndex == 0)
				{
					c1Chart1.ChartGroups[0].ChartData.SeriesList.Remove(series0);
					c1Chart1.ChartGroups[0].ChartData.SeriesList.Remove(series2);
					series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
					c1Chart1.ChartGroups[0].HiLoData.FillTransparent = true;
					c1Chart1.ChartGroups[0].HiLoData.FillFalling = false;

					series0.X.CopyDataIn(chartDates.ToArray(typeof(System.DateTime)));
					series0.Y.CopyDataIn((double[])arrHi.ToArray(typeof(double)));
					series0.Y1.CopyDataIn((double[])arrLo.ToArray(typeof(double)));
					series0.Y2.CopyDataIn((double[])arrOpen.ToArray(typeof(double)));
					series0.Y3.CopyDataIn((double[])arrClose.ToArray(typeof(double)));
					series0.LineStyle.Color = Color.Blue;
					series0.SymbolStyle.Color = Color.Chocolate;
					series0.SymbolStyle.Shape = SymbolShapeEnum.Square;
				}
				else
				{
					// Other styles rebuild the green and red pair from the H and L lists.
					c1Chart1.ChartGroups[0].ChartData.SeriesList.RemoveAll();
					c1Chart1.ChartGroups[0].HiLoData.FillTransparent = false;
					c1Chart1.ChartGroups[0].HiLoData.FillFalling = true;
					c1Chart1.ChartGroups[0].HiLoData.ShowOpen = true;
					c1Chart1.ChartGroups[0].HiLoData.ShowClose = true;


					series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
					series0.LineStyle.Color = Color.Green;
					series0.SymbolStyle.Color = Color.Green;
					series2 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
					series2.LineStyle.Color = Color.Red;
					series2.SymbolStyle.Color = Color.Red;

					series0.X.CopyDataIn(chartDatesH.ToArray(typeof(System.DateTime)));
					series0.Y.CopyDataIn((double[])arrHiH.ToArray(typeof(double)));
					series0.Y1.CopyDataIn((double[])arrLoH.ToArray(typeof(double)));
					series0.Y2.CopyDataIn((double[])arrOpenH.ToArray(typeof(double)));
					series0.Y3.CopyDataIn((double[])arrCloseH.ToArray(typeof(double)));

					series2.X.CopyDataIn(chartDatesL.ToArray(typeof(System.DateTime)));
					series2.Y.CopyDataIn((double[])arrHiL.ToArray(typeof(double)));
					series2.Y1.CopyDataIn((double[])arrLoL.ToArray(typeof(double)));
					series2.Y2.CopyDataIn((double[])arrOpenL.ToArray(typeof(double)));
					series2.Y3.CopyDataIn((double[])arrCloseL.ToArray(typeof(double)));
				}

				
			}
			catch
			{
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			setParameters();
		}

		/// <summary>
		/// Also swaps Clear and Save, which sit at nearly the same toolbar position; only one of
		/// them is visible.
		/// </summary>
		private void setParameters()
		{
			if (comboBox1.Text == "GRAPH")
			{
				c1Chart1.Visible = true;
				c1Chart1.Dock = DockStyle.Fill;
				grdClientList.Visible = false;
				label1.Visible = true;
				cmbStyle.Visible = true;
				cmdClear.Visible = true;
				cmdSave.Visible = false;
				cmbGrid.Visible = true;
			}
			else//Grid
			{
				grdClientList.Visible = true;
				grdClientList.Dock = DockStyle.Fill;
				c1Chart1.Visible = false;
				label1.Visible = false;
				cmbStyle.Visible = false;
				cmdClear.Visible = false;
				cmdSave.Visible = true;
				cmbGrid.Visible = false;
			}
		}

		/// <summary>
		/// Draws the item's image, then its key name (LINE, OHLC or CANDLE) 20 pixels to the right.
		/// Index -1 means there is no item to draw.
		/// </summary>
		private void cmbStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index != -1)
			{
				e.Graphics.DrawImage(comboImageList.Images[e.Index], e.Bounds.Left, e.Bounds.Top);
				e.Graphics.DrawString(comboImageList.Images.Keys[e.Index].ToString(), this.Font, Brushes.Black, new PointF(e.Bounds.X + 20, e.Bounds.Y));
			}
		}

		private void GraphHistory_Load(object sender, System.EventArgs e)
		{
			setLoginRights(null, cmdRefresh);
			cmdClear.BackColor = cmdRefresh.BackColor;
			cmdClear.ForeColor = cmdRefresh.ForeColor;
			cmdSave.BackColor = cmdRefresh.BackColor;
			cmdSave.ForeColor = cmdRefresh.ForeColor;

			// The items are the images themselves, and their captions come from the image keys in
			// cmbStyle_DrawItem.
			for (int i = 0; i < comboImageList.Images.Count; i++)
			{
				cmbStyle.Items.Add(comboImageList.Images[i]);
			}
			cmbStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList; ;
			cmbStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		}

		/// <summary>
		/// Enter runs Refresh and is then suppressed, because character 13 is not in the allowed
		/// set. Only letters, digits, Backspace, '-', '\\' and '/' reach the box.
		/// </summary>
		private void txtSymbol_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
			{
				cmdRefresh_Click(null, null);
			}

			if ((e.KeyChar >= 'A' && e.KeyChar <= 'Z') || (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)Keys.Back || e.KeyChar == '-' || e.KeyChar == '\\' || e.KeyChar == '/')
			{
				e.Handled = false;
			}
			else
				e.Handled = true;
		}

		private void c1Chart1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			prevPoint = e.Location;
			// A click without a drag then saves a line of no length.
			lastPoint = e.Location;
		}

		// Draw a temporary line while mouse button is down.
		private void c1Chart1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				
					Graphics g = c1Chart1.CreateGraphics();
					var p = new Pen(Color.Blue, 0.5f);
					g.DrawLine(p, prevPoint.X, prevPoint.Y,
						e.X, e.Y);
					p.Dispose();
					g.Dispose();
					lastPoint.X = e.X;
					lastPoint.Y = e.Y;
					
					c1Chart1.Invalidate();
			}
			else
			{
				double x = 0;
				double y = 0;
				double z = 0;
				if (c1Chart1.ChartGroups[0].CoordToDataCoord(e.X, e.Y, ref x, ref y))
				{
					if (x != this.x || y != this.y || z != this.z)
					{
						this.x = x;
						this.y = y;
						this.z = z;
						this.lblDataCoord.Text = string.Format("Price {0:0.00}", y);
					}
					
				}
			}


		}
		/// <summary>
		/// Last coordinates shown; the label is updated only when they change. z is always zero
		/// here.
		/// </summary>
		private double x;
		private double y;
		private double z;
		// Add a line to the list and repaint the streaming data.
		private void c1Chart1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				points1.Add(prevPoint);
				points2.Add(lastPoint);
				c1Chart1.Invalidate();
			}
		}

		// Paint the lines drawn in the chart and the temporary line.
		private void c1Chart1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			var p = new Pen(Color.Blue, 0.5f);
			// Last temporary line.
			g.DrawLine(p, prevPoint.X, prevPoint.Y,lastPoint.X, lastPoint.Y);
			p.Dispose();
			// Other saved lines.
			for (int i = 0; i < points1.Count; i++)
			{
				Graphics g1 = e.Graphics;
				var p1 = new Pen(Color.Blue, 0.5f);
				g1.DrawLine(p1, points1[i].X, points1[i].Y,
					points2[i].X, points2[i].Y);
				p1.Dispose();
			}
		}

		/// <summary>
		/// Does the same reset as cmdClear_Click.
		/// </summary>
		private void mnuClear_Click(object sender, System.EventArgs e)
		{
			points1.Clear();
			points2.Clear();
			prevPoint.X = 0;
			prevPoint.Y = 0;
			lastPoint.X = 0;
			lastPoint.Y = 0;
			c1Chart1.Invalidate();
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			points1.Clear();
			points2.Clear();
			prevPoint.X = 0;
			prevPoint.Y = 0;
			lastPoint.X = 0;
			lastPoint.Y = 0;
			c1Chart1.Invalidate();
		}

		/// <summary>
		/// Only a SmallDecrement (the left arrow) acts. It works like Refresh, except the request
		/// carries the dataset's min and max date times instead of "na".
		/// </summary>
		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			// Act on the Scroll event
			if (e.Type == ScrollEventType.SmallDecrement)
			{
				txtSymbol.Text = txtSymbol.Text.Trim();
				this.Text = string.Format("History Chart - {0}", txtSymbol.Text);
				if (txtSymbol.Text != "")
				{
					if (ht_GraphData.Contains(txtSymbol.Text))
					{
						update(ht_GraphData[txtSymbol.Text].ToString());
					}
					else
					{
						string minDateTime;
						string maxDateTime;
						Main.oHistoryDataSet.MaxMinDateTime(txtSymbol.Text, out minDateTime, out maxDateTime);
						Me.send(string.Format("~HGRAPH|{0}|{1}|{2}$", txtSymbol.Text, minDateTime, maxDateTime));
					}
				}
			}
		}

		/// <summary>
		/// Example: an axis from 95 to 110 with 5 selected gives a major unit of 3.
		/// </summary>
		private void cmbGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			double dif = c1Chart1.ChartArea.AxisY.Max - c1Chart1.ChartArea.AxisY.Min;
			int iGrid = Convert.ToInt32(cmbGrid.Text);
			c1Chart1.ChartArea.AxisY.UnitMajor = dif / iGrid;
		}

		/// <summary>
		/// Offers "symbol.csv" as the default name and writes the grid as comma-separated text.
		/// </summary>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.FileName = txtSymbol.Text + ".csv";
			saveFileDialog1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				grdClientList.SaveGrid(saveFileDialog1.FileName, C1.Win.C1FlexGrid.FileFormatEnum.TextComma, true);
			}
			saveFileDialog1.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// The chart and the grid are both docked to fill the same area; setParameters decides
		/// which one is visible.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphHistory));
			this.components = new System.ComponentModel.Container();
			this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.MenuClear = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.lblDataCoord = new System.Windows.Forms.Label();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmbGrid = new System.Windows.Forms.ComboBox();
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbStyle = new System.Windows.Forms.ComboBox();
			this.lblClient = new System.Windows.Forms.Label();
			this.txtSymbol = new System.Windows.Forms.TextBox();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.timerGraph = new System.Windows.Forms.Timer(this.components);
			this.comboImageList = new System.Windows.Forms.ImageList(this.components);
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			this.MenuClear.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdClientList
			// 
			this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdClientList.AllowEditing = false;
			this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
			this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
			this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
			this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdClientList.ExtendLastCol = true;
			this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.grdClientList.Location = new System.Drawing.Point(0, 29);
			this.grdClientList.Name = "grdClientList";
			this.grdClientList.Rows.Count = 2;
			this.grdClientList.ScrollTips = true;
			this.grdClientList.ShowCursor = true;
			this.grdClientList.Size = new System.Drawing.Size(1014, 475);
			this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
			this.grdClientList.TabIndex = 19;
			// 
			// c1Chart1
			// 
			this.c1Chart1.BackColor = System.Drawing.Color.White;
			this.c1Chart1.ContextMenuStrip = this.MenuClear;
			this.c1Chart1.DataSource = null;
			this.c1Chart1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1Chart1.Location = new System.Drawing.Point(0, 29);
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			this.c1Chart1.Size = new System.Drawing.Size(1014, 475);
			this.c1Chart1.TabIndex = 21;
			this.c1Chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.c1Chart1_Paint);
			this.c1Chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Chart1_MouseDown);
			this.c1Chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1Chart1_MouseMove);
			this.c1Chart1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.c1Chart1_MouseUp);
			// 
			// MenuClear
			// 
			this.MenuClear.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClear});
			this.MenuClear.Name = "MenuClear";
			this.MenuClear.Size = new System.Drawing.Size(102, 26);
			this.MenuClear.Text = "Clear";
			// 
			// mnuClear
			// 
			this.mnuClear.Name = "mnuClear";
			this.mnuClear.Size = new System.Drawing.Size(101, 22);
			this.mnuClear.Text = "Clear";
			this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.hScrollBar1);
			this.groupBox1.Controls.Add(this.lblDataCoord);
			this.groupBox1.Controls.Add(this.cmdSave);
			this.groupBox1.Controls.Add(this.cmbGrid);
			this.groupBox1.Controls.Add(this.cmdClear);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmbStyle);
			this.groupBox1.Controls.Add(this.lblClient);
			this.groupBox1.Controls.Add(this.txtSymbol);
			this.groupBox1.Controls.Add(this.cmdRefresh);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1014, 29);
			this.groupBox1.TabIndex = 20;
			// 
			// lblDataCoord
			// 
			this.lblDataCoord.AutoSize = true;
			this.lblDataCoord.Location = new System.Drawing.Point(730, 7);
			this.lblDataCoord.Name = "lblDataCoord";
			this.lblDataCoord.Size = new System.Drawing.Size(35, 13);
			this.lblDataCoord.TabIndex = 29;
			this.lblDataCoord.Text = "label3";
			// 
			// cmdSave
			// 
			this.cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSave.Location = new System.Drawing.Point(579, 3);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(75, 21);
			this.cmdSave.TabIndex = 28;
			this.cmdSave.Text = "Save";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmbGrid
			// 
			this.cmbGrid.FormattingEnabled = true;
			this.cmbGrid.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
			this.cmbGrid.Location = new System.Drawing.Point(679, 3);
			this.cmbGrid.Name = "cmbGrid";
			this.cmbGrid.Size = new System.Drawing.Size(45, 21);
			this.cmbGrid.TabIndex = 22;
			this.cmbGrid.SelectedIndexChanged += new System.EventHandler(this.cmbGrid_SelectedIndexChanged);
			// 
			// cmdClear
			// 
			this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClear.Location = new System.Drawing.Point(580, 4);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(75, 21);
			this.cmdClear.TabIndex = 27;
			this.cmdClear.Text = "&Clear";
			this.cmdClear.UseVisualStyleBackColor = true;
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(231, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 13);
			this.label2.TabIndex = 25;
			this.label2.Text = "Presentation";
			// 
			// comboBox1
			// 
			this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
            "GRAPH",
            "PRICE"});
			this.comboBox1.Location = new System.Drawing.Point(319, 3);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(70, 21);
			this.comboBox1.TabIndex = 22;
			this.comboBox1.Text = "GRAPH";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(399, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 24;
			this.label1.Text = "Style";
			// 
			// cmbStyle
			// 
			this.cmbStyle.FormattingEnabled = true;
			this.cmbStyle.Location = new System.Drawing.Point(444, 3);
			this.cmbStyle.Name = "cmbStyle";
			this.cmbStyle.Size = new System.Drawing.Size(115, 21);
			this.cmbStyle.TabIndex = 23;
			this.cmbStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbStyle_DrawItem);
			this.cmbStyle.SelectedIndexChanged += new System.EventHandler(this.cmbStyle_SelectedIndexChanged);
			// 
			// lblClient
			// 
			this.lblClient.AutoSize = true;
			this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblClient.Location = new System.Drawing.Point(41, 6);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(47, 13);
			this.lblClient.TabIndex = 22;
			this.lblClient.Text = "Symbol";
			// 
			// txtSymbol
			// 
			this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSymbol.Location = new System.Drawing.Point(91, 3);
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Size = new System.Drawing.Size(71, 20);
			this.txtSymbol.TabIndex = 16;
			this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSymbol_KeyPress);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdRefresh.Location = new System.Drawing.Point(163, 3);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(66, 21);
			this.cmdRefresh.TabIndex = 17;
			this.cmdRefresh.Text = "&Refresh";
			this.cmdRefresh.UseVisualStyleBackColor = true;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// comboImageList
			// 
			this.comboImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("comboImageList.ImageStream")));
			this.comboImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.comboImageList.Images.SetKeyName(0, "LINE");
			this.comboImageList.Images.SetKeyName(1, "OHLC");
			this.comboImageList.Images.SetKeyName(2, "CANDLE");
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point(6, 5);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(35, 17);
			this.hScrollBar1.TabIndex = 30;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// GraphHistory
			// 
			this.AcceptButton = this.cmdRefresh;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1014, 504);
			this.Controls.Add(this.c1Chart1);
			this.Controls.Add(this.grdClientList);
			this.Controls.Add(this.groupBox1);
			this.Name = "GraphHistory";
			this.Text = "History Graph";
			this.Load += new System.EventHandler(this.GraphHistory_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			this.MenuClear.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
