using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    public partial class Main : Form
    {
        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused child. TransparencyKey
        /// WhiteSmoke makes any area painted exactly that colour see-through.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblLoginID = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblClientCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblClock = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblIdle = new System.Windows.Forms.ToolStripStatusLabel();
            this.oLedBulb = new Selvaria.LedBulb();
            this.lblMktStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogin1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChgPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarketWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIndexWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNav = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMsg1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMBO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMBP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTop25 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNDMSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOutStanding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoCanceledOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenOrders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTradeLog = new System.Windows.Forms.ToolStripMenuItem();
            this.nmuTradingSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHolding1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSymbolPortfolio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetEquity1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTradeMarginEq = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.munSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSymbolSumm = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEntitDist = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccountLgr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryTrades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClientAtAisk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashWithdrawal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWaterFall = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPriceList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuServices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoldingColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTickerVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MnuRestSaveData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTrade = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLbuyMTS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLbuyMF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuChange = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdvBuyOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvSellOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvLBuyOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvSSellOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNDM = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNDMOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNDMRequest = new System.Windows.Forms.ToolStripMenuItem();
            this.nmuNDMOutStanding = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTradeRectification = new System.Windows.Forms.ToolStripMenuItem();
            this.nmuTradeModification = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIntradayGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvanceGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGraphFunda = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalytics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXPriceCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShortcutKeys = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMktWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipSell = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipChg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipExecuted = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipOutstanding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipHolding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipNetEq = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipWebClient = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipAnalytics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipIntraday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTipAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.stripIndex = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Spacer01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSymbol = new System.Windows.Forms.ToolStripSplitButton();
            this.Spacer04 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCurr = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblChg = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblHigh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblHighChg = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLow = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLowChg = new System.Windows.Forms.ToolStripStatusLabel();
            this.Spacer02 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblVolume = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAvg = new System.Windows.Forms.ToolStripStatusLabel();
            this.Spacer05 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblINC = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDEC = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUnChg = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpLogin = new System.Windows.Forms.Panel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblLoginTitle = new System.Windows.Forms.Label();
            this.lblDontHaveAccount = new System.Windows.Forms.LinkLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.chkServer = new System.Windows.Forms.CheckBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lblForgotPwd = new System.Windows.Forms.LinkLabel();
            this.Cross = new System.Windows.Forms.Button();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.cmdLogin = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblTicker = new System.Windows.Forms.Label();
            this.panelTicker = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.grpForgotPwd = new System.Windows.Forms.Panel();
            this.txtFPMobile = new System.Windows.Forms.TextBox();
            this.lblFPTitle = new System.Windows.Forms.Label();
            this.txtFPEmail = new System.Windows.Forms.TextBox();
            this.lblFPMessage = new System.Windows.Forms.Label();
            this.cmdBack1 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdPwdRequest = new System.Windows.Forms.Button();
            this.txtFPUserID = new System.Windows.Forms.TextBox();
            this.txtFPServer = new System.Windows.Forms.TextBox();
            this.txtFPCNIC = new System.Windows.Forms.TextBox();
            this.backgroundFP = new System.ComponentModel.BackgroundWorker();
            this.grpBackLogo = new System.Windows.Forms.Panel();
            this.grpSignup = new System.Windows.Forms.Panel();
            this.txtSUCountry = new System.Windows.Forms.TextBox();
            this.txtSUMobile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSUCity = new System.Windows.Forms.TextBox();
            this.lblSUMessage = new System.Windows.Forms.Label();
            this.cmdBack2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.cmdSignSubmit = new System.Windows.Forms.Button();
            this.txtSUName = new System.Windows.Forms.TextBox();
            this.txtSUServer = new System.Windows.Forms.TextBox();
            this.txtSUEmail = new System.Windows.Forms.TextBox();
            this.backGroundLogo = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.stripIndex.SuspendLayout();
            this.grpLogin.SuspendLayout();
            this.grpServer.SuspendLayout();
            this.panelTicker.SuspendLayout();
            this.grpForgotPwd.SuspendLayout();
            this.grpBackLogo.SuspendLayout();
            this.grpSignup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLoginID,
            this.lblClientCount,
            this.lblClock,
            this.lblIdle,
            this.oLedBulb,
            this.lblMktStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 642);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1103, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.statusStrip2_Paint);
            // 
            // lblLoginID
            // 
            this.lblLoginID.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginID.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.Size = new System.Drawing.Size(319, 17);
            this.lblLoginID.Spring = true;
            this.lblLoginID.Text = "  ";
            this.lblLoginID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClientCount
            // 
            this.lblClientCount.BackColor = System.Drawing.Color.Transparent;
            this.lblClientCount.Name = "lblClientCount";
            this.lblClientCount.Size = new System.Drawing.Size(16, 17);
            this.lblClientCount.Text = "   ";
            // 
            // lblClock
            // 
            this.lblClock.BackColor = System.Drawing.Color.Transparent;
            this.lblClock.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new System.Drawing.Size(319, 17);
            this.lblClock.Spring = true;
            this.lblClock.Text = "00:00:00";
            // 
            // lblIdle
            // 
            this.lblIdle.BackColor = System.Drawing.Color.Transparent;
            this.lblIdle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblIdle.Name = "lblIdle";
            this.lblIdle.Size = new System.Drawing.Size(319, 17);
            this.lblIdle.Spring = true;
            this.lblIdle.Text = "Idle Time : 0";
            this.lblIdle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // oLedBulb
            // 
            this.oLedBulb.Color = System.Drawing.Color.Red;
            this.oLedBulb.Name = "oLedBulb";
            this.oLedBulb.On = true;
            this.oLedBulb.Size = new System.Drawing.Size(26, 20);
            this.oLedBulb.Text = "     ";
            this.oLedBulb.Click += new System.EventHandler(this.oLedBulb_Click);
            // 
            // lblMktStatus
            // 
            this.lblMktStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblMktStatus.Name = "lblMktStatus";
            this.lblMktStatus.Size = new System.Drawing.Size(88, 17);
            this.lblMktStatus.Text = "No Connection";
            this.lblMktStatus.TextChanged += new System.EventHandler(this.lblMktStatus_TextChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuMonitor,
            this.mnuServices,
            this.mnuTrade,
            this.mnuNDM,
            this.mnuGraph,
            this.mnuHelp,
            this.mnuMktWatch,
            this.mnuClock,
            this.mnuTipBuy,
            this.mnuTipSell,
            this.mnuTipChg,
            this.mnuTipCancel,
            this.mnuTipExecuted,
            this.mnuTipOutstanding,
            this.mnuTipHolding,
            this.mnuTipNetEq,
            this.mnuTipWebClient,
            this.mnuTipAnalytics,
            this.mnuTipIntraday,
            this.mnuTipHistory,
            this.mnuTipAdvance});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(1103, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuStrip1_Paint);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLogin1,
            this.mnuLock,
            this.toolStripMenuItem1,
            this.mnuChgPwd,
            this.toolStripMenuItem2,
            this.mnuExit1});
            this.mnuFile.Image = ((System.Drawing.Image)(resources.GetObject("mnuFile.Image")));
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(53, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuLogin1
            // 
            this.mnuLogin1.Image = ((System.Drawing.Image)(resources.GetObject("mnuLogin1.Image")));
            this.mnuLogin1.Name = "mnuLogin1";
            this.mnuLogin1.Size = new System.Drawing.Size(196, 22);
            this.mnuLogin1.Text = "&Login";
            this.mnuLogin1.Click += new System.EventHandler(this.mnuLogin1_Click);
            // 
            // mnuLock
            // 
            this.mnuLock.Enabled = false;
            this.mnuLock.Image = ((System.Drawing.Image)(resources.GetObject("mnuLock.Image")));
            this.mnuLock.Name = "mnuLock";
            this.mnuLock.Size = new System.Drawing.Size(196, 22);
            this.mnuLock.Text = "Lock";
            this.mnuLock.Click += new System.EventHandler(this.mnuLock_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuChgPwd
            // 
            this.mnuChgPwd.Enabled = false;
            this.mnuChgPwd.Image = ((System.Drawing.Image)(resources.GetObject("mnuChgPwd.Image")));
            this.mnuChgPwd.Name = "mnuChgPwd";
            this.mnuChgPwd.Size = new System.Drawing.Size(196, 22);
            this.mnuChgPwd.Text = "&Change Password / Pin";
            this.mnuChgPwd.Click += new System.EventHandler(this.mnuChgPwd_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuExit1
            // 
            this.mnuExit1.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit1.Image")));
            this.mnuExit1.Name = "mnuExit1";
            this.mnuExit1.Size = new System.Drawing.Size(196, 22);
            this.mnuExit1.Text = "E&xit";
            this.mnuExit1.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuMonitor
            // 
            this.mnuMonitor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMarketWatch,
            this.mnuIndexWatch,
            this.mnuNav,
            this.mnuMsg1,
            this.mnuMBO,
            this.mnuMBP,
            this.mnuTop25,
            this.mnuNDMSummary,
            this.toolStripMenuItem3,
            this.mnuOutStanding,
            this.mnuAutoCanceledOrder,
            this.mnuOpenOrders,
            this.mnuTradeLog,
            this.nmuTradingSummary,
            this.toolStripMenuItem8,
            this.mnuHolding1,
            this.mnuSymbolPortfolio,
            this.mnuNetEquity1,
            this.mnuTradeMarginEq,
            this.mnuNetPosition,
            this.mnuOpenPosition,
            this.toolStripMenuItem5,
            this.munSearch,
            this.mnuSymbolSumm,
            this.mnuEntitDist,
            this.mnuClientList,
            this.mnuStatement,
            this.mnuClientInfo,
            this.mnuClientAtAisk,
            this.mnuCashWithdrawal,
            this.mnuWaterFall,
            this.mnuPriceList});
            this.mnuMonitor.Enabled = false;
            this.mnuMonitor.Image = ((System.Drawing.Image)(resources.GetObject("mnuMonitor.Image")));
            this.mnuMonitor.Name = "mnuMonitor";
            this.mnuMonitor.Size = new System.Drawing.Size(78, 20);
            this.mnuMonitor.Text = "&Mon&itor";
            // 
            // mnuMarketWatch
            // 
            this.mnuMarketWatch.Name = "mnuMarketWatch";
            this.mnuMarketWatch.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.mnuMarketWatch.Size = new System.Drawing.Size(262, 22);
            this.mnuMarketWatch.Text = "&Market Watch";
            this.mnuMarketWatch.Click += new System.EventHandler(this.mnuRegular_Click);
            // 
            // mnuIndexWatch
            // 
            this.mnuIndexWatch.Name = "mnuIndexWatch";
            this.mnuIndexWatch.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
            this.mnuIndexWatch.Size = new System.Drawing.Size(262, 22);
            this.mnuIndexWatch.Text = "Index Watch";
            this.mnuIndexWatch.Click += new System.EventHandler(this.mnuIndex_Click);
            // 
            // mnuNav
            // 
            this.mnuNav.Name = "mnuNav";
            this.mnuNav.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.mnuNav.Size = new System.Drawing.Size(262, 22);
            this.mnuNav.Text = "ETF\'s NAV";
            this.mnuNav.Click += new System.EventHandler(this.nmuNav_Click);
            // 
            // mnuMsg1
            // 
            this.mnuMsg1.Image = ((System.Drawing.Image)(resources.GetObject("mnuMsg1.Image")));
            this.mnuMsg1.Name = "mnuMsg1";
            this.mnuMsg1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M;
            this.mnuMsg1.Size = new System.Drawing.Size(262, 22);
            this.mnuMsg1.Text = "Message Window";
            this.mnuMsg1.Click += new System.EventHandler(this.mnuMsg_Click);
            // 
            // mnuMBO
            // 
            this.mnuMBO.Image = ((System.Drawing.Image)(resources.GetObject("mnuMBO.Image")));
            this.mnuMBO.Name = "mnuMBO";
            this.mnuMBO.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1;
            this.mnuMBO.Size = new System.Drawing.Size(262, 22);
            this.mnuMBO.Text = "Market By Order (MBO)";
            this.mnuMBO.Click += new System.EventHandler(this.mnuMBO_Click);
            // 
            // mnuMBP
            // 
            this.mnuMBP.Image = ((System.Drawing.Image)(resources.GetObject("mnuMBP.Image")));
            this.mnuMBP.Name = "mnuMBP";
            this.mnuMBP.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F2;
            this.mnuMBP.Size = new System.Drawing.Size(262, 22);
            this.mnuMBP.Text = "Market By Price (MBP)";
            this.mnuMBP.Click += new System.EventHandler(this.mnuMBP_Click);
            // 
            // mnuTop25
            // 
            this.mnuTop25.Name = "mnuTop25";
            this.mnuTop25.Size = new System.Drawing.Size(262, 22);
            this.mnuTop25.Text = "&Top 25";
            this.mnuTop25.Click += new System.EventHandler(this.mnuTop25_Click);
            // 
            // mnuNDMSummary
            // 
            this.mnuNDMSummary.Name = "mnuNDMSummary";
            this.mnuNDMSummary.Size = new System.Drawing.Size(262, 22);
            this.mnuNDMSummary.Text = "Negotiated Deal Summary";
            this.mnuNDMSummary.Click += new System.EventHandler(this.mnuNDMSummary_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(259, 6);
            // 
            // mnuOutStanding
            // 
            this.mnuOutStanding.Name = "mnuOutStanding";
            this.mnuOutStanding.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnuOutStanding.Size = new System.Drawing.Size(262, 22);
            this.mnuOutStanding.Text = "&Outstanding Orders";
            this.mnuOutStanding.Click += new System.EventHandler(this.mnuOutStanding_Click);
            // 
            // mnuAutoCanceledOrder
            // 
            this.mnuAutoCanceledOrder.Name = "mnuAutoCanceledOrder";
            this.mnuAutoCanceledOrder.Size = new System.Drawing.Size(262, 22);
            this.mnuAutoCanceledOrder.Text = "Auto Canceled Order";
            this.mnuAutoCanceledOrder.Click += new System.EventHandler(this.mnuAutoCanceledOrder_Click);
            // 
            // mnuOpenOrders
            // 
            this.mnuOpenOrders.Name = "mnuOpenOrders";
            this.mnuOpenOrders.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F3;
            this.mnuOpenOrders.Size = new System.Drawing.Size(262, 22);
            this.mnuOpenOrders.Text = "Open Orders";
            this.mnuOpenOrders.Click += new System.EventHandler(this.mnuOpenOrders_Click);
            // 
            // mnuTradeLog
            // 
            this.mnuTradeLog.Name = "mnuTradeLog";
            this.mnuTradeLog.ShortcutKeyDisplayString = "";
            this.mnuTradeLog.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F6;
            this.mnuTradeLog.Size = new System.Drawing.Size(262, 22);
            this.mnuTradeLog.Text = "Executed Orders (Tradelog)";
            this.mnuTradeLog.Click += new System.EventHandler(this.mnuTradeLog_Click);
            // 
            // nmuTradingSummary
            // 
            this.nmuTradingSummary.Name = "nmuTradingSummary";
            this.nmuTradingSummary.Size = new System.Drawing.Size(262, 22);
            this.nmuTradingSummary.Text = "&Net Position (Trading Summary)";
            this.nmuTradingSummary.Click += new System.EventHandler(this.nmuTradingSummary_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(259, 6);
            // 
            // mnuHolding1
            // 
            this.mnuHolding1.Name = "mnuHolding1";
            this.mnuHolding1.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuHolding1.Size = new System.Drawing.Size(262, 22);
            this.mnuHolding1.Text = "Portfolio - Client Wise";
            this.mnuHolding1.Click += new System.EventHandler(this.mnuHolding_Click);
            // 
            // mnuSymbolPortfolio
            // 
            this.mnuSymbolPortfolio.Enabled = false;
            this.mnuSymbolPortfolio.Name = "mnuSymbolPortfolio";
            this.mnuSymbolPortfolio.Size = new System.Drawing.Size(262, 22);
            this.mnuSymbolPortfolio.Text = "Portfolio - Symbol Wise";
            this.mnuSymbolPortfolio.Click += new System.EventHandler(this.mnuSymbolPortfolio_Click);
            // 
            // mnuNetEquity1
            // 
            this.mnuNetEquity1.Name = "mnuNetEquity1";
            this.mnuNetEquity1.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.mnuNetEquity1.Size = new System.Drawing.Size(262, 22);
            this.mnuNetEquity1.Text = "Net Equity - Client Wise";
            this.mnuNetEquity1.Click += new System.EventHandler(this.mnuNetEquity_Click);
            // 
            // mnuTradeMarginEq
            // 
            this.mnuTradeMarginEq.Enabled = false;
            this.mnuTradeMarginEq.Name = "mnuTradeMarginEq";
            this.mnuTradeMarginEq.Size = new System.Drawing.Size(262, 22);
            this.mnuTradeMarginEq.Text = "Trade/Margin Equation";
            this.mnuTradeMarginEq.Click += new System.EventHandler(this.mnuTradeMarginEq_Click);
            // 
            // mnuNetPosition
            // 
            this.mnuNetPosition.Name = "mnuNetPosition";
            this.mnuNetPosition.Size = new System.Drawing.Size(262, 22);
            this.mnuNetPosition.Text = "Complete Position";
            this.mnuNetPosition.Click += new System.EventHandler(this.mnuNetPosition_Click);
            // 
            // mnuOpenPosition
            // 
            this.mnuOpenPosition.Name = "mnuOpenPosition";
            this.mnuOpenPosition.Size = new System.Drawing.Size(262, 22);
            this.mnuOpenPosition.Text = "Open Position";
            this.mnuOpenPosition.Click += new System.EventHandler(this.mnuOpenPosition_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(259, 6);
            // 
            // munSearch
            // 
            this.munSearch.Name = "munSearch";
            this.munSearch.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.munSearch.Size = new System.Drawing.Size(262, 22);
            this.munSearch.Text = "Symbol &Search";
            this.munSearch.Click += new System.EventHandler(this.munSearch_Click);
            // 
            // mnuSymbolSumm
            // 
            this.mnuSymbolSumm.Name = "mnuSymbolSumm";
            this.mnuSymbolSumm.Size = new System.Drawing.Size(262, 22);
            this.mnuSymbolSumm.Text = "Symbol Summary";
            this.mnuSymbolSumm.Click += new System.EventHandler(this.mnuSymbolSumm_Click);
            // 
            // mnuEntitDist
            // 
            this.mnuEntitDist.Name = "mnuEntitDist";
            this.mnuEntitDist.Size = new System.Drawing.Size(262, 22);
            this.mnuEntitDist.Text = "Entitlement/ Distribution";
            this.mnuEntitDist.Click += new System.EventHandler(this.mnuEntitDist_Click);
            // 
            // mnuClientList
            // 
            this.mnuClientList.Enabled = false;
            this.mnuClientList.Image = ((System.Drawing.Image)(resources.GetObject("mnuClientList.Image")));
            this.mnuClientList.Name = "mnuClientList";
            this.mnuClientList.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C;
            this.mnuClientList.Size = new System.Drawing.Size(262, 22);
            this.mnuClientList.Text = "&Client Search";
            this.mnuClientList.Click += new System.EventHandler(this.mnuClientList_Click);
            // 
            // mnuStatement
            // 
            this.mnuStatement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAccountLgr,
            this.mnuHistoryTrades});
            this.mnuStatement.Enabled = false;
            this.mnuStatement.Name = "mnuStatement";
            this.mnuStatement.Size = new System.Drawing.Size(262, 22);
            this.mnuStatement.Text = "Client Statements";
            // 
            // mnuAccountLgr
            // 
            this.mnuAccountLgr.Name = "mnuAccountLgr";
            this.mnuAccountLgr.Size = new System.Drawing.Size(158, 22);
            this.mnuAccountLgr.Text = "Account Ledger";
            this.mnuAccountLgr.Click += new System.EventHandler(this.mnuAccountLgr_Click);
            // 
            // mnuHistoryTrades
            // 
            this.mnuHistoryTrades.Name = "mnuHistoryTrades";
            this.mnuHistoryTrades.Size = new System.Drawing.Size(158, 22);
            this.mnuHistoryTrades.Text = "History Trades";
            this.mnuHistoryTrades.Click += new System.EventHandler(this.mnuHistoryTrades_Click);
            // 
            // mnuClientInfo
            // 
            this.mnuClientInfo.Name = "mnuClientInfo";
            this.mnuClientInfo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
            this.mnuClientInfo.Size = new System.Drawing.Size(262, 22);
            this.mnuClientInfo.Text = "Client Information";
            this.mnuClientInfo.Click += new System.EventHandler(this.mnuClientInfo_Click);
            // 
            // mnuClientAtAisk
            // 
            this.mnuClientAtAisk.Enabled = false;
            this.mnuClientAtAisk.Name = "mnuClientAtAisk";
            this.mnuClientAtAisk.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
            this.mnuClientAtAisk.Size = new System.Drawing.Size(262, 22);
            this.mnuClientAtAisk.Text = "Client At Risk";
            this.mnuClientAtAisk.Click += new System.EventHandler(this.mnuClientAtAisk_Click);
            // 
            // mnuCashWithdrawal
            // 
            this.mnuCashWithdrawal.Enabled = false;
            this.mnuCashWithdrawal.Name = "mnuCashWithdrawal";
            this.mnuCashWithdrawal.Size = new System.Drawing.Size(262, 22);
            this.mnuCashWithdrawal.Text = "Payment Request";
            this.mnuCashWithdrawal.Visible = false;
            this.mnuCashWithdrawal.Click += new System.EventHandler(this.mnuCashWithdrawal_Click);
            // 
            // mnuWaterFall
            // 
            this.mnuWaterFall.Name = "mnuWaterFall";
            this.mnuWaterFall.Size = new System.Drawing.Size(262, 22);
            this.mnuWaterFall.Text = "Water Fall Ticker";
            this.mnuWaterFall.Visible = false;
            this.mnuWaterFall.Click += new System.EventHandler(this.mnuWaterFall_Click);
            // 
            // mnuPriceList
            // 
            this.mnuPriceList.Name = "mnuPriceList";
            this.mnuPriceList.Size = new System.Drawing.Size(262, 22);
            this.mnuPriceList.Text = "Price List";
            this.mnuPriceList.Click += new System.EventHandler(this.mnuPriceList_Click);
            //
            // mnuServices
            //
            this.mnuServices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHoldingColor,
            this.mnuTickerVisible,
            this.mnuFullScreen,
            this.toolStripSeparator2,
            this.MnuRestSaveData});
            this.mnuServices.Enabled = false;
            this.mnuServices.Name = "mnuServices";
            this.mnuServices.Size = new System.Drawing.Size(61, 20);
            this.mnuServices.Text = "&Services";
            // 
            // mnuHoldingColor
            // 
            this.mnuHoldingColor.Checked = true;
            this.mnuHoldingColor.CheckOnClick = true;
            this.mnuHoldingColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuHoldingColor.Name = "mnuHoldingColor";
            this.mnuHoldingColor.Size = new System.Drawing.Size(163, 22);
            this.mnuHoldingColor.Text = "Portfolio Color";
            this.mnuHoldingColor.Click += new System.EventHandler(this.mnuChkChange_Click);
            // 
            // mnuTickerVisible
            // 
            this.mnuTickerVisible.Checked = true;
            this.mnuTickerVisible.CheckOnClick = true;
            this.mnuTickerVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuTickerVisible.Name = "mnuTickerVisible";
            this.mnuTickerVisible.Size = new System.Drawing.Size(163, 22);
            this.mnuTickerVisible.Text = "TIcker";
            this.mnuTickerVisible.Click += new System.EventHandler(this.mnuTickerVisible_Click);
            // 
            // mnuFullScreen
            // 
            this.mnuFullScreen.CheckOnClick = true;
            this.mnuFullScreen.Name = "mnuFullScreen";
            this.mnuFullScreen.Size = new System.Drawing.Size(163, 22);
            this.mnuFullScreen.Text = "Full Screen";
            this.mnuFullScreen.Click += new System.EventHandler(this.mnuFullScreen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // MnuRestSaveData
            // 
            this.MnuRestSaveData.Name = "MnuRestSaveData";
            this.MnuRestSaveData.Size = new System.Drawing.Size(163, 22);
            this.MnuRestSaveData.Text = "Reset Saved Data";
            this.MnuRestSaveData.Click += new System.EventHandler(this.MnuRestSaveData_Click);
            // 
            // mnuTrade
            // 
            this.mnuTrade.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBuy,
            this.mnuSell,
            this.mnuLbuyMTS,
            this.mnuLbuyMF,
            this.mnuShort,
            this.mnuChange,
            this.mnuCancel,
            this.toolStripSeparator3,
            this.mnuAdvBuyOrder,
            this.mnuAdvSellOrder,
            this.mnuAdvLBuyOrder,
            this.mnuAdvSSellOrder});
            this.mnuTrade.Enabled = false;
            this.mnuTrade.Image = ((System.Drawing.Image)(resources.GetObject("mnuTrade.Image")));
            this.mnuTrade.Name = "mnuTrade";
            this.mnuTrade.Size = new System.Drawing.Size(63, 20);
            this.mnuTrade.Text = "&Trade";
            // 
            // mnuBuy
            // 
            this.mnuBuy.ForeColor = System.Drawing.Color.Blue;
            this.mnuBuy.Name = "mnuBuy";
            this.mnuBuy.ShortcutKeyDisplayString = "F4";
            this.mnuBuy.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mnuBuy.Size = new System.Drawing.Size(232, 22);
            this.mnuBuy.Tag = "BUY";
            this.mnuBuy.Text = "Buy";
            this.mnuBuy.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuSell
            // 
            this.mnuSell.ForeColor = System.Drawing.Color.Magenta;
            this.mnuSell.Name = "mnuSell";
            this.mnuSell.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuSell.Size = new System.Drawing.Size(232, 22);
            this.mnuSell.Tag = "SELL";
            this.mnuSell.Text = "Sell";
            this.mnuSell.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuLbuyMTS
            // 
            this.mnuLbuyMTS.ForeColor = System.Drawing.Color.Blue;
            this.mnuLbuyMTS.Name = "mnuLbuyMTS";
            this.mnuLbuyMTS.ShortcutKeyDisplayString = "F7";
            this.mnuLbuyMTS.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnuLbuyMTS.Size = new System.Drawing.Size(232, 22);
            this.mnuLbuyMTS.Tag = "LBUY-MTS";
            this.mnuLbuyMTS.Text = "Leverage Buy MTS";
            this.mnuLbuyMTS.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuLbuyMF
            // 
            this.mnuLbuyMF.ForeColor = System.Drawing.Color.Blue;
            this.mnuLbuyMF.Name = "mnuLbuyMF";
            this.mnuLbuyMF.ShortcutKeyDisplayString = "Ctrl+F7";
            this.mnuLbuyMF.ShortcutKeys = System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Control;
            this.mnuLbuyMF.Size = new System.Drawing.Size(232, 22);
            this.mnuLbuyMF.Tag = "LBUY-MF";
            this.mnuLbuyMF.Text = "Leverage Buy MF";
            this.mnuLbuyMF.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuShort
            // 
            this.mnuShort.ForeColor = System.Drawing.Color.Magenta;
            this.mnuShort.Name = "mnuShort";
            this.mnuShort.ShortcutKeyDisplayString = "F8";
            this.mnuShort.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.mnuShort.Size = new System.Drawing.Size(232, 22);
            this.mnuShort.Tag = "SHORT";
            this.mnuShort.Text = "Short Sell";
            this.mnuShort.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuChange
            // 
            this.mnuChange.Enabled = false;
            this.mnuChange.Name = "mnuChange";
            this.mnuChange.ShortcutKeyDisplayString = "F10";
            this.mnuChange.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.mnuChange.Size = new System.Drawing.Size(232, 22);
            this.mnuChange.Text = "&Change";
            this.mnuChange.Click += new System.EventHandler(this.mnuChange_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Name = "mnuCancel";
            this.mnuCancel.ShortcutKeyDisplayString = "F11";
            this.mnuCancel.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.mnuCancel.Size = new System.Drawing.Size(232, 22);
            this.mnuCancel.Text = "C&ancel";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(229, 6);
            // 
            // mnuAdvBuyOrder
            // 
            this.mnuAdvBuyOrder.ForeColor = System.Drawing.Color.Blue;
            this.mnuAdvBuyOrder.Name = "mnuAdvBuyOrder";
            this.mnuAdvBuyOrder.ShortcutKeys = System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Shift;
            this.mnuAdvBuyOrder.Size = new System.Drawing.Size(232, 22);
            this.mnuAdvBuyOrder.Tag = "BUY";
            this.mnuAdvBuyOrder.Text = "Bunch Buy";
            this.mnuAdvBuyOrder.Click += new System.EventHandler(this.mnuAdvOrder_Click);
            // 
            // mnuAdvSellOrder
            // 
            this.mnuAdvSellOrder.ForeColor = System.Drawing.Color.Magenta;
            this.mnuAdvSellOrder.Name = "mnuAdvSellOrder";
            this.mnuAdvSellOrder.ShortcutKeys = System.Windows.Forms.Keys.F5 | System.Windows.Forms.Keys.Shift;
            this.mnuAdvSellOrder.Size = new System.Drawing.Size(232, 22);
            this.mnuAdvSellOrder.Tag = "SELL";
            this.mnuAdvSellOrder.Text = "Bunch Sell";
            this.mnuAdvSellOrder.Click += new System.EventHandler(this.mnuAdvOrder_Click);
            // 
            // mnuAdvLBuyOrder
            // 
            this.mnuAdvLBuyOrder.ForeColor = System.Drawing.Color.Blue;
            this.mnuAdvLBuyOrder.Name = "mnuAdvLBuyOrder";
            this.mnuAdvLBuyOrder.ShortcutKeys = System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift;
            this.mnuAdvLBuyOrder.Size = new System.Drawing.Size(232, 22);
            this.mnuAdvLBuyOrder.Tag = "LBUY";
            this.mnuAdvLBuyOrder.Text = "Bunch Leverage Buy";
            this.mnuAdvLBuyOrder.Click += new System.EventHandler(this.mnuAdvOrder_Click);
            // 
            // mnuAdvSSellOrder
            // 
            this.mnuAdvSSellOrder.ForeColor = System.Drawing.Color.Magenta;
            this.mnuAdvSSellOrder.Name = "mnuAdvSSellOrder";
            this.mnuAdvSSellOrder.ShortcutKeys = System.Windows.Forms.Keys.F8 | System.Windows.Forms.Keys.Shift;
            this.mnuAdvSSellOrder.Size = new System.Drawing.Size(232, 22);
            this.mnuAdvSSellOrder.Tag = "SHORT";
            this.mnuAdvSSellOrder.Text = "Bunch Short Sell";
            this.mnuAdvSSellOrder.Click += new System.EventHandler(this.mnuAdvOrder_Click);
            // 
            // mnuNDM
            // 
            this.mnuNDM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNDMOrder,
            this.mnuNDMRequest,
            this.nmuNDMOutStanding,
            this.toolStripSeparator1,
            this.mnuTradeRectification,
            this.nmuTradeModification});
            this.mnuNDM.Enabled = false;
            this.mnuNDM.Name = "mnuNDM";
            this.mnuNDM.Size = new System.Drawing.Size(118, 23);
            this.mnuNDM.Text = "NDM/Rectification";
            this.mnuNDM.Visible = false;
            // 
            // mnuNDMOrder
            // 
            this.mnuNDMOrder.Name = "mnuNDMOrder";
            this.mnuNDMOrder.Size = new System.Drawing.Size(257, 22);
            this.mnuNDMOrder.Text = "Negotiated Order";
            this.mnuNDMOrder.Click += new System.EventHandler(this.mnuNDMOrder_Click);
            // 
            // mnuNDMRequest
            // 
            this.mnuNDMRequest.Name = "mnuNDMRequest";
            this.mnuNDMRequest.Size = new System.Drawing.Size(257, 22);
            this.mnuNDMRequest.Text = "Negotiated Deal Request";
            this.mnuNDMRequest.Click += new System.EventHandler(this.mnuNDMRequest_Click);
            // 
            // nmuNDMOutStanding
            // 
            this.nmuNDMOutStanding.Name = "nmuNDMOutStanding";
            this.nmuNDMOutStanding.Size = new System.Drawing.Size(257, 22);
            this.nmuNDMOutStanding.Text = "Negotiated Outstanding";
            this.nmuNDMOutStanding.Click += new System.EventHandler(this.nmuNDMOutStanding_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // mnuTradeRectification
            // 
            this.mnuTradeRectification.Name = "mnuTradeRectification";
            this.mnuTradeRectification.Size = new System.Drawing.Size(257, 22);
            this.mnuTradeRectification.Text = "Trade Rectification (Change Client)";
            this.mnuTradeRectification.Click += new System.EventHandler(this.mnuTradeRectification_Click);
            // 
            // nmuTradeModification
            // 
            this.nmuTradeModification.Name = "nmuTradeModification";
            this.nmuTradeModification.Size = new System.Drawing.Size(257, 22);
            this.nmuTradeModification.Text = "Trade Modification (Sell to Short)";
            this.nmuTradeModification.Click += new System.EventHandler(this.nmuTradeModification_Click);
            // 
            // mnuGraph
            //             
            this.mnuGraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIntradayGraph,
            this.mnuHistoryGraph,
            this.mnuAdvanceGraph,
            this.mnuGraphFunda,            
            this.mnuAnalytics,
            this.mnuXPriceCalc,
            this.settingsToolStripMenuItem});            
            this.mnuGraph.Enabled = false;
            this.mnuGraph.Image = ((System.Drawing.Image)(resources.GetObject("mnuGraph.Image")));
            this.mnuGraph.Name = "mnuGraph";
            this.mnuGraph.Size = new System.Drawing.Size(99, 20);
            this.mnuGraph.Text = "Tools/Graph";
            // 
            // mnuIntradayGraph
            // 
            this.mnuIntradayGraph.Image = ((System.Drawing.Image)(resources.GetObject("mnuIntradayGraph.Image")));
            this.mnuIntradayGraph.Name = "mnuIntradayGraph";
            this.mnuIntradayGraph.Size = new System.Drawing.Size(167, 22);
            this.mnuIntradayGraph.Text = "Intraday";
            this.mnuIntradayGraph.Click += new System.EventHandler(this.mnuIntradayGraph_Click);
            // 
            // mnuHistoryGraph
            // 
            this.mnuHistoryGraph.Image = ((System.Drawing.Image)(resources.GetObject("mnuHistoryGraph.Image")));
            this.mnuHistoryGraph.Name = "mnuHistoryGraph";
            this.mnuHistoryGraph.Size = new System.Drawing.Size(167, 22);
            this.mnuHistoryGraph.Text = "History";

            this.mnuHistoryGraph.Click += new System.EventHandler(this.mnuHistoryGraph_Click);
            // 
            // mnuAdvanceGraph
            // 
            this.mnuAdvanceGraph.Image = ((System.Drawing.Image)(resources.GetObject("mnuAdvanceGraph.Image")));
            this.mnuAdvanceGraph.Name = "mnuAdvanceGraph";
            this.mnuAdvanceGraph.Click += new System.EventHandler(this.mnuAdvanceGraph_Click);
            this.mnuAdvanceGraph.Size = new System.Drawing.Size(167, 22);
            this.mnuAdvanceGraph.Text = "Technical";
            
            // 
            // mnuGraphFunda
            // 
            this.mnuGraphFunda.Image = ((System.Drawing.Image)(resources.GetObject("mnuGraphFunda.Image")));
            this.mnuGraphFunda.Name = "mnuGraphFunda";
            this.mnuGraphFunda.Click += new System.EventHandler(mnuGraphFunda_Click);
            this.mnuGraphFunda.Size = new System.Drawing.Size(167, 22);
            this.mnuGraphFunda.Text = "Fundamental";
            
            // 
            // mnuAnalytics
            // 
            this.mnuAnalytics.Name = "mnuAnalytics";
            this.mnuAnalytics.Size = new System.Drawing.Size(167, 22);
            this.mnuAnalytics.Text = "Analytics";
            this.mnuAnalytics.Click += new System.EventHandler(mnuAnalytics_Click);
            // 
            // mnuXPriceCalc
            // 
            this.mnuXPriceCalc.Name = "mnuXPriceCalc";
            this.mnuXPriceCalc.Size = new System.Drawing.Size(167, 22);
            this.mnuXPriceCalc.Text = "X Price Calculator";
            this.mnuXPriceCalc.Click += new System.EventHandler(this.mnuXPriceCalc_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 

            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShortcutKeys,
            this.mnuAbout,
            this.mnuContents});
            this.mnuHelp.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelp.Image")));
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(60, 20);
            this.mnuHelp.Text = "Help";
            // 
            // mnuShortcutKeys
            // 
            this.mnuShortcutKeys.Name = "mnuShortcutKeys";
            this.mnuShortcutKeys.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuShortcutKeys.Size = new System.Drawing.Size(165, 22);
            this.mnuShortcutKeys.Text = "Shortcut Keys";
            this.mnuShortcutKeys.Click += new System.EventHandler(this.mnuShortcutKeys_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Enabled = false;
            this.mnuAbout.Image = ((System.Drawing.Image)(resources.GetObject("mnuAbout.Image")));
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(165, 22);
            this.mnuAbout.Text = "About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuContents
            // 
            this.mnuContents.Enabled = false;
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.Size = new System.Drawing.Size(165, 22);
            this.mnuContents.Text = "Contents";
            this.mnuContents.Click += new System.EventHandler(this.nmuContents_Click);
            // 
            // mnuMktWatch
            // 
            this.mnuMktWatch.AutoToolTip = true;
            this.mnuMktWatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuMktWatch.Enabled = false;
            this.mnuMktWatch.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuMktWatch.ForeColor = System.Drawing.Color.DarkRed;
            this.mnuMktWatch.Image = ((System.Drawing.Image)(resources.GetObject("mnuMktWatch.Image")));
            this.mnuMktWatch.Name = "mnuMktWatch";
            this.mnuMktWatch.Padding = new System.Windows.Forms.Padding(0);
            this.mnuMktWatch.Size = new System.Drawing.Size(20, 20);
            this.mnuMktWatch.ToolTipText = "Market Watch";
            this.mnuMktWatch.Click += new System.EventHandler(this.mnuRegular_Click);
            // 
            // mnuClock
            // 
            this.mnuClock.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuClock.Name = "mnuClock";
            this.mnuClock.Size = new System.Drawing.Size(67, 20);
            this.mnuClock.Text = "00:00:00";
            this.mnuClock.Click += new System.EventHandler(this.mnuClock_Click);
            // 
            // mnuTipBuy
            // 
            this.mnuTipBuy.AutoToolTip = true;
            this.mnuTipBuy.BackColor = System.Drawing.Color.LightBlue;
            this.mnuTipBuy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipBuy.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipBuy.ForeColor = System.Drawing.Color.Black;
            this.mnuTipBuy.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipBuy.Name = "mnuTipBuy";
            this.mnuTipBuy.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipBuy.Size = new System.Drawing.Size(23, 19);
            this.mnuTipBuy.Tag = "BUY";
            this.mnuTipBuy.Text = "B";
            this.mnuTipBuy.ToolTipText = "Buy Order";
            this.mnuTipBuy.Visible = false;
            this.mnuTipBuy.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuTipSell
            // 
            this.mnuTipSell.AutoToolTip = true;
            this.mnuTipSell.BackColor = System.Drawing.Color.Pink;
            this.mnuTipSell.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipSell.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipSell.ForeColor = System.Drawing.Color.Black;
            this.mnuTipSell.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipSell.Name = "mnuTipSell";
            this.mnuTipSell.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipSell.Size = new System.Drawing.Size(22, 19);
            this.mnuTipSell.Tag = "SELL";
            this.mnuTipSell.Text = "S";
            this.mnuTipSell.ToolTipText = "Sell Order";
            this.mnuTipSell.Visible = false;
            this.mnuTipSell.Click += new System.EventHandler(this.mnuBuySellTrade_Click);
            // 
            // mnuTipChg
            // 
            this.mnuTipChg.AutoToolTip = true;
            this.mnuTipChg.BackColor = System.Drawing.Color.FromArgb(102, 170, 122);
            this.mnuTipChg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipChg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipChg.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipChg.Name = "mnuTipChg";
            this.mnuTipChg.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipChg.Size = new System.Drawing.Size(22, 19);
            this.mnuTipChg.Tag = "BUY";
            this.mnuTipChg.Text = "C";
            this.mnuTipChg.ToolTipText = "Change Order";
            this.mnuTipChg.Visible = false;
            this.mnuTipChg.Click += new System.EventHandler(this.mnuChange_Click);
            // 
            // mnuTipCancel
            // 
            this.mnuTipCancel.AutoToolTip = true;
            this.mnuTipCancel.BackColor = System.Drawing.Color.FromArgb(243, 165, 118);
            this.mnuTipCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipCancel.ForeColor = System.Drawing.Color.Black;
            this.mnuTipCancel.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipCancel.Name = "mnuTipCancel";
            this.mnuTipCancel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipCancel.Size = new System.Drawing.Size(23, 19);
            this.mnuTipCancel.Text = "X";
            this.mnuTipCancel.ToolTipText = "Cancel Order";
            this.mnuTipCancel.Visible = false;
            this.mnuTipCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // mnuTipExecuted
            // 
            this.mnuTipExecuted.AutoToolTip = true;
            this.mnuTipExecuted.BackColor = System.Drawing.Color.FromArgb(201, 77, 230);
            this.mnuTipExecuted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipExecuted.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipExecuted.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipExecuted.Image")));
            this.mnuTipExecuted.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipExecuted.Name = "mnuTipExecuted";
            this.mnuTipExecuted.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipExecuted.Size = new System.Drawing.Size(21, 19);
            this.mnuTipExecuted.Text = "E";
            this.mnuTipExecuted.ToolTipText = "Executed Trades (Tradelog)";
            this.mnuTipExecuted.Visible = false;
            this.mnuTipExecuted.Click += new System.EventHandler(this.mnuTradeLog_Click);
            // 
            // mnuTipOutstanding
            // 
            this.mnuTipOutstanding.AutoToolTip = true;
            this.mnuTipOutstanding.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mnuTipOutstanding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipOutstanding.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipOutstanding.ForeColor = System.Drawing.Color.White;
            this.mnuTipOutstanding.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipOutstanding.Image")));
            this.mnuTipOutstanding.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipOutstanding.Name = "mnuTipOutstanding";
            this.mnuTipOutstanding.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipOutstanding.Size = new System.Drawing.Size(24, 19);
            this.mnuTipOutstanding.Text = "O";
            this.mnuTipOutstanding.ToolTipText = "Outstanding Orders";
            this.mnuTipOutstanding.Visible = false;
            this.mnuTipOutstanding.Click += new System.EventHandler(this.mnuOutStanding_Click);
            // 
            // mnuTipHolding
            // 
            this.mnuTipHolding.AutoToolTip = true;
            this.mnuTipHolding.BackColor = System.Drawing.Color.FromArgb(185, 122, 87);
            this.mnuTipHolding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipHolding.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipHolding.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipHolding.Image")));
            this.mnuTipHolding.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipHolding.Name = "mnuTipHolding";
            this.mnuTipHolding.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipHolding.Size = new System.Drawing.Size(22, 19);
            this.mnuTipHolding.Text = "P";
            this.mnuTipHolding.ToolTipText = "Portfolio";
            this.mnuTipHolding.Visible = false;
            this.mnuTipHolding.Click += new System.EventHandler(this.mnuHolding_Click);
            // 
            // mnuTipNetEq
            // 
            this.mnuTipNetEq.AutoToolTip = true;
            this.mnuTipNetEq.BackColor = System.Drawing.Color.FromArgb(34, 177, 76);
            this.mnuTipNetEq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuTipNetEq.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.mnuTipNetEq.ForeColor = System.Drawing.Color.Black;
            this.mnuTipNetEq.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipNetEq.Image")));
            this.mnuTipNetEq.Margin = new System.Windows.Forms.Padding(2);
            this.mnuTipNetEq.Name = "mnuTipNetEq";
            this.mnuTipNetEq.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipNetEq.Size = new System.Drawing.Size(24, 19);
            this.mnuTipNetEq.Text = "N";
            this.mnuTipNetEq.ToolTipText = "Net Equity / Exposure Equation";
            this.mnuTipNetEq.Visible = false;
            this.mnuTipNetEq.Click += new System.EventHandler(this.mnuNetEquity_Click);
            // 
            // mnuTipWebClient
            // 
            this.mnuTipWebClient.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTipWebClient.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.mnuTipWebClient.Name = "mnuTipWebClient";
            this.mnuTipWebClient.Size = new System.Drawing.Size(92, 20);
            this.mnuTipWebClient.Text = "Web Portal";
            this.mnuTipWebClient.Visible = false;
            this.mnuTipWebClient.Click += new System.EventHandler(this.mnuTipWebClient_Click);
            // 
            // mnuTipAnalytics
            // 
            this.mnuTipAnalytics.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTipAnalytics.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.mnuTipAnalytics.Name = "mnuTipAnalytics";
            this.mnuTipAnalytics.Size = new System.Drawing.Size(64, 20);
            this.mnuTipAnalytics.Text = "           ";
            this.mnuTipAnalytics.Click += new System.EventHandler(this.mnuAnalytics_Click);
            // 
            // mnuTipIntraday
            // 
            this.mnuTipIntraday.AutoToolTip = true;
            this.mnuTipIntraday.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuTipIntraday.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipIntraday.Image")));
            this.mnuTipIntraday.Name = "mnuTipIntraday";
            this.mnuTipIntraday.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipIntraday.Size = new System.Drawing.Size(24, 20);
            this.mnuTipIntraday.Text = " ";
            this.mnuTipIntraday.ToolTipText = "Graph Intraday";
            this.mnuTipIntraday.Visible = false;
            this.mnuTipIntraday.Click += new System.EventHandler(this.mnuIntradayGraph_Click);
            // 
            // mnuTipHistory
            // 
            this.mnuTipHistory.AutoToolTip = true;
            this.mnuTipHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuTipHistory.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipHistory.Image")));
            this.mnuTipHistory.Name = "mnuTipHistory";
            this.mnuTipHistory.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mnuTipHistory.Size = new System.Drawing.Size(24, 20);
            this.mnuTipHistory.Text = "  ";
            this.mnuTipHistory.ToolTipText = "Graph History";
            this.mnuTipHistory.Visible = false;
            this.mnuTipHistory.Click += new System.EventHandler(this.mnuHistoryGraph_Click);
            // 
            // mnuTipAdvance
            // 
            this.mnuTipAdvance.AutoToolTip = true;
            this.mnuTipAdvance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuTipAdvance.Image = ((System.Drawing.Image)(resources.GetObject("mnuTipAdvance.Image")));
            this.mnuTipAdvance.Name = "mnuTipAdvance";
            this.mnuTipAdvance.Size = new System.Drawing.Size(28, 20);
            this.mnuTipAdvance.Text = "  ";
            this.mnuTipAdvance.ToolTipText = "Graph Advance";
            this.mnuTipAdvance.Visible = false;
            this.mnuTipAdvance.Click += new System.EventHandler(this.mnuAdvanceGraph_Click);
            // 
            // stripIndex
            // 
            this.stripIndex.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.stripIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.stripIndex.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.Spacer01,
            this.lblSymbol,
            this.Spacer04,
            this.lblCurr,
            this.lblChg,
            this.lblHigh,
            this.lblHighChg,
            this.lblLow,
            this.lblLowChg,
            this.Spacer02,
            this.lblVolume,
            this.lblValue,
            this.lblAvg,
            this.Spacer05,
            this.lblINC,
            this.lblDEC,
            this.lblUnChg});
            this.stripIndex.Location = new System.Drawing.Point(0, 24);
            this.stripIndex.Name = "stripIndex";
            this.stripIndex.Size = new System.Drawing.Size(1103, 22);
            this.stripIndex.SizingGrip = false;
            this.stripIndex.TabIndex = 8;
            this.stripIndex.Text = "statusStrip2";
            this.stripIndex.Paint += new System.Windows.Forms.PaintEventHandler(this.stripIndex_Paint);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // Spacer01
            // 
            this.Spacer01.BackColor = System.Drawing.Color.Transparent;
            this.Spacer01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Spacer01.ForeColor = System.Drawing.Color.Red;
            this.Spacer01.Name = "Spacer01";
            this.Spacer01.Size = new System.Drawing.Size(11, 17);
            this.Spacer01.Text = " ";
            // 
            // lblSymbol
            // 
            this.lblSymbol.BackColor = System.Drawing.Color.Transparent;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Image = ((System.Drawing.Image)(resources.GetObject("lblSymbol.Image")));
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(83, 20);
            this.lblSymbol.Text = "KSE100";
            this.lblSymbol.ButtonClick += new System.EventHandler(this.lblSymbol_ButtonClick);
            this.lblSymbol.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblSymbol_MouseUp);
            // 
            // Spacer04
            // 
            this.Spacer04.BackColor = System.Drawing.Color.Transparent;
            this.Spacer04.Name = "Spacer04";
            this.Spacer04.Size = new System.Drawing.Size(10, 17);
            this.Spacer04.Text = " ";
            // 
            // lblCurr
            // 
            this.lblCurr.BackColor = System.Drawing.Color.Transparent;
            this.lblCurr.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurr.ForeColor = System.Drawing.Color.Blue;
            this.lblCurr.Name = "lblCurr";
            this.lblCurr.Size = new System.Drawing.Size(20, 17);
            this.lblCurr.Tag = "    ";
            this.lblCurr.Text = "   ";
            // 
            // lblChg
            // 
            this.lblChg.BackColor = System.Drawing.Color.Transparent;
            this.lblChg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChg.Name = "lblChg";
            this.lblChg.Size = new System.Drawing.Size(24, 17);
            this.lblChg.Tag = "    ";
            this.lblChg.Text = "    ";
            // 
            // lblHigh
            // 
            this.lblHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblHigh.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHigh.ForeColor = System.Drawing.Color.FromArgb(24, 161, 38);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(20, 17);
            this.lblHigh.Tag = "    ";
            this.lblHigh.Text = "   ";
            // 
            // lblHighChg
            // 
            this.lblHighChg.BackColor = System.Drawing.Color.Transparent;
            this.lblHighChg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHighChg.ForeColor = System.Drawing.Color.FromArgb(24, 161, 38);
            this.lblHighChg.Name = "lblHighChg";
            this.lblHighChg.Size = new System.Drawing.Size(20, 17);
            this.lblHighChg.Tag = "    ";
            this.lblHighChg.Text = "   ";
            // 
            // lblLow
            // 
            this.lblLow.ActiveLinkColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.lblLow.BackColor = System.Drawing.Color.Transparent;
            this.lblLow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLow.ForeColor = System.Drawing.Color.Red;
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(24, 17);
            this.lblLow.Text = "    ";
            // 
            // lblLowChg
            // 
            this.lblLowChg.ActiveLinkColor = System.Drawing.Color.FromArgb(133, 38, 44);
            this.lblLowChg.BackColor = System.Drawing.Color.Transparent;
            this.lblLowChg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowChg.ForeColor = System.Drawing.Color.Red;
            this.lblLowChg.Name = "lblLowChg";
            this.lblLowChg.Size = new System.Drawing.Size(24, 17);
            this.lblLowChg.Text = "    ";
            // 
            // Spacer02
            // 
            this.Spacer02.BackColor = System.Drawing.Color.Transparent;
            this.Spacer02.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Spacer02.Name = "Spacer02";
            this.Spacer02.Size = new System.Drawing.Size(715, 17);
            this.Spacer02.Spring = true;
            this.Spacer02.Text = "  ";
            // 
            // lblVolume
            // 
            this.lblVolume.BackColor = System.Drawing.Color.Transparent;
            this.lblVolume.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(24, 17);
            this.lblVolume.Text = "    ";
            // 
            // lblValue
            // 
            this.lblValue.BackColor = System.Drawing.Color.Transparent;
            this.lblValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(24, 17);
            this.lblValue.Tag = "      ";
            this.lblValue.Text = "    ";
            // 
            // lblAvg
            // 
            this.lblAvg.BackColor = System.Drawing.Color.Transparent;
            this.lblAvg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvg.Name = "lblAvg";
            this.lblAvg.Size = new System.Drawing.Size(24, 17);
            this.lblAvg.Text = "    ";
            // 
            // Spacer05
            // 
            this.Spacer05.BackColor = System.Drawing.Color.Transparent;
            this.Spacer05.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Spacer05.ForeColor = System.Drawing.Color.LimeGreen;
            this.Spacer05.Name = "Spacer05";
            this.Spacer05.Size = new System.Drawing.Size(13, 17);
            this.Spacer05.Text = "  ";
            // 
            // lblINC
            // 
            this.lblINC.BackColor = System.Drawing.Color.Transparent;
            this.lblINC.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblINC.ForeColor = System.Drawing.Color.Green;
            this.lblINC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblINC.Name = "lblINC";
            this.lblINC.Size = new System.Drawing.Size(19, 17);
            this.lblINC.Text = "▲";
            // 
            // lblDEC
            // 
            this.lblDEC.BackColor = System.Drawing.Color.Transparent;
            this.lblDEC.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDEC.ForeColor = System.Drawing.Color.Red;
            this.lblDEC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblDEC.Name = "lblDEC";
            this.lblDEC.Size = new System.Drawing.Size(19, 17);
            this.lblDEC.Tag = "";
            this.lblDEC.Text = "▼";
            // 
            // lblUnChg
            // 
            this.lblUnChg.BackColor = System.Drawing.Color.Transparent;
            this.lblUnChg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnChg.ForeColor = System.Drawing.Color.Blue;
            this.lblUnChg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblUnChg.Name = "lblUnChg";
            this.lblUnChg.Size = new System.Drawing.Size(14, 17);
            this.lblUnChg.Text = "■";
            // 
            // grpLogin
            // 
            this.grpLogin.BackColor = System.Drawing.Color.Transparent;
            this.grpLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpLogin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grpLogin.Controls.Add(this.txtPassword);
            this.grpLogin.Controls.Add(this.txtUserID);
            this.grpLogin.Controls.Add(this.lblLoginTitle);
            this.grpLogin.Controls.Add(this.lblDontHaveAccount);
            this.grpLogin.Controls.Add(this.progressBar1);
            this.grpLogin.Controls.Add(this.lblMessage);
            this.grpLogin.Controls.Add(this.grpServer);
            this.grpLogin.Controls.Add(this.lblForgotPwd);
            this.grpLogin.Controls.Add(this.Cross);
            this.grpLogin.Controls.Add(this.txtPort);
            this.grpLogin.Controls.Add(this.cmdLogin);
            this.grpLogin.Controls.Add(this.cmdCancel);
            this.grpLogin.Location = new System.Drawing.Point(28, 89);
            this.grpLogin.Name = "grpLogin";
            this.grpLogin.Size = new System.Drawing.Size(287, 237);
            this.grpLogin.TabIndex = 10;
            this.grpLogin.Paint += new System.Windows.Forms.PaintEventHandler(this.grpLogin_Paint);
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.ForeColor = System.Drawing.Color.Gray;
            this.txtPassword.Location = new System.Drawing.Point(76, 75);
            this.txtPassword.MaxLength = 20;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(132, 20);
            this.txtPassword.TabIndex = 9;
            this.txtPassword.Tag = ":Password:";
            this.txtPassword.Text = ":Password:";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // txtUserID
            // 
            this.txtUserID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserID.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserID.ForeColor = System.Drawing.Color.Gray;
            this.txtUserID.Location = new System.Drawing.Point(76, 49);
            this.txtUserID.MaxLength = 7;
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(132, 20);
            this.txtUserID.TabIndex = 8;
            this.txtUserID.Tag = ":USERNAME:";
            this.txtUserID.Text = ":USERNAME:";
            this.txtUserID.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtUserID.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtUserID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtUserID.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // lblLoginTitle
            // 
            this.lblLoginTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLoginTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoginTitle.Location = new System.Drawing.Point(0, 0);
            this.lblLoginTitle.Name = "lblLoginTitle";
            this.lblLoginTitle.Size = new System.Drawing.Size(285, 33);
            this.lblLoginTitle.TabIndex = 44;
            this.lblLoginTitle.Text = "Enter Your Credentials";
            this.lblLoginTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblDontHaveAccount
            // 
            this.lblDontHaveAccount.AutoSize = true;
            this.lblDontHaveAccount.BackColor = System.Drawing.Color.Transparent;
            this.lblDontHaveAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDontHaveAccount.LinkColor = System.Drawing.Color.FromArgb(25, 26, 180);
            this.lblDontHaveAccount.Location = new System.Drawing.Point(54, 180);
            this.lblDontHaveAccount.Name = "lblDontHaveAccount";
            this.lblDontHaveAccount.Size = new System.Drawing.Size(175, 16);
            this.lblDontHaveAccount.TabIndex = 43;
            this.lblDontHaveAccount.TabStop = true;
            this.lblDontHaveAccount.Text = "Don\'t have Account? Signup";
            this.lblDontHaveAccount.Visible = false;
            this.lblDontHaveAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDontHaveAccount_LinkClicked);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 204);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(285, 11);
            this.progressBar1.Step = 5;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 39;
            this.progressBar1.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(0, 215);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(285, 20);
            this.lblMessage.TabIndex = 15;
            this.lblMessage.Text = "...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpServer
            // 
            this.grpServer.BackColor = System.Drawing.Color.Transparent;
            this.grpServer.Controls.Add(this.txtServerIP);
            this.grpServer.Controls.Add(this.chkServer);
            this.grpServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpServer.Location = new System.Drawing.Point(76, 98);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(135, 30);
            this.grpServer.TabIndex = 42;
            this.grpServer.TabStop = false;
            // 
            // txtServerIP
            // 
            this.txtServerIP.Enabled = false;
            this.txtServerIP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServerIP.ForeColor = System.Drawing.Color.Gray;
            this.txtServerIP.Location = new System.Drawing.Point(1, 4);
            this.txtServerIP.MaxLength = 18;
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Size = new System.Drawing.Size(95, 20);
            this.txtServerIP.TabIndex = 10;
            this.txtServerIP.Tag = ":Server:";
            this.txtServerIP.Text = ":Server:";
            this.txtServerIP.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtServerIP.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtServerIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtServerIP.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // chkServer
            // 
            this.chkServer.BackColor = System.Drawing.Color.Transparent;
            this.chkServer.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkServer.ImageIndex = 0;
            this.chkServer.ImageList = this.imageList2;
            this.chkServer.Location = new System.Drawing.Point(100, 4);
            this.chkServer.Name = "chkServer";
            this.chkServer.Size = new System.Drawing.Size(34, 22);
            this.chkServer.TabIndex = 21;
            this.chkServer.UseVisualStyleBackColor = false;
            this.chkServer.CheckedChanged += new System.EventHandler(this.chkServer_CheckedChanged);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "lock.png");
            this.imageList2.Images.SetKeyName(1, "unlock.png");
            // 
            // lblForgotPwd
            // 
            this.lblForgotPwd.AutoSize = true;
            this.lblForgotPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblForgotPwd.LinkColor = System.Drawing.Color.FromArgb(25, 26, 180);
            this.lblForgotPwd.Location = new System.Drawing.Point(101, 164);
            this.lblForgotPwd.Name = "lblForgotPwd";
            this.lblForgotPwd.Size = new System.Drawing.Size(86, 13);
            this.lblForgotPwd.TabIndex = 36;
            this.lblForgotPwd.TabStop = true;
            this.lblForgotPwd.Text = "Forgot Password";
            this.lblForgotPwd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblForgotPwd_LinkClicked);
            // 
            // Cross
            // 
            this.Cross.FlatAppearance.BorderSize = 0;
            this.Cross.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cross.Location = new System.Drawing.Point(414, 3);
            this.Cross.Margin = new System.Windows.Forms.Padding(0);
            this.Cross.Name = "Cross";
            this.Cross.Size = new System.Drawing.Size(15, 16);
            this.Cross.TabIndex = 30;
            this.Cross.Text = "X";
            this.Cross.UseVisualStyleBackColor = true;
            this.Cross.Click += new System.EventHandler(this.Cross_Click);
            // 
            // txtPort
            // 
            this.txtPort.Enabled = false;
            this.txtPort.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.Location = new System.Drawing.Point(255, 68);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(44, 20);
            this.txtPort.TabIndex = 14;
            this.txtPort.Text = "5004";
            this.txtPort.Visible = false;
            // 
            // cmdLogin
            // 
            this.cmdLogin.BackColor = System.Drawing.Color.FromArgb(25, 26, 180);
            this.cmdLogin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLogin.ForeColor = System.Drawing.Color.White;
            this.cmdLogin.Location = new System.Drawing.Point(76, 130);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.Size = new System.Drawing.Size(132, 31);
            this.cmdLogin.TabIndex = 12;
            this.cmdLogin.Text = "&Login";
            this.cmdLogin.UseVisualStyleBackColor = false;
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.Transparent;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(246, 29);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "E&xit";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblTicker
            // 
            this.lblTicker.AutoSize = true;
            this.lblTicker.BackColor = System.Drawing.Color.Transparent;
            this.lblTicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTicker.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblTicker.Location = new System.Drawing.Point(34, 2);
            this.lblTicker.Name = "lblTicker";
            this.lblTicker.Size = new System.Drawing.Size(448, 13);
            this.lblTicker.TabIndex = 12;
            this.lblTicker.Text = "\"Selvaria Touch\" - Android version of Selvaria is available on Google Play Store.";
            this.lblTicker.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblTicker.Click += new System.EventHandler(this.lblTicker_Click);
            // 
            // panelTicker
            // 
            this.panelTicker.Controls.Add(this.lblTicker);
            this.panelTicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTicker.Location = new System.Drawing.Point(0, 46);
            this.panelTicker.Name = "panelTicker";
            this.panelTicker.Size = new System.Drawing.Size(1103, 17);
            this.panelTicker.TabIndex = 13;
            this.panelTicker.Visible = false;
            this.panelTicker.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            // 
            // grpForgotPwd
            // 
            this.grpForgotPwd.Controls.Add(this.txtFPMobile);
            this.grpForgotPwd.Controls.Add(this.lblFPTitle);
            this.grpForgotPwd.Controls.Add(this.txtFPEmail);
            this.grpForgotPwd.Controls.Add(this.lblFPMessage);
            this.grpForgotPwd.Controls.Add(this.cmdBack1);
            this.grpForgotPwd.Controls.Add(this.button1);
            this.grpForgotPwd.Controls.Add(this.cmdPwdRequest);
            this.grpForgotPwd.Controls.Add(this.txtFPUserID);
            this.grpForgotPwd.Controls.Add(this.txtFPServer);
            this.grpForgotPwd.Controls.Add(this.txtFPCNIC);
            this.grpForgotPwd.Location = new System.Drawing.Point(360, 89);
            this.grpForgotPwd.Name = "grpForgotPwd";
            this.grpForgotPwd.Size = new System.Drawing.Size(287, 237);
            this.grpForgotPwd.TabIndex = 37;
            this.grpForgotPwd.Visible = false;
            this.grpForgotPwd.Paint += new System.Windows.Forms.PaintEventHandler(this.grpForgotPwd_Paint);
            // 
            // txtFPMobile
            // 
            this.txtFPMobile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFPMobile.ForeColor = System.Drawing.Color.Gray;
            this.txtFPMobile.Location = new System.Drawing.Point(62, 125);
            this.txtFPMobile.MaxLength = 30;
            this.txtFPMobile.Name = "txtFPMobile";
            this.txtFPMobile.Size = new System.Drawing.Size(163, 20);
            this.txtFPMobile.TabIndex = 11;
            this.txtFPMobile.Tag = ":Mobile:";
            this.txtFPMobile.Text = ":Mobile:";
            this.txtFPMobile.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtFPMobile.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtFPMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPMobile_KeyPress);
            this.txtFPMobile.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // lblFPTitle
            // 
            this.lblFPTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFPTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFPTitle.Location = new System.Drawing.Point(0, 0);
            this.lblFPTitle.Name = "lblFPTitle";
            this.lblFPTitle.Size = new System.Drawing.Size(287, 33);
            this.lblFPTitle.TabIndex = 45;
            this.lblFPTitle.Text = "Forgot Password";
            this.lblFPTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFPEmail
            // 
            this.txtFPEmail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFPEmail.ForeColor = System.Drawing.Color.Gray;
            this.txtFPEmail.Location = new System.Drawing.Point(62, 99);
            this.txtFPEmail.MaxLength = 30;
            this.txtFPEmail.Name = "txtFPEmail";
            this.txtFPEmail.Size = new System.Drawing.Size(163, 20);
            this.txtFPEmail.TabIndex = 10;
            this.txtFPEmail.Tag = ":email:";
            this.txtFPEmail.Text = ":email:";
            this.txtFPEmail.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtFPEmail.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtFPEmail.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // lblFPMessage
            // 
            this.lblFPMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblFPMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblFPMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFPMessage.Location = new System.Drawing.Point(0, 217);
            this.lblFPMessage.Name = "lblFPMessage";
            this.lblFPMessage.Size = new System.Drawing.Size(287, 20);
            this.lblFPMessage.TabIndex = 15;
            this.lblFPMessage.Text = "...";
            this.lblFPMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmdBack1
            // 
            this.cmdBack1.BackColor = System.Drawing.Color.Transparent;
            this.cmdBack1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdBack1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBack1.Location = new System.Drawing.Point(173, 181);
            this.cmdBack1.Name = "cmdBack1";
            this.cmdBack1.Size = new System.Drawing.Size(52, 26);
            this.cmdBack1.TabIndex = 14;
            this.cmdBack1.Text = "Back";
            this.cmdBack1.UseVisualStyleBackColor = false;
            this.cmdBack1.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(414, 3);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(15, 16);
            this.button1.TabIndex = 30;
            this.button1.Text = "X";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cmdPwdRequest
            // 
            this.cmdPwdRequest.BackColor = System.Drawing.Color.Transparent;
            this.cmdPwdRequest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPwdRequest.Location = new System.Drawing.Point(62, 181);
            this.cmdPwdRequest.Name = "cmdPwdRequest";
            this.cmdPwdRequest.Size = new System.Drawing.Size(107, 26);
            this.cmdPwdRequest.TabIndex = 13;
            this.cmdPwdRequest.Text = "&Submit";
            this.cmdPwdRequest.UseVisualStyleBackColor = false;
            this.cmdPwdRequest.Click += new System.EventHandler(this.cmdPwdRequest_Click);
            // 
            // txtFPUserID
            // 
            this.txtFPUserID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFPUserID.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFPUserID.ForeColor = System.Drawing.Color.Gray;
            this.txtFPUserID.Location = new System.Drawing.Point(62, 47);
            this.txtFPUserID.MaxLength = 7;
            this.txtFPUserID.Name = "txtFPUserID";
            this.txtFPUserID.Size = new System.Drawing.Size(163, 20);
            this.txtFPUserID.TabIndex = 8;
            this.txtFPUserID.Tag = ":USERNAME:";
            this.txtFPUserID.Text = ":USERNAME:";
            this.txtFPUserID.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtFPUserID.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtFPUserID.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // txtFPServer
            // 
            this.txtFPServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFPServer.ForeColor = System.Drawing.Color.Gray;
            this.txtFPServer.Location = new System.Drawing.Point(62, 151);
            this.txtFPServer.MaxLength = 18;
            this.txtFPServer.Name = "txtFPServer";
            this.txtFPServer.Size = new System.Drawing.Size(163, 20);
            this.txtFPServer.TabIndex = 11;
            this.txtFPServer.Tag = ":Server:";
            this.txtFPServer.Text = ":Server:";
            this.txtFPServer.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtFPServer.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtFPServer.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // txtFPCNIC
            // 
            this.txtFPCNIC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFPCNIC.ForeColor = System.Drawing.Color.Gray;
            this.txtFPCNIC.Location = new System.Drawing.Point(62, 73);
            this.txtFPCNIC.MaxLength = 20;
            this.txtFPCNIC.Name = "txtFPCNIC";
            this.txtFPCNIC.Size = new System.Drawing.Size(163, 20);
            this.txtFPCNIC.TabIndex = 9;
            this.txtFPCNIC.Tag = ":CNIC/Registered ID:";
            this.txtFPCNIC.Text = ":CNIC/Registered ID:";
            this.txtFPCNIC.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtFPCNIC.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtFPCNIC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFPCNIC_KeyPress);
            this.txtFPCNIC.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // backgroundFP
            // 
            this.backgroundFP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundFP_DoWork);
            // 
            // grpBackLogo
            // 
            this.grpBackLogo.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.grpBackLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.grpBackLogo.Controls.Add(this.grpSignup);
            this.grpBackLogo.Controls.Add(this.grpForgotPwd);
            this.grpBackLogo.Controls.Add(this.grpLogin);
            this.grpBackLogo.Controls.Add(this.backGroundLogo);
            this.grpBackLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBackLogo.Location = new System.Drawing.Point(0, 63);
            this.grpBackLogo.Name = "grpBackLogo";
            this.grpBackLogo.Size = new System.Drawing.Size(1103, 579);
            this.grpBackLogo.TabIndex = 43;
            // 
            // grpSignup
            // 
            this.grpSignup.Controls.Add(this.txtSUCountry);
            this.grpSignup.Controls.Add(this.txtSUMobile);
            this.grpSignup.Controls.Add(this.label3);
            this.grpSignup.Controls.Add(this.txtSUCity);
            this.grpSignup.Controls.Add(this.lblSUMessage);
            this.grpSignup.Controls.Add(this.cmdBack2);
            this.grpSignup.Controls.Add(this.button3);
            this.grpSignup.Controls.Add(this.cmdSignSubmit);
            this.grpSignup.Controls.Add(this.txtSUName);
            this.grpSignup.Controls.Add(this.txtSUServer);
            this.grpSignup.Controls.Add(this.txtSUEmail);
            this.grpSignup.Location = new System.Drawing.Point(692, 89);
            this.grpSignup.Name = "grpSignup";
            this.grpSignup.Size = new System.Drawing.Size(287, 237);
            this.grpSignup.TabIndex = 46;
            this.grpSignup.Visible = false;
            // 
            // txtSUCountry
            // 
            this.txtSUCountry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUCountry.ForeColor = System.Drawing.Color.Gray;
            this.txtSUCountry.Location = new System.Drawing.Point(137, 135);
            this.txtSUCountry.MaxLength = 30;
            this.txtSUCountry.Name = "txtSUCountry";
            this.txtSUCountry.Size = new System.Drawing.Size(88, 20);
            this.txtSUCountry.TabIndex = 12;
            this.txtSUCountry.Tag = ":Country:";
            this.txtSUCountry.Text = ":Country:";
            this.txtSUCountry.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUCountry.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUCountry.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // txtSUMobile
            // 
            this.txtSUMobile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUMobile.ForeColor = System.Drawing.Color.Gray;
            this.txtSUMobile.Location = new System.Drawing.Point(62, 110);
            this.txtSUMobile.MaxLength = 30;
            this.txtSUMobile.Name = "txtSUMobile";
            this.txtSUMobile.Size = new System.Drawing.Size(163, 20);
            this.txtSUMobile.TabIndex = 10;
            this.txtSUMobile.Tag = ":Mobile:";
            this.txtSUMobile.Text = ":Mobile:";
            this.txtSUMobile.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUMobile.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSUMobile_KeyPress);
            this.txtSUMobile.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(287, 33);
            this.label3.TabIndex = 33;
            this.label3.Text = "Signup";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtSUCity
            // 
            this.txtSUCity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUCity.ForeColor = System.Drawing.Color.Gray;
            this.txtSUCity.Location = new System.Drawing.Point(62, 135);
            this.txtSUCity.MaxLength = 30;
            this.txtSUCity.Name = "txtSUCity";
            this.txtSUCity.Size = new System.Drawing.Size(72, 20);
            this.txtSUCity.TabIndex = 11;
            this.txtSUCity.Tag = ":City:";
            this.txtSUCity.Text = ":City:";
            this.txtSUCity.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUCity.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUCity.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // lblSUMessage
            // 
            this.lblSUMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblSUMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSUMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSUMessage.Location = new System.Drawing.Point(0, 217);
            this.lblSUMessage.Name = "lblSUMessage";
            this.lblSUMessage.Size = new System.Drawing.Size(287, 20);
            this.lblSUMessage.TabIndex = 15;
            this.lblSUMessage.Text = "...";
            this.lblSUMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmdBack2
            // 
            this.cmdBack2.BackColor = System.Drawing.Color.Transparent;
            this.cmdBack2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdBack2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdBack2.Location = new System.Drawing.Point(173, 187);
            this.cmdBack2.Name = "cmdBack2";
            this.cmdBack2.Size = new System.Drawing.Size(52, 26);
            this.cmdBack2.TabIndex = 15;
            this.cmdBack2.Text = "Back";
            this.cmdBack2.UseVisualStyleBackColor = false;
            this.cmdBack2.Click += new System.EventHandler(this.cmdBack_Click);
            // 
            // button3
            // 
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(414, 3);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(15, 16);
            this.button3.TabIndex = 30;
            this.button3.Text = "X";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            // 
            // cmdSignSubmit
            // 
            this.cmdSignSubmit.BackColor = System.Drawing.Color.Transparent;
            this.cmdSignSubmit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSignSubmit.Location = new System.Drawing.Point(62, 187);
            this.cmdSignSubmit.Name = "cmdSignSubmit";
            this.cmdSignSubmit.Size = new System.Drawing.Size(107, 26);
            this.cmdSignSubmit.TabIndex = 14;
            this.cmdSignSubmit.Text = "Submit";
            this.cmdSignSubmit.UseVisualStyleBackColor = false;
            this.cmdSignSubmit.Click += new System.EventHandler(this.cmdSignSubmit_Click);
            // 
            // txtSUName
            // 
            this.txtSUName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSUName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUName.ForeColor = System.Drawing.Color.Gray;
            this.txtSUName.Location = new System.Drawing.Point(62, 59);
            this.txtSUName.MaxLength = 30;
            this.txtSUName.Name = "txtSUName";
            this.txtSUName.Size = new System.Drawing.Size(163, 20);
            this.txtSUName.TabIndex = 8;
            this.txtSUName.Tag = ":NAME:";
            this.txtSUName.Text = ":NAME:";
            this.txtSUName.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUName.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUName.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // txtSUServer
            // 
            this.txtSUServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUServer.ForeColor = System.Drawing.Color.Gray;
            this.txtSUServer.Location = new System.Drawing.Point(62, 159);
            this.txtSUServer.MaxLength = 18;
            this.txtSUServer.Name = "txtSUServer";
            this.txtSUServer.Size = new System.Drawing.Size(163, 20);
            this.txtSUServer.TabIndex = 13;
            this.txtSUServer.Tag = ":Server:";
            this.txtSUServer.Text = ":Server:";
            this.txtSUServer.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUServer.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUServer.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // txtSUEmail
            // 
            this.txtSUEmail.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSUEmail.ForeColor = System.Drawing.Color.Gray;
            this.txtSUEmail.Location = new System.Drawing.Point(62, 84);
            this.txtSUEmail.MaxLength = 80;
            this.txtSUEmail.Name = "txtSUEmail";
            this.txtSUEmail.Size = new System.Drawing.Size(163, 20);
            this.txtSUEmail.TabIndex = 9;
            this.txtSUEmail.Tag = ":email:";
            this.txtSUEmail.Text = ":email:";
            this.txtSUEmail.TextChanged += new System.EventHandler(this.txtGloble_TextChanged);
            this.txtSUEmail.Enter += new System.EventHandler(this.txtGloble_Enter);
            this.txtSUEmail.Leave += new System.EventHandler(this.txtGloble_Leave);
            // 
            // backGroundLogo
            // 
            this.backGroundLogo.BackColor = System.Drawing.Color.Transparent;
            this.backGroundLogo.BackgroundImage = global::Selvaria.Properties.Resources.SELVARIA;
            this.backGroundLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.backGroundLogo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.backGroundLogo.Location = new System.Drawing.Point(0, 386);
            this.backGroundLogo.Name = "backGroundLogo";
            this.backGroundLogo.Size = new System.Drawing.Size(1103, 193);
            this.backGroundLogo.TabIndex = 38;
            this.backGroundLogo.TabStop = false;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1103, 664);
            this.Controls.Add(this.grpBackLogo);
            this.Controls.Add(this.panelTicker);
            this.Controls.Add(this.stripIndex);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selvaria";
            this.TransparencyKey = System.Drawing.Color.WhiteSmoke;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.stripIndex.ResumeLayout(false);
            this.stripIndex.PerformLayout();
            this.grpLogin.ResumeLayout(false);
            this.grpLogin.PerformLayout();
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            this.panelTicker.ResumeLayout(false);
            this.panelTicker.PerformLayout();
            this.grpForgotPwd.ResumeLayout(false);
            this.grpForgotPwd.PerformLayout();
            this.grpBackLogo.ResumeLayout(false);
            this.grpSignup.ResumeLayout(false);
            this.grpSignup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backGroundLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Controls
        /// <summary>
        /// Owns timer1, imageList2 and notifyIcon1.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblLoginID;
        private System.Windows.Forms.ToolStripStatusLabel lblClientCount;
        private System.Windows.Forms.ToolStripStatusLabel lblClock;
        private System.Windows.Forms.ToolStripStatusLabel lblIdle;
        private Selvaria.LedBulb oLedBulb;
        /// <summary>
        /// Public so other code can set it; every Text change runs lblMktStatus_TextChanged. Starts
        /// as "No Connection".
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lblMktStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuLogin1;
        private System.Windows.Forms.ToolStripMenuItem mnuLock;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuChgPwd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuExit1;
        /// <summary>
        /// Monitor, Services, Trade, NDM and Tools/Graph start disabled, and the toolbar shortcut
        /// items start hidden. At first only File, Help, the clock and the analytics item are
        /// usable.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuMonitor;
        private System.Windows.Forms.ToolStripMenuItem mnuMarketWatch;
        private System.Windows.Forms.ToolStripMenuItem mnuIndexWatch;
        private System.Windows.Forms.ToolStripMenuItem mnuNav;
        private System.Windows.Forms.ToolStripMenuItem mnuMsg1;
        private System.Windows.Forms.ToolStripMenuItem mnuMBO;
        private System.Windows.Forms.ToolStripMenuItem mnuMBP;
        private System.Windows.Forms.ToolStripMenuItem mnuTop25;
        private System.Windows.Forms.ToolStripMenuItem mnuNDMSummary;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuOutStanding;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoCanceledOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenOrders;
        private System.Windows.Forms.ToolStripMenuItem mnuTradeLog;
        private System.Windows.Forms.ToolStripMenuItem nmuTradingSummary;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnuHolding1;
        private System.Windows.Forms.ToolStripMenuItem mnuSymbolPortfolio;
        private System.Windows.Forms.ToolStripMenuItem mnuNetEquity1;
        private System.Windows.Forms.ToolStripMenuItem mnuTradeMarginEq;
        private System.Windows.Forms.ToolStripMenuItem mnuNetPosition;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenPosition;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem munSearch;
        private System.Windows.Forms.ToolStripMenuItem mnuSymbolSumm;
        private System.Windows.Forms.ToolStripMenuItem mnuEntitDist;
        private System.Windows.Forms.ToolStripMenuItem mnuClientList;
        private System.Windows.Forms.ToolStripMenuItem mnuStatement;
        private System.Windows.Forms.ToolStripMenuItem mnuAccountLgr;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryTrades;
        private System.Windows.Forms.ToolStripMenuItem mnuClientInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuClientAtAisk;
        private System.Windows.Forms.ToolStripMenuItem mnuCashWithdrawal;
        private System.Windows.Forms.ToolStripMenuItem mnuWaterFall;
        private System.Windows.Forms.ToolStripMenuItem mnuPriceList;
        private System.Windows.Forms.ToolStripMenuItem mnuServices;
        /// <summary>
        /// Internal, so other forms in the assembly can read Checked. CheckOnClick flips Checked
        /// before mnuChkChange_Click runs.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem mnuHoldingColor;
        private System.Windows.Forms.ToolStripMenuItem mnuTickerVisible;
        private System.Windows.Forms.ToolStripMenuItem mnuFullScreen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MnuRestSaveData;
        private System.Windows.Forms.ToolStripMenuItem mnuTrade;
        /// <summary>
        /// Buy, Sell, both leverage buys, Short and the B and S tool items share
        /// mnuBuySellTrade_Click, and their Tags are what set them apart. The bunch items use
        /// mnuAdvOrder_Click with "LBUY" rather than "LBUY-MTS" or "LBUY-MF".
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuBuy;
        private System.Windows.Forms.ToolStripMenuItem mnuSell;
        private System.Windows.Forms.ToolStripMenuItem mnuLbuyMTS;
        private System.Windows.Forms.ToolStripMenuItem mnuLbuyMF;
        private System.Windows.Forms.ToolStripMenuItem mnuShort;
        private System.Windows.Forms.ToolStripMenuItem mnuChange;
        private System.Windows.Forms.ToolStripMenuItem mnuCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvBuyOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvSellOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvLBuyOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvSSellOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuNDM;
        private System.Windows.Forms.ToolStripMenuItem mnuNDMOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuNDMRequest;
        private System.Windows.Forms.ToolStripMenuItem nmuNDMOutStanding;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuTradeRectification;
        private System.Windows.Forms.ToolStripMenuItem nmuTradeModification;
        private System.Windows.Forms.ToolStripMenuItem mnuGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuIntradayGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvanceGraph;
        private System.Windows.Forms.ToolStripMenuItem mnuGraphFunda;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalytics;
        private System.Windows.Forms.ToolStripMenuItem mnuXPriceCalc;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuShortcutKeys;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuContents;
        /// <summary>
        /// Shares mnuRegular_Click with the F2 Market Watch item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuMktWatch;
        private System.Windows.Forms.ToolStripMenuItem mnuClock;
        private System.Windows.Forms.ToolStripMenuItem mnuTipBuy;
        private System.Windows.Forms.ToolStripMenuItem mnuTipSell;
        private System.Windows.Forms.ToolStripMenuItem mnuTipChg;
        private System.Windows.Forms.ToolStripMenuItem mnuTipCancel;
        private System.Windows.Forms.ToolStripMenuItem mnuTipExecuted;
        private System.Windows.Forms.ToolStripMenuItem mnuTipOutstanding;
        private System.Windows.Forms.ToolStripMenuItem mnuTipHolding;
        private System.Windows.Forms.ToolStripMenuItem mnuTipNetEq;
        private System.Windows.Forms.ToolStripMenuItem mnuTipWebClient;
        private System.Windows.Forms.ToolStripMenuItem mnuTipAnalytics;
        private System.Windows.Forms.ToolStripMenuItem mnuTipIntraday;
        private System.Windows.Forms.ToolStripMenuItem mnuTipHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuTipAdvance;
        /// <summary>
        /// Spacer02 springs to fill the width, pushing volume, value, average and the ▲▼■ labels to
        /// the right edge.
        /// </summary>
        private System.Windows.Forms.StatusStrip stripIndex;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel Spacer01;
        private System.Windows.Forms.ToolStripSplitButton lblSymbol;
        private System.Windows.Forms.ToolStripStatusLabel Spacer04;
        private System.Windows.Forms.ToolStripStatusLabel lblCurr;
        private System.Windows.Forms.ToolStripStatusLabel lblChg;
        private System.Windows.Forms.ToolStripStatusLabel lblHigh;
        private System.Windows.Forms.ToolStripStatusLabel lblHighChg;
        private System.Windows.Forms.ToolStripStatusLabel lblLow;
        private System.Windows.Forms.ToolStripStatusLabel lblLowChg;
        private System.Windows.Forms.ToolStripStatusLabel Spacer02;
        private System.Windows.Forms.ToolStripStatusLabel lblVolume;
        private System.Windows.Forms.ToolStripStatusLabel lblValue;
        private System.Windows.Forms.ToolStripStatusLabel lblAvg;
        private System.Windows.Forms.ToolStripStatusLabel Spacer05;
        private System.Windows.Forms.ToolStripStatusLabel lblINC;
        private System.Windows.Forms.ToolStripStatusLabel lblDEC;
        private System.Windows.Forms.ToolStripStatusLabel lblUnChg;
        private System.Windows.Forms.Panel grpLogin;
        /// <summary>
        /// Starts with Text equal to Tag, like every prompt box here. Unlike the others it has its
        /// own TextChanged, Enter and Leave handlers.
        /// </summary>
        private System.Windows.Forms.TextBox txtPassword;
        /// <summary>
        /// MaxLength 7 limits typing only; the 10-character placeholder ":USERNAME:" is set in
        /// code, so it is not cut.
        /// </summary>
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblLoginTitle;
        private System.Windows.Forms.LinkLabel lblDontHaveAccount;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.CheckBox chkServer;
        /// <summary>
        /// Public. Index 0 is lock.png and 1 is unlock.png, and chkServer starts on index 0.
        /// </summary>
        public System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.LinkLabel lblForgotPwd;
        private System.Windows.Forms.Button Cross;
        /// <summary>
        /// Hidden and disabled; it holds "5004" as text.
        /// </summary>
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Button cmdLogin;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// Enabled in the designer with the default 100 ms interval, so ticks start once the
        /// message loop runs, before any login.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblTicker;
        private System.Windows.Forms.Panel panelTicker;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Panel grpForgotPwd;
        private System.Windows.Forms.TextBox txtFPMobile;
        private System.Windows.Forms.Label lblFPTitle;
        private System.Windows.Forms.TextBox txtFPEmail;
        private System.Windows.Forms.Label lblFPMessage;
        private System.Windows.Forms.Button cmdBack1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button cmdPwdRequest;
        private System.Windows.Forms.TextBox txtFPUserID;
        private System.Windows.Forms.TextBox txtFPServer;
        private System.Windows.Forms.TextBox txtFPCNIC;
        /// <summary>
        /// Only DoWork is wired. It runs on a pool thread, so it must not touch the form's controls
        /// directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundFP;
        /// <summary>
        /// Docks Fill and is added to Controls first, so it gets what the later-added bars leave.
        /// With the ticker showing, 664 client height minus menu 24, index strip 22 and ticker 17
        /// above and status bar 22 below gives 579.
        /// </summary>
        private System.Windows.Forms.Panel grpBackLogo;
        private System.Windows.Forms.Panel grpSignup;
        private System.Windows.Forms.TextBox txtSUCountry;
        private System.Windows.Forms.TextBox txtSUMobile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSUCity;
        private System.Windows.Forms.Label lblSUMessage;
        private System.Windows.Forms.Button cmdBack2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button cmdSignSubmit;
        private System.Windows.Forms.TextBox txtSUName;
        private System.Windows.Forms.TextBox txtSUServer;
        private System.Windows.Forms.TextBox txtSUEmail;
        private System.Windows.Forms.PictureBox backGroundLogo;
        #endregion Controls
    }
}
