/*
 * Runs the main window's own behaviour: startup, login state, exit and logout, opening child
 * windows, the index strip and the market-by-order windows. Main_Load applies the theme, starts a
 * background file cleanup, wires the BackgroundWorker and shows the login panel, logging in at
 * once when credentials were supplied beforehand. Most open methods share one pattern: where they
 * check for it, a null or disposed form is replaced; a hidden form gets a manual start position
 * and load(); then Show and Activate run under that form's lockObject. Both exit paths save the
 * grid layouts first, then send "~BYE|$", close the sockets and child windows, and end the
 * process. Strip updates are marshalled onto the UI thread with Invoke and serialized on
 * LockObject.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Threading;
using Selvaria.Info;
using Symbol_Search;

namespace Selvaria
{
    public partial class Main : Form
    {
        #region Form Events
        /// <summary>
        /// All setup runs in one try, so a throw at any step skips every later step in it,
        /// including the worker event wiring and the auto-login; the exception text is shown in a
        /// message box. The show, maximize and focus steps after the catch still run either way.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                // Visible follows DefaultTheme, so a branded theme keeps the form hidden until the
                // Show call near the end of this method.
                Visible = Program.oTheme.DefaultTheme;
                cmdLogin.BackColor = Program.oTheme.LoginBtnBackColor;
                cmdLogin.ForeColor = Program.oTheme.LoginBtnForeColor;
                cmdPwdRequest.BackColor = Program.oTheme.LoginBtnBackColor;
                cmdPwdRequest.ForeColor = Program.oTheme.LoginBtnForeColor;
                cmdBack1.BackColor = Program.oTheme.LoginBtnBackColor;
                cmdBack1.ForeColor = Program.oTheme.LoginBtnForeColor;
                cmdBack2.BackColor = Program.oTheme.LoginBtnBackColor;
                cmdBack2.ForeColor = Program.oTheme.LoginBtnForeColor;
                cmdSignSubmit.BackColor = Program.oTheme.LoginBtnBackColor;
                cmdSignSubmit.ForeColor = Program.oTheme.LoginBtnForeColor;

                // The announcement helper gets the form's icon and notifyIcon1;
                // ClosingChildWindows later hides that same tray icon on exit.
                oNotifyAnnouncement = new NotifyAnnouncement(Icon, notifyIcon1, this);

                stripIndex.Visible = false;

                oHistoryDataSet.Load();

                // DeleteOldFiles runs on its own thread so the load does not wait for it;
                // IsBackground lets the process end without waiting for the cleanup to finish.
                Thread cleanupThread = new Thread(new ThreadStart(this.DeleteOldFiles));
                cleanupThread.IsBackground = true;
                cleanupThread.Start();

                // The server settings load first; for a branded theme the block below then
                // overwrites all three server boxes with the theme's short name.
                LoadServer();
                // A branded theme pins the server: the name boxes are filled and hidden, and the
                // ticker is hidden and sized to 0 by 0 so it takes up no layout space.
                if (!Program.oTheme.DefaultTheme)
                {
                    txtServerIP.Text = Program.oTheme.ShortName;
                    txtFPServer.Text = Program.oTheme.ShortName;
                    txtSUServer.Text = Program.oTheme.ShortName;

                    txtFPServer.Visible = false;
                    txtSUServer.Visible = false;
                    grpServer.Visible = false;

                    lblDontHaveAccount.Visible = Program.oTheme.DontHaveAccount;
                    backGroundLogo.BackgroundImage = Program.oTheme.ImageMain;
                    grpBackLogo.BackColor = Program.oTheme.BackGroundColor;
                    lblTicker.Visible = false;
                    panelTicker.Visible = false;
                    panelTicker.Size = new Size(0, 0);
                }

                // The MDI client area is an ordinary child control of the form; this loop finds
                // it, paints it in the system control colour and keeps it in mdiClient.
                foreach (Control _control in this.Controls)
                {
                    if (_control is MdiClient)
                    {
                        _control.BackColor = SystemColors.Control;
                        mdiClient = _control as MdiClient;
                    }
                }//if

                // Centers the login group, raised by the extra 200: a 1280 by 1024 form with a 400
                // by 300 group gives Left (1280 - 400) / 2 = 440 and Top (1024 - 300 - 200) / 2 =
                // 262, which is 100 pixels above true center.
                grpLogin.Left = (this.Width - grpLogin.Width) / 2;
                grpLogin.Top = (this.Height - grpLogin.Height - 200) / 2;
                // The title takes the form "Title(version)", with no space before the parenthesis.
                this.Text = string.Format("{0}({1})", Program.oTheme.Title, ApplicationVersion);

                // This turns off the cross-thread check for all controls, so code on worker
                // threads that touches controls directly does not throw InvalidOperationException.
                Control.CheckForIllegalCrossThreadCalls = false;

                // Calling the handler with null arguments puts the form into its logged-out state:
                // all inputs enabled and the dock panel hidden.
                mnuLogin1_Click(null, null);    // on click 
                
                // The worker is configured and its three handlers are attached once, here; a
                // second call to Main_Load would attach them again.
                oWorker.WorkerReportsProgress = true;
                oWorker.WorkerSupportsCancellation = true;
                oWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
                oWorker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
                oWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                Thread.Sleep(10);

                // A non-empty Program.ID means the credentials came in before the form opened, so
                // they are copied in and login starts at once. The user ID box is overwritten with
                // the saved last client near the end of this method, after this login call has
                // already run.
                if (Program.ID != "")
                {
                    txtUserID.Text = Program.ID;
                    txtPassword.Text = Program.PWD;
                    Thread.Sleep(10);
                    cmdLogin_Click(null, null);
                }//if

                // A failed colour-scheme load falls back to a new ColorScheme; this inner catch
                // keeps that failure from reaching the outer message box and the steps after it.
                try
                {
                    colorScheme.load();
                }
                catch
                {
                    colorScheme = new ColorScheme();
                }//catch

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }
            // These steps sit outside the try, so the form is still shown, maximized and activated
            // even when setup threw.
            WindowState = FormWindowState.Minimized;
            Show();
            WindowState = FormWindowState.Maximized;
            BringToFront();
            Focus();// focus on main                 
            Activate();
             
            BoardMeeting.setInitialDateParameters();
            // A saved client code longer than two characters is treated as usable, so focus goes
            // to the password box; for example "AB" (length 2) leaves focus on the user ID box.
            txtUserID.Text = Selvaria.Properties.Settings.Default.LastClient; // default client code previously login
            if (txtUserID.Text.Length > 2)
            {
                txtPassword.Focus();
            }
            else
            {
                txtUserID.Focus();
            }
        }

        /// <summary>
        /// Asks the main service URL for the server's address list, then the backup URL. On success
        /// the typed server name and the list are saved and true is returned. Any failure,
        /// including an exception from the settings or SaveServer, falls through to the error
        /// dialog and returns false.
        /// </summary>
        private bool getnewIps()
        {
            try
            {
                string url1 = Properties.Settings.Default.ServerListUrl;          //Main
                string url2 = Properties.Settings.Default.ServerListBackupUrl;    //backup
                
                string serverShortName = txtServerIP.Text.ToLower();
                // The || short-circuits, so the backup is queried only when the main URL yields
                // nothing. innerGetNewIP fills _serverIPs, which SaveServer reads, so the save has
                // to come after the lookup.
                if ((innerGetNewIP(url1, serverShortName) || innerGetNewIP(url2, serverShortName)))
                {
                    SaveServer(txtServerIP.Text, _serverIPs);
                    return true;
                }
            }
            catch { }
            // This runs on a BackgroundWorker; the box and the inputs belong to the UI thread.
            Invoke((MethodInvoker)delegate
            {
                MessageBox.Show(string.Format("Invalid Server Name ({0})", txtServerIP.Text));
                EnableAll = true;
                txtServerIP.Enabled = true;
                chkServer.Checked = true;
                txtServerIP.Focus();
            });
            return false;
        }

        /// <summary>
        /// Calls the service's ws_getIp with the lowercased short name. A reply longer than 4
        /// characters is split on '|' into _serverIPs, and _serverName is set; for example "x|y|z"
        /// gives three entries. A reply of 4 or fewer characters, or any exception from the call or
        /// a null reply, returns false and leaves both fields unchanged.
        /// </summary>
        private bool innerGetNewIP(string _url, string ServerShortName)
        {
            Selvaria.pk.alravia.Selvaria ws = new Selvaria.pk.alravia.Selvaria();
            ws.Url = _url;
            try
            {
                string newIPs = ws.ws_getIp(ServerShortName, "selvaria_getip");
                if (newIPs.Length > 4)
                {
                    _serverIPs = newIPs.Split('|');
                    _serverName = ServerShortName;
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// GlobalPath and its Data folder are absolute to that path, while Messages, Settings,
        /// Logs, Profiles and Data are resolved against the current working directory. The
        /// existence checks make repeat calls harmless.
        /// </summary>
        private void createFolders()
        {
            if (!Directory.Exists(GlobalPath))
            {
                Directory.CreateDirectory(GlobalPath);
            }//if

            if (!Directory.Exists(GlobalPath + "\\Data"))
                Directory.CreateDirectory(GlobalPath + "\\Data");

            if (!Directory.Exists("Messages"))
                Directory.CreateDirectory("Messages");

            if (!Directory.Exists("Settings"))
                Directory.CreateDirectory("Settings");

            if (!Directory.Exists("Logs"))
                Directory.CreateDirectory("Logs");

            if (!Directory.Exists("Profiles"))
                Directory.CreateDirectory("Profiles");

            if (!Directory.Exists("Data"))
                Directory.CreateDirectory("Data");
        }

        /// <summary>
        /// Returns the form to its logged-out layout: every input enabled and the docking panel
        /// hidden.
        /// </summary>
        private void mnuLogin1_Click(object sender, EventArgs e)
        {
            EnableAll = true;
            VisibleDockPanel = false;
        }

        /// <summary>
        /// After a Yes, the three grid layouts are saved and the child windows hidden, each hide in
        /// its own try. Application.Restart then starts a new instance, and Environment.Exit(-1)
        /// ends this one at once, so none of the exit-path steps below run.
        /// </summary>
        private void mnuLogout_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure your want to Logout", "Logout", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                oMarketWatch.SaveColumnInfo();
                oOutStanding.SaveColumnInfo();
                oOpenOrder.SaveColumnInfo();

                try { foreach (Form _frm in this.MdiChildren) { try { _frm.Hide(); } catch (Exception) { } } } catch (Exception) { }

                Application.Restart();
                Environment.Exit(-1);
            }//if
        }

        /// <summary>
        /// The change-password form is created on first use and reused after that; openWindow shows
        /// it and loads it only while it is hidden.
        /// </summary>
        private void mnuChgPwd_Click(object sender, EventArgs e)
        {
            if (oChangePwd == null)
            {
                oChangePwd = new ChangePwd(this);
                oChangePwd.MdiParent = this;
            }
            openWindow(oChangePwd);
        }

        /// <summary>
        /// MBP visibility alone decides: when the MBP window is hidden, both MBP and a new or
        /// existing MBO window are opened for the current selection.
        /// </summary>
        private void openMBOMBP_ifClose()
        {
            if (!oMbp.Visible) { mnuMBP_Click(null, null); mnuMBO_Click(null, null); }
        }

        /// <summary>
        /// BeforeExit runs before the question, so layouts and the active profile are saved even if
        /// the user answers No. It also stops timer1, which is turned back on when closing is
        /// cancelled, and e.Cancel keeps the form open. On Yes, Environment.Exit ends the process
        /// without returning to the normal close sequence.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            BeforeExit();
            if (MessageBox.Show("Are you sure you want to exit", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                // Clearing running first lets any loops that test it stop before the sockets they
                // use are closed.
                running = false;
                try
                {
                    sendMust("~BYE|$");
                }
                catch { }
                // The 10 ms pause gives the goodbye message a moment to go out before the socket
                // is closed under it.
                Thread.Sleep(10);
                try { oSocket.Close(); }
                catch { }
                try { MarketWatch.oSocket.Close(); }
                catch { }

                // Each teardown step has its own try, so a socket that is already closed does not
                // stop the child windows from closing or the process from exiting.
                try { ClosingChildWindows(); }
                catch { }
                try { Environment.Exit(0); }
                catch { }
            }
            else
            {
                timer1.Enabled = true;
                e.Cancel = true;
                Activate();
            }
        }

        /// <summary>
        /// Same sequence as Main_FormClosing, but with no close event to cancel; answering No only
        /// restarts timer1, which BeforeExit stopped.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            BeforeExit();
            if (MessageBox.Show("Are you sure you want to exit", "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                running = false;
                try
                {
                    sendMust("~BYE|$");
                }
                catch { }
                Thread.Sleep(10);

                try { oSocket.Close(); }
                catch { }
                try { MarketWatch.oSocket.Close(); }
                catch { }

                try { ClosingChildWindows(); }
                catch { }
                try { Environment.Exit(0); }
                catch { }
            }
            else
            {
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// timer1 is stopped first, so its ticks do not run while the confirmation dialog is open.
        /// Each window is saved only when it exists. One try covers all three, so an exception in
        /// the market-watch save skips the other two.
        /// </summary>
        private void BeforeExit()
        {
            timer1.Enabled = false;
            try
            {
                if (oMarketWatch != null)
                {
                    oMarketWatch.SaveColumnInfo();
                    oMarketWatch.SaveProfile(oMarketWatch.ActiveProfile);
                }
                if (oOutStanding != null)
                {
                    oOutStanding.SaveColumnInfo();
                }
                if (oOpenOrder != null)
                {
                    oOpenOrder.SaveColumnInfo();
                }
            }
            catch { }
        }

        private void ClosingChildWindows()
        {
            // The tray icon is hidden before the process ends so it does not stay behind in the
            // notification area.
            notifyIcon1.Visible = false;
            foreach (Form _frm in this.MdiChildren)
            {
                // Each child is hidden, then closed, inside its own try, so one failing form does
                // not stop the rest from closing.
                try
                {
                    if (_frm != null && !_frm.IsDisposed)
                    {
                        _frm.Hide();
                        _frm.Close();
                    }
                }
                catch (Exception exp)
                {
                    exp.ToString();
                }
            }//foreach
        }

        #endregion Form Events

        #region Top Menu
        private void mnuRegular_Click(object sender, EventArgs e)
        {
            openWindow(oMarketWatch);
        }

        private void mnuMsg_Click(object sender, EventArgs e)
        {
            openWindow(oMessageWindow);
        }

        /// <summary>
        /// The caller must pass a form that is not disposed; this method does not recreate it. A
        /// hidden form gets a manual start position and load() before it is shown, with load()
        /// outside the lock. Show and Activate always run while holding the form's lockObject.
        /// </summary>
        public void openWindow(BaseClassDocking oForm)
        {
            if (oForm.Visible)
            {
                lock (oForm.lockObject)
                {
                    oForm.Show();
                    oForm.Activate();
                }
            }
            else
            {
                oForm.StartPosition = FormStartPosition.Manual;
                oForm.load();
                lock (oForm.lockObject)
                {
                    oForm.Show();
                    oForm.Activate();
                }
            }
        }
        /// <summary>
        /// Only IsDisposed is checked here, so oTradeLog must already be non-null. Unlike
        /// openWindow, load() runs inside the lock.
        /// </summary>
        public void openTradeLog()
        {
            if (oTradeLog.IsDisposed)
            {
                oTradeLog = new TradeLog(this);
                oTradeLog.MdiParent = this;
            }
            if (oTradeLog.Visible)
            {
                lock (oTradeLog.lockObject)
                {
                    oTradeLog.Show();
                    oTradeLog.Activate();
                }
            }
            else
            {
                lock (oTradeLog.lockObject)
                {
                    oTradeLog.StartPosition = FormStartPosition.Manual;
                    oTradeLog.load();
                    oTradeLog.Show();
                    oTradeLog.Activate();
                }
            }
        }
        /// <summary>
        /// Null and disposed are tested one after the other; either case builds a fresh Holding
        /// parented to this form before the visibility branch.
        /// </summary>
        public void openPortFolio()
        {
            if (oHolding == null)
            {
                oHolding = new Holding(this);
                oHolding.MdiParent = this;
            }
            if (oHolding.IsDisposed)
            {
                oHolding = new Holding(this);
                oHolding.MdiParent = this;
            }
            if (oHolding.Visible)
            {
                lock (oHolding.lockObject)
                {
                    oHolding.Show();
                    oHolding.Activate();
                }
            }
            else
            {
                lock (oHolding.lockObject)
                {
                    oHolding.StartPosition = FormStartPosition.Manual;
                    oHolding.load();
                    oHolding.Show();
                    oHolding.Activate();
                }
            }
        }
        /// <summary>
        /// Both branches only show and activate, so NetEquity never gets load() or a manual start
        /// position here.
        /// </summary>
        public void openNetEquity()
        {
            if (oNetEquity == null)
            {
                oNetEquity = new NetEquity(this);
                oNetEquity.MdiParent = this;
            }
            if (oNetEquity.IsDisposed)
            {
                oNetEquity = new NetEquity(this);
                oNetEquity.MdiParent = this;
            }
            if (oNetEquity.Visible)
            {
                lock (oNetEquity.lockObject)
                {
                    oNetEquity.Show();
                    oNetEquity.Activate();
                }
            }
            else
            {
                lock (oNetEquity.lockObject)
                {
                    oNetEquity.Show();
                    oNetEquity.Activate();
                }
            }
        }
        public void openOutStanding()
        {
            if (oOutStanding.IsDisposed)
            {
                oOutStanding = new Outstanding(this);
                oOutStanding.MdiParent = this;
            }
            if (oOutStanding.Visible)
            {
                lock (oOutStanding.lockObject)
                {
                    oOutStanding.Show();
                    oOutStanding.Activate();
                }
            }
            else
            {
                lock (oOutStanding.lockObject)
                {
                    oOutStanding.StartPosition = FormStartPosition.Manual;
                    oOutStanding.load();
                    oOutStanding.Show();
                    oOutStanding.Activate();
                }
            }
        }
        /// <summary>
        /// Null and disposed are handled by one combined test, so a missing or closed window is
        /// rebuilt before it is shown.
        /// </summary>
        public void openAutoCanceledOrder()
        {
            if (oAutoCanceledOrder == null || oAutoCanceledOrder.IsDisposed)
            {
                oAutoCanceledOrder = new AutoCanceledOrder(this);
                oAutoCanceledOrder.MdiParent = this;
            }
            if (oAutoCanceledOrder.Visible)
            {
                lock (oAutoCanceledOrder.lockObject)
                {
                    oAutoCanceledOrder.Show();
                    oAutoCanceledOrder.Activate();
                }
            }
            else
            {
                lock (oAutoCanceledOrder.lockObject)
                {
                    oAutoCanceledOrder.StartPosition = FormStartPosition.Manual;
                    oAutoCanceledOrder.load();
                    oAutoCanceledOrder.Show();
                    oAutoCanceledOrder.Activate();
                }
            }
        }
        public void openOpenOrders()
        {
            if (oOpenOrder.IsDisposed)
            {
                oOpenOrder = new OpenOrder(this);
                oOpenOrder.MdiParent = this;
            }
            if (oOpenOrder.Visible)
            {
                lock (oOpenOrder.lockObject)
                {
                    oOpenOrder.Show();
                    oOpenOrder.Activate();
                }
            }
            else
            {
                lock (oOpenOrder.lockObject)
                {
                    oOpenOrder.StartPosition = FormStartPosition.Manual;
                    oOpenOrder.load();
                    oOpenOrder.Show();
                    oOpenOrder.Activate();
                }
            }
        }

        //rectification order
        public void openRectificationOrder(bool isRecti)
        {
            if (oRectificationOrder.IsDisposed)
            {
                oRectificationOrder = new RectificationOrder(this);
                oRectificationOrder.MdiParent = this;
            }        
            if (!oRectificationOrder.Visible)
            {
                lock (oRectificationOrder.lockObject)
                {
                    oRectificationOrder.StartPosition = FormStartPosition.Manual;
                    oRectificationOrder.load();
                }
            }

            lock (oRectificationOrder.lockObject)
            {
                oRectificationOrder.SetType(isRecti);
                oRectificationOrder.Show();
                oRectificationOrder.Activate();
            }
        }

        public void openNDMOutStanding()
        {
            if (oNDMOutstanding.IsDisposed)
            {
                oNDMOutstanding = new NDMOutstanding(this);
                oNDMOutstanding.MdiParent = this;
            }
            if (oNDMOutstanding.Visible)
            {
                lock (oNDMOutstanding.lockObject)
                {
                    oNDMOutstanding.Show();
                    oNDMOutstanding.Activate();
                }
            }
            else
            {
                lock (oNDMOutstanding.lockObject)
                {
                    oNDMOutstanding.StartPosition = FormStartPosition.Manual;
                    oNDMOutstanding.load();
                    oNDMOutstanding.Show();
                    oNDMOutstanding.Activate();
                }
            }
        }
        public void openNDMRequest()
        {
            if (oNDMRequest.IsDisposed)
            {
                oNDMRequest = new NDMRequest(this);
                oNDMRequest.MdiParent = this;
            }
            if (oNDMRequest.Visible)
            {
                lock (oNDMRequest.lockObject)
                {
                    oNDMRequest.Show();
                    oNDMRequest.Activate();
                }
            }
            else
            {
                lock (oNDMRequest.lockObject)
                {
                    oNDMRequest.StartPosition = FormStartPosition.Manual;
                    oNDMRequest.load();
                    oNDMRequest.Show();
                    oNDMRequest.Activate();
                }
            }
        }
        /// <summary>
        /// A login of type "V" blocks these four menu items; for it the click does nothing.
        /// </summary>
        private void mnuHolding_Click(object sender, EventArgs e)
        {
            if (Login.Type != "V")
            {
                openPortFolio();
            }
        }
        private void mnuNetEquity_Click(object sender, EventArgs e)
        {
            if (Login.Type != "V")
            {
                openNetEquity();
            }
        }
        private void mnuOutStanding_Click(object sender, EventArgs e)
        {
            if (Login.Type != "V")
            {
                openOutStanding();
            }
        }
        private void mnuTradeLog_Click(object sender, EventArgs e)
        {
            if (Login.Type != "V")
            {
                openTradeLog();
            }
        }


        /// <summary>
        /// The search window is created on first use, parented to this form, and shown through
        /// openWindow.
        /// </summary>
        private void munSearch_Click(object sender, EventArgs e)
        {
            if (oSymbolSearch == null)
            {
                oSymbolSearch = new SymbolSearch(this);
                oSymbolSearch.MdiParent = this;
            }
            openWindow(oSymbolSearch);
        }

        private void mnuClientList_Click(object sender, EventArgs e)
        {
            if (oClientList == null)           
            {
                oClientList = new ClientList(this);
                oClientList.MdiParent = this;
            }
            openWindow(oClientList);
        }

        private void mnuAccountLgr_Click(object sender, EventArgs e)
        {
            if (oStatement == null)
            {
                oStatement = new Statement(this);
                oStatement.MdiParent = this;
            }
            openWindow(oStatement);
        }

        /// <summary>
        /// SetFocus is called after openWindow, so on a first open it runs after load() has built
        /// the order form.
        /// </summary>
        public void orderWindow()
        {
            openWindow(oOrder);
            oOrder.SetFocus();
        }
        #endregion Top Menu

        #region Help Menu
        /// <summary>
        /// About is a new modal dialog owned by this form on every click; ShowDialog blocks until
        /// it closes.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            About _about = new About();
            _about.StartPosition = FormStartPosition.CenterScreen;
            _about.ShowDialog(this);
        }
        #endregion Help Menu

        #region Strip indicies
        /// <summary>
        /// The clicked dropdown item's ToString text becomes the selected index symbol, and the
        /// value labels are cleared on the UI thread. If index data for that symbol is already
        /// held, setIndexStrip refills them at once.
        /// </summary>
        private void mnuIndexSymbol_Click(object sender, EventArgs e)
        {
            lock (LockObject)
            {
                Invoke((MethodInvoker)(() =>
                {
                    lblSymbol.Text = sender.ToString();
                    lblChg.Text = "";
                    lblCurr.Text = "";
                    lblHigh.Text = "";
                    lblLow.Text = "";
                    lblHighChg.Text = "";
                    lblLowChg.Text = "";
                }
                    ));
            }
            // lblSymbol.Text is read after Invoke has returned, so it already holds the newly
            // chosen symbol.
            if (MarketWatch.ht_Index.ContainsKey(lblSymbol.Text))
            {
                setIndexStrip((IndexData)MarketWatch.ht_Index[lblSymbol.Text]);
            }
        }

        /// <summary>
        /// A symbol is added to Login.indexList and to the dropdown only the first time it is seen,
        /// so repeat updates for the same index create no duplicate menu items. Each new item is
        /// wired to mnuIndexSymbol_Click.
        /// </summary>
        private void FillIndeces(string symbol)
        {
            //How to use Tag, never use lable, use lable.Text insted
            if (!Login.indexList.Contains(symbol))
            {
                Login.indexList.Add(symbol, symbol);

                Invoke((MethodInvoker)(() =>
                {
                    lblSymbol.DropDownItems.Add(symbol).Click += new System.EventHandler(mnuIndexSymbol_Click);
                }
                ));
            }
        }

        /// <summary>
        /// Returns the position of the nth match, counting from 1. The search starts at index + 1,
        /// which is 1, so a match at position 0 is never counted. For "a,b,c" with "," and 2, the
        /// first hit is at 1 and the second at 3, which is returned. An occurence of 0 or less, or
        /// too few matches, returns -1.
        /// </summary>
        public static int IndexOfOccurence(string text, string match, int occurence)
        {
            int i = 1, index = 0;
            while (i <= occurence && (index = text.IndexOf(match, index + 1)) != -1)
            {
                if (i == occurence)
                    return index;
                i++;
            }
            return -1;
        }

        public void setAdvDecStrip(string AdvDec)
        {
            Invoke((MethodInvoker)(() =>
            {
                lock (LockObject)
                {
                    // Splitting on both '|' and ';' gives one flat array. Field 0 is skipped, and
                    // fields 1 to 3 are the advancing, declining and unchanged counts: "X|12;5;3"
                    // shows ▲ 12, ▼ 5 and ■ 3. Fewer than four fields throws inside Invoke.
                    string[] split = AdvDec.Split(new Char[] { '|', ';' });
                    lblINC.Text = string.Format("{0} {1}", "▲", split[1]);//"▲▬▼"
                    lblDEC.Text = string.Format("{0} {1}", "▼", split[2]);//
                    lblUnChg.Text = string.Format("{0} {1}", "■", split[3]);
                }
            }
            ));
        }

        /// <summary>
        /// Current minus Change is the reference level the high and low are measured from. With
        /// Current 1050, Change 50, High 1060 and Low 990, the base is 1000, so chgHigh is 60
        /// (green) and chgLow is -10 (red). changeP divides by Previous: 50 * 100 / 1000 gives
        /// 5.00%. A Previous of 0 gives an infinite or NaN double rather than an exception.
        /// </summary>
        public void setIndexStrip(IndexData oIndexData)
        {
            double chgHigh = oIndexData.High - (oIndexData.Current - oIndexData.Change);
            double chgLow = oIndexData.Low - (oIndexData.Current - oIndexData.Change);
            double changeP = (oIndexData.Change * 100) / oIndexData.Previous;
            // FillIndeces is called before the strip update, so every symbol that arrives gets a
            // dropdown entry even when it is not the one on display.
            this.FillIndeces(oIndexData.Symbol);

            Invoke((MethodInvoker)(() =>
            {
                try
                {
                    lock (LockObject)
                    {
                        // Only the selected symbol repaints the change, high, low and current
                        // labels; the volume block below is updated separately.
                        if (lblSymbol.Text == oIndexData.Symbol)
                        {
                            if (oIndexData.Change < 0)
                            {
                                lblChg.ForeColor = Color.Red;
                                lblChg.ImageIndex = 1;
                            }
                            else
                            {
                                lblChg.ForeColor = Color.FromArgb(24, 161, 38);
                                lblChg.ImageIndex = -1;
                            }
                            if (chgHigh < 0)
                            {
                                lblHighChg.ForeColor = Color.Red;
                            }
                            else
                            {
                                lblHighChg.ForeColor = Color.FromArgb(24, 161, 38);
                            }
                            if (chgLow < 0)
                            {
                                lblLowChg.ForeColor = Color.Red;
                            }
                            else
                            {
                                lblLowChg.ForeColor = Color.FromArgb(24, 161, 38);
                            }

                            // Form width picks the label style: below 1010 pixels, short prefixes
                            // such as "Hi" and "Cur" with the spacers blanked; from 1010 to 1149,
                            // longer words with the spacers blanked; at 1150 or more, spaced-out
                            // text with the spacers left unchanged.
                            if (this.Width < 1010)
                            {
                                lblHigh.Text = string.Format("Hi:{0:#,##0.00}", oIndexData.High);
                                lblHighChg.Text = string.Format("({0})", chgHigh.ToString("0.00"));
                                lblLow.Text = string.Format("Lo:{0:#,##0.00}", oIndexData.Low);
                                lblLowChg.Text = string.Format("({0})", chgLow.ToString("0.00"));

                                lblCurr.Text = string.Format("Cur:{0:#,##0.00}", oIndexData.Current);
                                lblChg.Text = string.Format("Chg:{0}({1}%)", oIndexData.Change.ToString("0.00"), changeP.ToString("0.00"));
                                
                                Spacer01.Text = "";
                                Spacer02.Text = "";
                                Spacer04.Text = "";
                                Spacer05.Text = "";
                            }
                            else if (this.Width < 1150)
                            {
                                lblHigh.Text = string.Format("High:{0:#,##0.00}", oIndexData.High);
                                lblHighChg.Text = string.Format("({0})", chgHigh.ToString("0.00"));
                                lblLow.Text = string.Format("Low:{0:#,##0.00}", oIndexData.Low);
                                lblLowChg.Text = string.Format("({0})", chgLow.ToString("0.00"));
                                lblCurr.Text = string.Format("Curr:{0:#,##0.00}", oIndexData.Current);
                                lblChg.Text = string.Format("Chg:{0}({1}%)", oIndexData.Change.ToString("0.00"), changeP.ToString("0.00"));

                                Spacer01.Text = "";
                                Spacer02.Text = "";
                                Spacer04.Text = "";
                                Spacer05.Text = "";
                            }
                            else
                            {
                                lblHigh.Text = string.Format("High : {0:#,##0.00}", oIndexData.High);
                                lblHighChg.Text = string.Format("({0})", chgHigh.ToString("0.00"));
                                lblLow.Text = string.Format("Low : {0:#,##0.00}", oIndexData.Low);
                                lblLowChg.Text = string.Format("({0})", chgLow.ToString("0.00"));
                                lblCurr.Text = string.Format("Current : {0:#,##0.00}", oIndexData.Current);
                                lblChg.Text = string.Format("Chg : {0} ({1}%)", oIndexData.Change.ToString("0.00"), changeP.ToString("0.00"));
                            }
                        }
                        // ALLSHR refreshes the volume, value and average labels whatever symbol is
                        // selected. The average is Value divided by Volume, forced to 0 when
                        // Volume is 0: 5,000,000 over 200,000 gives 25.00.
                        if (oIndexData.Symbol == "ALLSHR")
                        {
                            try
                            {
                                double avg = (oIndexData.Volume == 0) ? 0 : (oIndexData.Value / oIndexData.Volume);
                                avg = Math.Round(avg, 2);
                                if (this.Width < 1010)
                                {
                                    lblVolume.Text = string.Format("Vol:{0:#,##0}", oIndexData.Volume);
                                    lblValue.Text = string.Format("Val:{0:#,##0}", oIndexData.Value);
                                    lblAvg.Text = string.Format("Avg:{0:#,##0.00}", avg);
                                }
                                else if (this.Width < 1150)
                                {
                                    lblVolume.Text = string.Format("Vol:{0:#,##0}", oIndexData.Volume);
                                    lblValue.Text = string.Format("Val:{0:#,##0.00}", oIndexData.Value);
                                    lblAvg.Text = string.Format("Avg:{0:#,##0.00}", avg);
                                }
                                else
                                {
                                    lblVolume.Text = string.Format("Vol : {0:#,##0}", oIndexData.Volume);
                                    lblValue.Text = string.Format("Val : {0:#,##0.00}", oIndexData.Value);
                                    lblAvg.Text = string.Format("Avg : {0:#,##0.00}", avg);
                                }
                            }
                            catch { }
                        }
                    }
                }
                catch  { }
            }
                ));
        }
        #endregion Strip indicies

        #region Right Click
        /// <summary>
        /// Walks MBOList under its lock, removing disposed windows and writing each live symbol and
        /// book pair into "~MBOLST|". A window that already shows the requested pair is brought
        /// forward; if none does, a new one is created. Two live windows A^X and B^Y plus a request
        /// for C^Z send "~MBOLST|A^X,B^Y,C^Z,|$". The single-symbol MBO request is sent in both
        /// cases.
        /// </summary>
        public void OpenMBO(string grdSymbol, string grdBook)
        {
            StringBuilder mboLst = new StringBuilder("~MBOLST|");
            lock (MBOList)
            {
                bool isThere = false;
                for (int _i = 0; _i < MBOList.Count; _i++)
                {
                    MBO _mbo = MBOList[_i];
                    if (!_mbo.IsDisposed)
                    {
                        string boardCode = _mbo.getSymbol();
                        string book = _mbo.getBook();
                        mboLst.AppendFormat("{0}^{1},", boardCode, book);
                        if (boardCode == grdSymbol && book == grdBook)
                        {
                            _mbo.Activate();
                            _mbo.Visible = true;
                            isThere = true;
                        }
                    }
                    else
                    {
                        // Stepping _i back after RemoveAt keeps the loop from skipping the item
                        // that shifted into the removed slot.
                        MBOList.RemoveAt(_i);
                        _i--;
                    }
                }
                if (!isThere)
                {
                    // When more than five live windows remain, the oldest (index 0) is closed
                    // before the new one is added, so the list holds at most six after this call;
                    // its pair, listed first, leaves the request.
                    if (MBOList.Count > 5)
                    {
                        MBO _mbo = MBOList[0];
                        mboLst.Replace(string.Format("~MBOLST|{0}^{1},", _mbo.getSymbol(), _mbo.getBook()), "~MBOLST|");
                        _mbo.Close();
                        MBOList.RemoveAt(0);
                    }
                    MBO _newMBO = new MBO(this);
                    _newMBO.MdiParent = this;
                    MBOList.Add(_newMBO);
                    _newMBO.setSymbol(grdSymbol, grdBook);
                    openWindow(_newMBO);
                    mboLst.AppendFormat("{0}^{1},", grdSymbol, grdBook);
                }
                mboLst.Append("|$");
                oMarketWatch.send(mboLst.ToString());
                oMarketWatch.oneSymbolRequestMBO(grdSymbol, grdBook, "MBO");
            }
        }

        private void mnuMBO_Click(object sender, EventArgs e)
        {
            OpenMBO(SelectedSymbol, SelectedBook);
        }

        /// <summary>
        /// MBP uses one shared window, so choosing another row replaces its symbol and book before
        /// it is shown, unlike MBO, which keeps several windows.
        /// </summary>
        private void mnuMBP_Click(object sender, EventArgs e)
        {
            oMbp.setSymbol(SelectedSymbol, SelectedBook);
            openWindow(oMbp);
        }               

        /// <summary>
        /// Here the symbol is set after openWindow, the reverse of the MBP order, so a first open
        /// loads the window before it receives the symbol.
        /// </summary>
        private void mnuIntradayGraph_Click(object sender, EventArgs e)
        {
            string symbol = oMarketWatch.GetSelectedSymbol();
            openWindow(oGraphIntraday);
            oGraphIntraday.setSymbol(symbol, 0);
        }

        private void mnuHistoryGraph_Click(object sender, EventArgs e)
        {
            string symbol = oMarketWatch.GetSelectedSymbol();
            openWindow(oGraphHistory);
            oGraphHistory.setSymbol(symbol, 0);
        }

        /// <summary>
        /// The selected symbol is appended to the query string without encoding, and LaunchBrowser
        /// opens the result under the "GRAPH" kind.
        /// </summary>
        private void mnuAdvanceGraph_Click(object sender, EventArgs e)
        {
            string url = "http://charts.example/stockfunda/stock/charts2.php?symbol=" + oMarketWatch.GetSelectedSymbol();
            LaunchBrowser("GRAPH", "", "", url);
        }

        private void mnuGraphFunda_Click(object sender, EventArgs e)
        {
            string url = "http://charts.example/stockfunda/charts/vtcharts.php?symbol=" + oMarketWatch.GetSelectedSymbol();
            LaunchBrowser("GRAPH", "", "", url);
        }

        #endregion Right Click
    }
}
