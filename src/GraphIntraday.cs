/*
 * Shows a symbol's intraday trades in a docked window, either as a chart of prices over volume
 * bars or as a grid of time, price and traded quantity. A refresh (button, Enter key, timer tick
 * or setSymbol) sends a request through Me.send. The reply reaches update, which turns cumulative
 * volume into per-trade volume and fills the grid and the parallel price and time lists. It then
 * sets the axes (InitChart2), loads the volume series (SetupChartData) and the price series
 * (setData), and picks the visible view. Left-button drags on the chart draw straight lines that
 * are kept and repainted until cleared.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Collections;
using C1.Win.C1Chart;

namespace Selvaria
{
	public class GraphIntraday : BaseClassDocking
	{
		/// <summary>
		/// Parallel lists where index i of each describes the same trade. SetupChartData appends to
		/// them, so update must clear them first or old trades would stay in the chart.
		/// </summary>
		ArrayList chartDates = new ArrayList();
		ArrayList arrHi = new ArrayList();
		ArrayList arrLo = new ArrayList();
		ArrayList arrOpen = new ArrayList();
		ArrayList arrClose = new ArrayList();
		ArrayList arrVolumn = new ArrayList();
		Hashtable ChartType = new Hashtable();
		/// <summary>
		/// Start and current end of the line being dragged; points1 and points2 hold the start and
		/// end of each finished line at the same index.
		/// </summary>
		private Point prevPoint;
		private Point lastPoint;
		List<Point> points1 = new List<Point>();
		List<Point> points2 = new List<Point>();
		private System.ComponentModel.IContainer components;
		private  C1.Win.C1Chart.C1Chart c1Chart1;
		C1.Win.C1Chart.ChartDataSeries series0;
		C1.Win.C1Chart.ChartDataSeries series1;
		private Panel groupBox1;
		/// <summary>
		/// Axis bounds that update sets before it calls InitChart2.
		/// </summary>
		private double pricelow;
		private double pricehigh;
		private long highvol;
		/// <summary>
		/// Parsed by InitChart2 for the X axis range; update replaces them with the first and last
		/// kept trade times.
		/// </summary>
		private string StartTime = "09:00:00";
		private string EndTime = "15:30:00";
		private Label label2;
		private ComboBox comboBox1;
		private Label lblClient;
		private TextBox txtSymbol;
		private Button cmdRefresh;
		private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
		private Button cmdClear;
		private System.Windows.Forms.Timer timer1;
		private double x;
		private double y;
		private CheckBox chkPoint;
		private Button cmdSave;
		private ContextMenuStrip MenuClear;
		private ToolStripMenuItem mnuClear;
		private ToolTip toolTip1;

		private void InitChart2()
		{
            string symbolName = txtSymbol.Text.ToUpper();
            String market = "";
            string header = txtSymbol.Text.ToUpper();
            if (Me.ReturnSymbolDetail(header, out market, out symbolName))
            {
                c1Chart1.Header.Text = txtSymbol.Text.ToUpper();
                header = String.Format("{0} - {1}", txtSymbol.Text, symbolName);
            }
			// Widens a flat range so the axis and UnitMajor are not zero: low and high both 100
			// become 99 and 101, giving a major unit of 0.4.
			if (pricelow == pricehigh)
			{
				pricelow--;
				pricehigh++;
			}
            c1Chart1.Header.Text = header;
			c1Chart1.ChartArea.AxisY.Min = pricelow;
			c1Chart1.ChartArea.AxisY.Max = pricehigh;
			c1Chart1.ChartArea.AxisY2.Max = highvol;
			c1Chart1.ChartArea.AxisY2.Min = 0;
			double time1 = System.DateTime.Parse(StartTime).ToOADate();
			// Pads the end by five minutes so the last trade is not drawn on the edge: an end of
			// 15:30:00 gives an axis ending at 15:35.
			double time2 = System.DateTime.Parse(EndTime).AddMinutes(5).ToOADate();
			c1Chart1.ChartArea.AxisX.Min = time1;
			c1Chart1.ChartArea.AxisX.Max = time2;
			// Divides the price range into five major steps.
			c1Chart1.ChartArea.AxisY.UnitMajor = (pricehigh - pricelow) / 5;	
		}

		/// <summary>
		/// Sets up both chart groups once. Group 0 is an XY plot carrying the price series with
		/// hi-lo options, and group 1 draws volume as bars. It needs the controls that
		/// InitializeComponent creates.
		/// </summary>
		private void InitChart()
		{
			c1Chart1.ChartArea.AxisX.Thickness = 1;
			c1Chart1.ChartArea.AxisX.AnnoFormat = FormatEnum.DateManual;
			c1Chart1.ChartArea.AxisX.AnnoFormatString = "HH:mm";
			c1Chart1.ChartArea.AxisX.GridMajor.Color = System.Drawing.Color.DarkGray;
			c1Chart1.ChartArea.AxisX.GridMajor.Pattern = C1.Win.C1Chart.LinePatternEnum.Dash;
			c1Chart1.ChartArea.AxisX.GridMajor.Visible = true;
			c1Chart1.ChartArea.AxisX.Compass = C1.Win.C1Chart.CompassEnum.South;
			
			c1Chart1.ChartArea.AxisY.Thickness = 1;
			c1Chart1.ChartArea.AxisY.AnnoFormat = FormatEnum.NumericGeneral;
			c1Chart1.ChartArea.AxisY.GridMajor.Color = System.Drawing.Color.DarkGray;
			c1Chart1.ChartArea.AxisY.GridMajor.Pattern = C1.Win.C1Chart.LinePatternEnum.Solid;
			c1Chart1.ChartArea.AxisY.GridMajor.Visible = true;
			c1Chart1.ChartArea.AxisY.Text = "Price (Rs.)";

			c1Chart1.ChartArea.AxisY2.Thickness = 1;
			c1Chart1.ChartArea.AxisY2.Min = 0;			
			c1Chart1.ChartArea.AxisY2.Text = "Volume";
			c1Chart1.ChartArea.AxisY2.Visible = true;

			c1Chart1.ChartArea.PlotArea.Boxed = true;

			c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
			c1Chart1.ChartGroups[0].ChartData.SeriesList.RemoveAll();
			
			c1Chart1.ChartGroups[0].HiLoData.FillTransparent = false ;
			c1Chart1.ChartGroups[0].HiLoData.FillFalling = true;
			c1Chart1.ChartGroups[0].HiLoData.ShowOpen = true;
			c1Chart1.ChartGroups[0].HiLoData.ShowClose = true;
			series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			series0.LineStyle.Color = Color.Green;
			series0.SymbolStyle.Color = Color.Green;

			c1Chart1.ChartGroups[1].ChartType = Chart2DTypeEnum.Bar;
			c1Chart1.ChartGroups[1].ChartData.SeriesList.RemoveAll();
			series1 = c1Chart1.ChartGroups[1].ChartData.SeriesList.AddNewSeries();
			series1.LineStyle.Color = Color.FromArgb(40, Color.Blue);
			
			// Leaves group 0 holding one fresh, empty series0; setData replaces it the same way on
			// each update.
			c1Chart1.ChartGroups[0].ChartData.SeriesList.Remove(series0);
			series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
		}

		
		/// <summary>
		/// VOLUME is cumulative, so each row's traded quantity is its difference from the previous
		/// row, and rows with no increase are skipped. Cumulative values 100, 100, 250 keep the
		/// first and third rows, with 100 and 150. Each kept trade stores its one price as open,
		/// high, low and close.
		/// </summary>
		private void SetupChartData(DataRow[] oDataRow)
		{
			if (series0 == null)
				return;
			int lastVol = 0;
			for (int i = 0; i < oDataRow.Length; i++)
			{
				int vol = 0;
				int iVol = Convert.ToInt32(oDataRow[i]["VOLUME"]);
				vol = iVol - lastVol;
				if (vol > 0)
				{
					arrOpen.Add(double.Parse(oDataRow[i]["PRICE"].ToString()));
					arrHi.Add(double.Parse(oDataRow[i]["PRICE"].ToString()));
					arrLo.Add(double.Parse(oDataRow[i]["PRICE"].ToString()));
					arrClose.Add(double.Parse(oDataRow[i]["PRICE"].ToString()));
					chartDates.Add(DateTime.Parse(oDataRow[i]["TIME"].ToString()));
					arrVolumn.Add(double.Parse(vol.ToString()));
				}
				lastVol = iVol;
			}

			series1.X.CopyDataIn((System.DateTime[])chartDates.ToArray(typeof(System.DateTime))); 
			series1.Y.CopyDataIn((double[])arrVolumn.ToArray(typeof(double)));
		}

		/// <summary>
		/// lockObject is held while the form is built, the same lock update takes.
		/// </summary>
		public GraphIntraday(Main me )
		{
			Monitor.Enter(lockObject);
			try
			{
				Me = me;
				InitializeComponent();
				ChartType.Add(0, "0");
				ChartType.Add(1, "8");
				ChartType.Add(2, "9");
				InitChart();
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// type is an index into comboBox1's items: 0 is GRAPH, 1 is PRICE. Setting it raises
		/// SelectedIndexChanged before the data request goes out.
		/// </summary>
		public void setSymbol(string symbol, int type)
		{
			txtSymbol.Text = symbol;
			comboBox1.SelectedIndex = type;
			cmdRefresh_Click(null, null);
		}
		
		/// <summary>
		/// Runs under lockObject. Exceptions from any step are swallowed by the outer catch, but
		/// cmdRefresh is enabled again in every case.
		/// </summary>
		public void update(IntradayGraphData oIntradayGraphData)
		{
			try
			{
				Monitor.Enter(lockObject);
				try
				{
					chartDates.Clear();
					arrHi.Clear();
					arrLo.Clear();
					arrOpen.Clear();
					arrClose.Clear();
					arrVolumn.Clear();

					int volMax = 0;
					int volMin = 100000;
					pricelow = oIntradayGraphData.LowPrice;
					pricehigh = oIntradayGraphData.HighPrice;
					highvol = 0;
					DataRow[] oDataRow = oIntradayGraphData.getData();
					try
					{
						int lastVol = 0;
						int tradeCount = 0;
						bool isFirstTrade = true;
						grdClientList.Rows.Count = oDataRow.Length + 1;
						for (int i = 0; i < oDataRow.Length; i++)
						{
							int iVol = Convert.ToInt32(oDataRow[i]["VOLUME"]);
							int volDiff = iVol - lastVol;
							if (volDiff > 0)
							{
								if (isFirstTrade == true)
								{
									isFirstTrade = false;
									// Only the first kept trade sets StartTime, while EndTime is
									// updated on each kept trade, so it ends as the last one.
									StartTime = oDataRow[i]["TIME"].ToString();
								}
								if (volDiff > volMax)
								{
									volMax = volDiff;
								}
								if (volDiff < volMin)
								{
									volMin = volDiff;
								}
								grdClientList[tradeCount + 1, 0] = oDataRow[i]["TIME"].ToString();
								grdClientList[tradeCount + 1, 1] = oDataRow[i]["PRICE"].ToString();
								grdClientList[tradeCount + 1, 2] = volDiff;
								tradeCount++;
								EndTime = oDataRow[i]["TIME"].ToString();
							}
							lastVol = iVol;
						}
						grdClientList.Rows.Count = tradeCount + 1;
					}
					catch (Exception ec)
					{
						ec.ToString();
					}
					// Gives the volume axis 30% headroom: a largest trade of 1000 gives a maximum
					// of 1300.
					highvol = (long)(volMax * 1.3);
					InitChart2();
					SetupChartData(oDataRow);
					setData();
					// Reapplies the combo choice so the chart or grid visibility matches it after
					// the new data arrives.
					comboBox1_SelectedIndexChanged(null, null);
				}
				finally
				{
					Monitor.Exit(lockObject);
				}
			}
			catch
			{ 
			}
			cmdRefresh.Enabled = true;
		}

		public string getSymbol()
		{
			return txtSymbol.Text;
		}

		/// <summary>
		/// Sends nothing when the trimmed symbol is empty. The count sent is taken from the shared
		/// container's entry for the symbol, or 0 when there is none.
		/// </summary>
		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			cmdRefresh.Enabled = false;
			txtSymbol.Text = txtSymbol.Text.Trim();
			String symbol = txtSymbol.Text;
			this.Text = "Graph Intraday - " + symbol;

			if (txtSymbol.Text != "")
			{
				int maxCount = 0;
				if (Main.oIntradayDataContainer.ContainsKey(symbol))
				{
					maxCount = Main.oIntradayDataContainer[symbol].getMaxCount();
				}
				Me.send(string.Format("~CINTRA|{0}|{1}$", symbol, maxCount));
			}
			cmdRefresh.Enabled = true;
		}

		/// <summary>
		/// Swaps in a new series0 and loads high, low, open and close into Y, Y1, Y2 and Y3. The
		/// four values are equal for each trade, so each point is a single price.
		/// </summary>
		private void setData()
		{
			c1Chart1.ChartGroups[0].ChartData.SeriesList.Remove(series0);
			series0 = c1Chart1.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			c1Chart1.ChartGroups[0].HiLoData.FillTransparent = true;
			c1Chart1.ChartGroups[0].HiLoData.FillFalling = false;

			series0.X.CopyDataIn((DateTime[])chartDates.ToArray(typeof(System.DateTime)));
			series0.Y.CopyDataIn((double[])arrHi.ToArray(typeof(double)));
			series0.Y1.CopyDataIn((double[])arrLo.ToArray(typeof(double)));
			series0.Y2.CopyDataIn((double[])arrOpen.ToArray(typeof(double)));
			series0.Y3.CopyDataIn((double[])arrClose.ToArray(typeof(double)));
			series0.LineStyle.Color = Color.Blue;
			series0.LineStyle.Thickness = 1;
			series0.SymbolStyle.Color = Color.Chocolate;
			series0.SymbolStyle.Size = 3;
			if (chkPoint.Checked)
			{
				series0.SymbolStyle.Shape = SymbolShapeEnum.Box;
			}
			else
			{
				series0.SymbolStyle.Shape = SymbolShapeEnum.None;
			}
		}

		/// <summary>
		/// Only the exact text "GRAPH" shows the chart; any other text, including empty, shows the
		/// grid.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBox1.Text == "GRAPH")
			{
				c1Chart1.Visible = true;
				c1Chart1.Dock = DockStyle.Fill;
				grdClientList.Visible = false;
			}
			else
			{
				grdClientList.Visible = true;
				grdClientList.Dock = DockStyle.Fill;
				c1Chart1.Visible = false;
			}
		}

		/// <summary>
		/// Enter refreshes and is then suppressed like any other key outside the allowed set:
		/// letters, digits, backspace (8), '-', '\\' and '/'.
		/// </summary>
		private void txtSymbol_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				cmdRefresh_Click(null, null);
			}
			if (((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')) || ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) || ((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 8) || (e.KeyChar == '-') || (e.KeyChar == '\\') || (e.KeyChar == '/'))
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Resets the line being dragged to (0,0), so Paint then draws only a zero-length line
		/// there.
		/// </summary>
		private void cmdClear_Click(object sender, EventArgs e)
		{
			points1.Clear();
			points2.Clear();
			prevPoint.X = 0;
			prevPoint.Y = 0;
			lastPoint.X = 0;
			lastPoint.Y = 0;
			c1Chart1.Invalidate();
		}

		private void c1Chart1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				prevPoint = e.Location;
				// A click without a drag then stores a line of no length.
				lastPoint = e.Location;
			}

		}

		private void c1Chart1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Draws straight onto the control for instant feedback; the Invalidate below makes
				// Paint redraw the same line properly.
				Graphics g = this.c1Chart1.CreateGraphics();
				Pen p = new Pen(Color.Blue, 0.5f);
				g.DrawLine(p, prevPoint.X, prevPoint.Y, e.X, e.Y);
				p.Dispose();
				g.Dispose();
				lastPoint.X = e.X;
				lastPoint.Y = e.Y;
				c1Chart1.Invalidate();
			}
		}

		private void c1Chart1_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Adds to both lists together so they stay the same length, which the Paint loop
				// depends on.
				points1.Add(prevPoint);
				points2.Add(lastPoint);
				c1Chart1.Invalidate();
			}
		}

		/// <summary>
		/// Draws in client pixel coordinates after the chart paints, so the lines stay in place on
		/// screen when the axes change.
		/// </summary>
		private void c1Chart1_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Pen p = new Pen(Color.Blue, 0.5f);
			g.DrawLine(p, prevPoint.X, prevPoint.Y, lastPoint.X, lastPoint.Y);
			p.Dispose();

			for (int i = 0; i < points1.Count; i++)
			{
				Graphics g1 = e.Graphics;
				Pen p1 = new Pen(Color.Blue, 0.5f);
				g1.DrawLine(p1, points1[i].X, points1[i].Y, points2[i].X, points2[i].Y);
				p1.Dispose();
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			cmdRefresh_Click(null, null);
		}

		/// <summary>
		/// Changes only the current series0; setData applies the same rule to each new series.
		/// </summary>
		private void chkPoint_CheckedChanged(object sender, EventArgs e)
		{
			if (chkPoint.Checked)
			{
				series0.SymbolStyle.Shape = SymbolShapeEnum.Box;
			}
			else
			{
				series0.SymbolStyle.Shape = SymbolShapeEnum.None;
			}
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			// The default file name is the symbol followed by ".csv".
			dlg.FileName = txtSymbol.Text + ".csv";
			dlg.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				grdClientList.SaveGrid(dlg.FileName, C1.Win.C1FlexGrid.FileFormatEnum.TextComma, true);
			}
			dlg.Dispose();
		}

		private void groupBox1_Paint(object sender, PaintEventArgs e)
		{
			Main.setGradient(sender, e);
		}

		private void c1Chart1_MouseLeave(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Same reset as cmdClear_Click, reached from the chart's context menu.
		/// </summary>
		private void mnuClear_Click(object sender, EventArgs e)
		{
			points1.Clear();
			points2.Clear();
			prevPoint.X = 0;
			prevPoint.Y = 0;
			lastPoint.X = 0;
			lastPoint.Y = 0;
            c1Chart1.Invalidate();
		}

		private void GraphIntraday_Load(object sender, EventArgs e)
		{
			// Copies cmdRefresh's colors to the other buttons after setLoginRights has run with
			// it.
			setLoginRights(null, cmdRefresh);
			cmdClear.BackColor = cmdRefresh.BackColor;
			cmdClear.ForeColor = cmdRefresh.ForeColor;
			cmdSave.BackColor = cmdRefresh.BackColor;
			cmdSave.ForeColor = cmdRefresh.ForeColor;
			c1Chart1.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
			c1Chart1.ChartArea.Margins.Top = 1;
			c1Chart1.ChartArea.Margins.Bottom = 1;
			c1Chart1.ChartArea.Margins.Left = 1;
			c1Chart1.ChartArea.Margins.Right = 1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphIntraday));
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.MenuClear = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.cmdSave = new System.Windows.Forms.Button();
			this.chkPoint = new System.Windows.Forms.CheckBox();
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.lblClient = new System.Windows.Forms.Label();
			this.txtSymbol = new System.Windows.Forms.TextBox();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			this.MenuClear.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
			this.SuspendLayout();
			// 
			// c1Chart1
			// 
			this.c1Chart1.BackColor = System.Drawing.Color.White;
			this.c1Chart1.ContextMenuStrip = this.MenuClear;
			this.c1Chart1.DataSource = null;
			this.c1Chart1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1Chart1.Location = new System.Drawing.Point(0, 30);
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			this.c1Chart1.Size = new System.Drawing.Size(721, 475);
			this.c1Chart1.TabIndex = 23;
			this.c1Chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.c1Chart1_Paint);
			this.c1Chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1Chart1_MouseDown);
			this.c1Chart1.MouseLeave += new System.EventHandler(this.c1Chart1_MouseLeave);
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
			this.groupBox1.Controls.Add(this.cmdSave);
			this.groupBox1.Controls.Add(this.chkPoint);
			this.groupBox1.Controls.Add(this.cmdClear);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.lblClient);
			this.groupBox1.Controls.Add(this.txtSymbol);
			this.groupBox1.Controls.Add(this.cmdRefresh);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(721, 30);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
			// 
			// cmdSave
			// 
			this.cmdSave.BackColor = System.Drawing.Color.Transparent;
			this.cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSave.Location = new System.Drawing.Point(423, 5);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(46, 21);
			this.cmdSave.TabIndex = 28;
			this.cmdSave.Text = "&Save";
			this.cmdSave.UseVisualStyleBackColor = false;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// chkPoint
			// 
			this.chkPoint.AutoSize = true;
			this.chkPoint.Checked = true;
			this.chkPoint.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkPoint.ForeColor = System.Drawing.Color.Chocolate;
			this.chkPoint.Location = new System.Drawing.Point(479, 10);
			this.chkPoint.Name = "chkPoint";
			this.chkPoint.Size = new System.Drawing.Size(12, 11);
			this.chkPoint.TabIndex = 27;
			this.chkPoint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chkPoint.UseVisualStyleBackColor = true;
			this.chkPoint.CheckedChanged += new System.EventHandler(this.chkPoint_CheckedChanged);
			// 
			// cmdClear
			// 
			this.cmdClear.BackColor = System.Drawing.Color.Transparent;
			this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClear.Location = new System.Drawing.Point(370, 5);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(46, 21);
			this.cmdClear.TabIndex = 26;
			this.cmdClear.Text = "&Clear";
			this.cmdClear.UseVisualStyleBackColor = false;
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(207, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(78, 13);
			this.label2.TabIndex = 25;
			this.label2.Text = "Presentation";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
            "GRAPH",
            "PRICE"});
			this.comboBox1.Location = new System.Drawing.Point(295, 5);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(70, 21);
			this.comboBox1.TabIndex = 22;
			this.comboBox1.Text = "GRAPH";
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// lblClient
			// 
			this.lblClient.AutoSize = true;
			this.lblClient.BackColor = System.Drawing.Color.Transparent;
			this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblClient.Location = new System.Drawing.Point(6, 9);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(47, 13);
			this.lblClient.TabIndex = 22;
			this.lblClient.Text = "Symbol";
			// 
			// txtSymbol
			// 
			this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSymbol.Location = new System.Drawing.Point(63, 5);
			this.txtSymbol.Name = "txtSymbol";
			this.txtSymbol.Size = new System.Drawing.Size(71, 20);
			this.txtSymbol.TabIndex = 16;
			this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSymbol_KeyPress);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
			this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdRefresh.Location = new System.Drawing.Point(144, 5);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(59, 21);
			this.cmdRefresh.TabIndex = 17;
			this.cmdRefresh.Text = "&Refresh";
			this.cmdRefresh.UseVisualStyleBackColor = false;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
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
			this.grdClientList.Location = new System.Drawing.Point(0, 30);
			this.grdClientList.Name = "grdClientList";
			this.grdClientList.Rows.Count = 2;
			this.grdClientList.ScrollTips = true;
			this.grdClientList.ShowCursor = true;
			this.grdClientList.Size = new System.Drawing.Size(721, 475);
			this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
			this.grdClientList.TabIndex = 24;
			// 
			// timer1
			// 
			this.timer1.Interval = 5000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// GraphIntraday
			// 
			this.AcceptButton = this.cmdRefresh;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(721, 505);
			this.Controls.Add(this.c1Chart1);
			this.Controls.Add(this.grdClientList);
			this.Controls.Add(this.groupBox1);
			this.Name = "GraphIntraday";
			this.Text = "GraphIntraday";
			this.Load += new System.EventHandler(this.GraphIntraday_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			this.MenuClear.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
