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
    }
}
