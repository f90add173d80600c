using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Symbol_Search;

namespace Selvaria
{
    public partial class Main : Form
    {
        #region Session
        public static TcpClient oSocket;
        private string[] _serverIPs;
        private string _serverName;
        private int _port;
        private Thread ctThread;
        private System.Drawing.Point lastPoint;
        private MdiClient mdiClient;
        public ColorScheme colorScheme = new ColorScheme();
        public static System.Drawing.Bitmap bitmapBB;
        public static NotifyAnnouncement oNotifyAnnouncement;

        /// <summary>
        /// Stands in for user32's GetLastInputInfo, which Mono does not have: the tick count of the
        /// last key or mouse message this program received, recorded by InputWatch.
        /// </summary>
        static bool GetLastInputInfo(ref tagLASTINPUTINFO plii)
        {
            plii.dwTime = InputWatch.LastInput;
            return true;
        }

        /// <summary>Records the last input; it starts watching at its first use (on the UI thread).</summary>
        internal class InputWatch : IMessageFilter
        {
            public static int LastInput = Environment.TickCount;
            private static System.Drawing.Point pointer = Control.MousePosition;

            static InputWatch()
            {
                Application.AddMessageFilter(new InputWatch());
            }

            /// <summary>
            /// Keys and mouse messages (WM_KEYFIRST..WM_KEYLAST, WM_MOUSEFIRST..WM_MOUSELAST); a
            /// WM_MOUSEMOVE counts only when the pointer moved, as a window shown under it gets one too.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if ((m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg > 0x200 && m.Msg <= 0x20E)
                    || (m.Msg == 0x200 && pointer != Control.MousePosition))
                {
                    pointer = Control.MousePosition;
                    LastInput = Environment.TickCount;
                }
                return false;
            }
        }
        #endregion Session

        #region Windows
        private AccountRisk oAccountRisk;
        private AdvanceOrder oAdvanceOrder;
        private AutoCanceledOrder oAutoCanceledOrder;
        private WithDrawalRequest oCashWithDrawal;
        private ChangePwd oChangePwd;
        private ClientInfo oClientInfo;
        private ClientList oClientList;
        private CompletePosition oCompletePosition;
        private Dividend oDividend;
        public ExchageStat oExchangeStat;
        private GraphHistory oGraphHistory;
        private GraphIntraday oGraphIntraday;
        private HeartBeat oHeartBeat;
        private HistoryTrade oHistoryTrade;
        private Holding oHolding;
        private Lock oLock;
        public MarketWatch oMarketWatch;
        public MBP oMbp;
        private MessageWindows oMessageWindow;
        public NDMOrder oNDMOrder;
        private NDMOutstanding oNDMOutstanding;
        private NDMRequest oNDMRequest;
        private NDMSummary oNDMSummary;
        public NAV oNav;
        private NetEquity oNetEquity;
        private OpenOrder oOpenOrder;
        private OpenPosition oOpenPosition;
        public Order oOrder;
        private Outstanding oOutStanding;
        private PriceList oPriceList;
        private RectificationOrder oRectificationOrder;
        private SecondLevelPwd oSecondLevelPwd;
        private Statement oStatement;
        private SymbolPortFolio oSymbolPortFolio;
        private SymbolSearch oSymbolSearch;
        private SymbolSummary oSymbolSummary;
        private Top25 oTop25;
        private TradeLog oTradeLog;
        private TradeMarginEq oTradeMarginEq;
        private TradingSummary oTradingSummary;
        public WaterFall oWaterFall;
        private XPriceCalc oXPriceCalc;
        private Help ohelp;
        #endregion Windows

        #region Communication
        /// <summary>
        /// Writes one or more '$'-terminated frames on the session socket; the heartbeat then
        /// waits another thirty seconds.
        /// </summary>
        public void send(string msg)
        {
            sendMust(msg);
            oHeartBeat.reset();
        }

        private void sendMust(string msg)
        {
            try
            {
                byte[] outStream = Encoding.ASCII.GetBytes(msg);
                serverStream.Write(outStream, 0, outStream.Length);
                serverStream.Flush();
            }
            catch { }
        }

        public void HeartBeatSend(string msg)
        {
            sendMust(msg);
        }

        /// <summary>
        /// Sends the login on the connected socket and reads the reply frame into returndata. A
        /// refusal ("~LOGINFAIL|text") is reported with code 9 and clears ServerIP, so no session
        /// starts.
        /// </summary>
        private void shakehand(string id, string pwd, int port)
        {
            try
            {
                serverStream = oSocket.GetStream();
                readData = "";
                sendMust(string.Format("~LOGIN|{0}|{1}|{2}|{3}$", id, pwd, ApplicationVersion, Info.Login.ComputerInformation()));
                StringBuilder reply = new StringBuilder();
                int b;
                while ((b = serverStream.ReadByte()) != -1 && b != '$')
                {
                    reply.Append((char)b);
                }
                returndata = reply.ToString();
                if (!returndata.StartsWith("~LOGIN|"))
                {
                    string[] data = returndata.Split('|');
                    throw new Exception(data.Length > 1 ? data[1] : "No reply from server");
                }
            }
            catch (Exception ex)
            {
                ServerIP = "";
                try { oSocket.Close(); }
                catch { }
                oWorker.ReportProgress(9, ex.Message);
            }
        }

        /// <summary>
        /// Starts the session from the login reply: the login info, the reader thread and the
        /// heartbeat, the menus the login type may use, the default windows and then the dialogs
        /// the login asks for.
        /// </summary>
        private void startCommunication(string returndata)
        {
            string[] datacol = returndata.Split('|');
            Info.Login.SetLoginInfo(_id, _pwd, datacol, txtPassword.Text);

            running = true;
            ctThread = new Thread(getMessage);
            ctThread.IsBackground = true;
            ctThread.Start();
            oHeartBeat.start();

            EnableAll = true;
            VisibleDockPanel = true;
            stripIndex.Visible = true;
            lblLoginID.Text = Info.Login.LoginID;
            lblMktStatus.Text = Info.Login.MarketStatus;

            bool trader = Info.Login.Type != "V";
            mnuLogin1.Enabled = false;
            mnuLock.Enabled = true;
            mnuChgPwd.Enabled = true;
            mnuMonitor.Enabled = true;
            mnuServices.Enabled = true;
            mnuTrade.Enabled = trader;
            mnuGraph.Enabled = true;
            mnuAbout.Enabled = true;
            mnuContents.Enabled = true;
            mnuMktWatch.Enabled = true;
            mnuChange.Enabled = trader && Info.Login.ChangeOrder != "N";
            mnuClientList.Enabled = true;
            mnuStatement.Enabled = true;
            mnuClientAtAisk.Enabled = trader;
            mnuSymbolPortfolio.Enabled = trader;
            mnuTradeMarginEq.Enabled = trader;
            mnuWaterFall.Visible = true;
            mnuNDM.Enabled = mnuNDM.Visible = trader && Info.Login.NDM;
            mnuCashWithdrawal.Enabled = mnuCashWithdrawal.Visible = Info.Login.CashWithdraw;
            mnuTipBuy.Visible = mnuTipSell.Visible = mnuTipChg.Visible = mnuTipCancel.Visible = trader;
            mnuTipExecuted.Visible = mnuTipOutstanding.Visible = mnuTipHolding.Visible = mnuTipNetEq.Visible = trader;
            mnuTipIntraday.Visible = mnuTipHistory.Visible = mnuTipAdvance.Visible = true;
            mnuTipWebClient.Visible = Info.Login.Webxs_Selvaria && Info.Login.Type == "C";

            openWindow(oMarketWatch);
            openWindow(oMessageWindow);

            openDisclaimer();
            if (Info.Login.ForcePwdChange == "Y")
            {
                openForcePwdChange();
            }
            if (datacol.Length > 14 && datacol[14] == "Y")
            {
                openSecondLevelPwd();
            }
        }

        /// <summary>
        /// Makes the client the selected one, which the net equity and statement windows follow,
        /// and asks for its net equity and holding.
        /// </summary>
        public void SetSelectedClient(string client)
        {
            Para.SelectedClient = client;
            if (oNetEquity != null) oNetEquity.setClient(client);
            if (oStatement != null) oStatement.setClient(client);
            send("~EQUATION|" + client + "$" + "~HOLDING|" + client + "$");
        }
        #endregion Communication

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblLoginID;
        private System.Windows.Forms.ToolStripStatusLabel lblClientCount;
        private System.Windows.Forms.ToolStripStatusLabel lblClock;
        private System.Windows.Forms.ToolStripStatusLabel lblIdle;
        private Selvaria.LedBulb oLedBulb;
        public System.Windows.Forms.ToolStripStatusLabel lblMktStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuLogin1;
        private System.Windows.Forms.ToolStripMenuItem mnuLock;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuChgPwd;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuExit1;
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
        internal System.Windows.Forms.ToolStripMenuItem mnuHoldingColor;
        private System.Windows.Forms.ToolStripMenuItem mnuTickerVisible;
        private System.Windows.Forms.ToolStripMenuItem mnuFullScreen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MnuRestSaveData;
        private System.Windows.Forms.ToolStripMenuItem mnuTrade;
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
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblLoginTitle;
        private System.Windows.Forms.LinkLabel lblDontHaveAccount;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.CheckBox chkServer;
        public System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.LinkLabel lblForgotPwd;
        private System.Windows.Forms.Button Cross;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Button cmdLogin;
        private System.Windows.Forms.Button cmdCancel;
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
        private System.ComponentModel.BackgroundWorker backgroundFP;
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
