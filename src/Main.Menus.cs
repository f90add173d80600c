/*
 * Handles the main form's menu, login and status-bar events. The order change and cancel menus
 * scan the message grid for a pipe-delimited report that belongs to the logged-in user, and feed
 * its fields into the shared order window. Login checks the three text boxes and stores the id,
 * encrypted password and port in fields. It then hands off to a background worker that picks
 * server addresses, connects a TcpClient, runs the handshake, saves the address list to
 * Settings\server.inf and reloads it; ServerIP is reset to empty before each attempt and tells the
 * completion handler whether to start communication. A timer drives the clocks, the idle lock, a
 * blinking menu item and the scrolling ticker, and most other menu items create one MDI child form
 * on first use and pass it to openWindow.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics; 
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace Selvaria 
{
    public partial class Main : Form
    {        
        /// <summary>
        /// Opens the order window in change mode for the first qualifying report found in the
        /// message grid. Nothing happens when Info.Login.ChangeOrder is "N".
        /// </summary>
        public void mnuChange_Click(object sender, EventArgs e)
        {
            // The grid is locked for the whole scan, so any other code that locks the same grid
            // object waits until the order window has been opened.
            lock (oMessageWindow.grdMessage)
            {
                try
                {
                    if (Info.Login.ChangeOrder != "N")
                    {
                        int count = oMessageWindow.grdMessage.Rows.Count;
                        for (int i = 0; i < oMessageWindow.grdMessage.Rows.Count; i++)
                        {
                            try
                            {
                                // MessageScrollup picks the scan direction: true walks rows from
                                // the top, false from the bottom, so with 5 rows the first index
                                // read is 0 or 4. Either way the first match ends the method.
                                int k = Selvaria.Properties.Settings.Default.MessageScrollup ? i : (count - 1 - i);

                                string oReport = oMessageWindow.grdMessage[k, 2].ToString();

                                // Reports of 5 characters or fewer are skipped before any
                                // splitting.
                                if (oReport.Length > 5)
                                {
                                    if (oReport.Contains("queued") || oReport.Contains("changed") || oReport.Contains("Accepted"))
                                    {
                                       
                                        // Fields 1, 5, 6, 10, 11, 12, 15, 16 and 17 are read
                                        // below, so a report with fewer than 18 fields throws on
                                        // indexing and is skipped by the per-row catch.
                                        string[] data = oReport.Split('|');
                                        // Only order numbers of exactly 10 characters are
                                        // considered. Characters 1 to 3 of that number are
                                        // compared with the login id, and when they are "SLF" the
                                        // account number in field 1 is compared instead.
                                        if (data[11].Length == 10)
                                        {
                                            string senUserID = data[11].Substring(1, 3);
                                            if (senUserID == "SLF")
                                            {
                                                senUserID = data[1];
                                            }
                                            if (senUserID == Info.Login.LoginID)
                                            {
                                                // Field positions used: 1 account, 5 quantity, 6
                                                // price, 10 exchange order number, 11 order number,
                                                // 12 symbol, 15 side, 16 order type code, 17 book.
                                                string Symbol = data[12];
                                                string ExchangeOrderNo = data[10];
                                                string Side = data[15];
                                                string Book = data[17];
                                                string OrderNo = data[11];
                                                string AccountNo = data[1];
                                                double Quantity = 0.0;
                                                // A quantity that does not parse stays 0.0 and is
                                                // passed on as "0". The "0" format also rounds, so
                                                // 150.6 is passed as "151".
                                                double.TryParse(data[5], out Quantity);
                                                string txnTime = " ";
                                                string price = data[6];

                                                string txnType = "LIMIT";
                                                // Code "2", or any code not listed, gives LIMIT; "4"
                                                // gives STOPLOSS and "J" gives MIT.
                                                switch (data[16])
                                                {
                                                    case "2": txnType = "LIMIT"; break;
                                                    case "4": txnType = "STOPLOSS"; break;
                                                    case "J": txnType = "MIT"; break;
                                                }

                                                // A matching report whose type is not LIMIT ends the
                                                // whole scan without opening anything, so an older
                                                // LIMIT report further along the grid is not
                                                // reached.
                                                if (txnType!="LIMIT")
                                                {
                                                    return;
                                                }

                                                // txnTime is a single space. orderWindow is called
                                                // only after init has loaded these values into
                                                // oOrder.
                                                oOrder.init("G", Symbol, Side, "Change Order", txnType, Book, ExchangeOrderNo, OrderNo, price, Quantity.ToString("0"), AccountNo,txnTime);

                                                orderWindow();

                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }

                    }
                }
                finally
                {
                }
            }
        }
        /// <summary>
        /// Same scan as mnuChange_Click, but for a cancel. It does not check ChangeOrder, accepts
        /// every order type, and swallows errors from the whole scan as well as from each row.
        /// </summary>
        public void mnuCancel_Click(object sender, EventArgs e)
        {
            lock (oMessageWindow.grdMessage)
            {
                try
                {
                    int count = oMessageWindow.grdMessage.Rows.Count;
                    for (int i = 0; i < oMessageWindow.grdMessage.Rows.Count; i++)
                    {
                        try
                        {
                            int k = Selvaria.Properties.Settings.Default.MessageScrollup ? i : (count - 1 - i);

                            string oReport = oMessageWindow.grdMessage[k, 2].ToString();

                            if (oReport.Length > 5)
                            {
                                // "Accepted" is not matched here, unlike the change menu, so a
                                // report that only says Accepted is passed over.
                                if (oReport.Contains("queued") || oReport.Contains("changed") )
                                {

                                    string[] data = oReport.Split('|');
                                    if (data[11].Length == 10)
                                    {
                                        string senUserID = data[11].Substring(1, 3);
                                        if (senUserID == "SLF")
                                        {
                                            senUserID = data[1];
                                        }
                                        if (senUserID == Info.Login.LoginID)
                                        {

                                            string ExchangeOrderNo = data[10];
                                            string Symbol = data[12];
                                            string Side = data[15];
                                            string Book = data[17];
                                            string OrderNo = data[11];
                                            string txnType = "LIMIT";
                                            string AccountNo = data[1];
                                            double Quantity=0.0;
                                            double.TryParse(data[5], out Quantity);
                                            string txnTime = " ";
                                            string price = data[6];

                                           

                                            // Here the type code only labels the cancel request;
                                            // no type stops it.
                                            switch (data[16])
                                            {
                                                case "2": txnType = "LIMIT"; break;
                                                case "4": txnType = "STOPLOSS"; break;
                                                case "J": txnType = "MIT"; break;
                                            }

                                            // After the order window opens, break leaves the row
                                            // loop, so only the first matching report in the
                                            // MessageScrollup direction is used.
                                            oOrder.init("F", Symbol, Side, "Cancel Order", txnType, Book, ExchangeOrderNo, OrderNo, price, Quantity.ToString("0"), AccountNo,txnTime);
                                            orderWindow();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }
                  
                }
                catch
                {

                }
                finally
                {
                }
            }
        }
        /// <summary>
        /// The form is created once, with this form as MDI parent, and reused; later clicks only
        /// pass the existing instance to openWindow. The other window menus below follow the same
        /// pattern.
        /// </summary>
        private void mnuTradeMarginEq_Click(object sender, EventArgs e)
        {
            if (oTradeMarginEq == null)
            {
                oTradeMarginEq = new TradeMarginEq(this);
                oTradeMarginEq.MdiParent = this;
            }
            openWindow(oTradeMarginEq);
        }      
        private void mnuLockedLayout_Click(object sender, EventArgs e)
        {
        }
        private void mnuShortcutKeys_Click(object sender, EventArgs e)
        {
            if (ohelp == null)
            {
                ohelp = new Help(this);
                ohelp.MdiParent = this;
            }
            openWindow(ohelp);
        }
        private void mnuClientInfo_Click(object sender, EventArgs e)
        {
            if (oClientInfo == null)
            {
                oClientInfo = new ClientInfo(this);
                oClientInfo.MdiParent = this;
            }
            openWindow(oClientInfo);
        }
       

        /// <summary>
        /// Write-only switch for the login controls. Setting it to either value unchecks chkServer;
        /// if the box was checked, this fires chkServer_CheckedChanged, which disables the server
        /// and port boxes. The progress bar is shown exactly while the controls are disabled.
        /// </summary>
        public bool EnableAll
        {
            set
            {
                this.txtUserID.Enabled = value;
                this.txtPassword.Enabled = value;
                this.cmdCancel.Enabled = value;
                this.cmdLogin.Enabled = value;

                this.chkServer.Checked = false;
                this.chkServer.Enabled = value;
                this.progressBar1.Visible = !value;
            }
        }
        /// <summary>
        /// Setting true hides the login group and background logo; setting false shows them again.
        /// </summary>
        public bool VisibleDockPanel
        {
            set
            {
                this.grpLogin.Visible = !value;
                this.grpBackLogo.Visible = !value;
            }
        }
        /// <summary>
        /// Starts a login attempt, from the button or from Enter in a text box via txt_KeyPress.
        /// The typed id is saved as LastClient before validation, and a failure to save is ignored.
        /// </summary>
        private void cmdLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Properties.Settings.Default.LastClient = txtUserID.Text;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }

            this.lblMessage.Text = "";
            this.EnableAll = false;
            // ServerIP is cleared so that worker_RunWorkerCompleted starts communication only if
            // SearchForServer sets it again during this attempt.
            ServerIP = "";
            txtPassword.Text = txtPassword.Text.Trim();
            txtUserID.Text = txtUserID.Text.Trim();
            txtServerIP.Text = txtServerIP.Text.Trim();

            string id = txtUserID.Text.Trim();
            // An empty value, any "$" character, or the placeholder text ":USERNAME:" is rejected.
            // Each rejection re-enables the controls and focuses the box that failed.
            if (id == "" || txtUserID.Text.Contains("$") || id == ":USERNAME:")
            {
                this.EnableAll = true;
                this.lblMessage.Text = "Invalid username";
                txtUserID.Focus();
                return;
            }

            string pwd = txtPassword.Text.Trim();
            if (pwd == "" || txtPassword.Text.Contains("$") ||
                pwd == ":Password:")
            {
                this.EnableAll = true;
                this.lblMessage.Text = "Password required/Invalid password";
                txtPassword.Focus();
                return;
            }

            // When the server box is empty or shows ":Server:", chkServer is checked, which
            // through its handler re-enables both the server and port boxes so the user can type a
            // server.
            if (txtServerIP.Text == "" || txtServerIP.Text == ":Server:")
            {
                this.EnableAll = true;
                this.lblMessage.Text = "Invalid Server Name";
                this.txtServerIP.Enabled = true;
                this.chkServer.Checked = true;
                txtServerIP.Focus();
                return;
            }

            // The values are copied into fields for worker_DoWork, which runs on a thread-pool
            // thread; _pwd holds the Encrypt.ENCRYPT result rather than the typed text.
            // Convert.ToInt32 throws on non-numeric port text, and that exception is not caught in
            // this method.
            this.EnableAll = false;
            this._id = txtUserID.Text;
            this._pwd = Encrypt.ENCRYPT(txtPassword.Text);
            this._port = Convert.ToInt32(txtPort.Text);
            oWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Runs on the worker's thread and chooses where to connect. A literal IP address is used
        /// on its own. A name uses the cached _serverIPs: getnewIps is called first when the name
        /// differs from _serverName, and called once more before one retry after a failed search.
        /// Progress code 9 signals failure to worker_ProgressChanged.
        /// </summary>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            IPAddress tmpip;
            if (IPAddress.TryParse(txtServerIP.Text, out tmpip))
            {
                this._serverIPs = new string[] { txtServerIP.Text };
                this._serverName = txtServerIP.Text;
                // Direct login
                if (this.SearchForServer())
                {
                    // shakehand is given the id, encrypted password and port that cmdLogin_Click
                    // stored before starting the worker.
                    this.shakehand(_id, _pwd, _port);
                }
                else
                {
                    oWorker.ReportProgress(9, "Unable to Connect Server");
                }
            }
            else
            {
                if (_serverName != txtServerIP.Text)
                {
                    this.getnewIps();
                }
                if (this.SearchForServer())
                {
                    this.shakehand(_id, _pwd, _port);
                }
                else
                {
                    // Progress code 1 is only a status message; it does not re-enable the
                    // controls.
                    oWorker.ReportProgress(1, "Gettings New IP(s)");
                    if (this.getnewIps())
                    {
                        if (this.SearchForServer())
                        {
                            this.shakehand(_id, _pwd, _port);
                        }
                        else
                        {
                            oWorker.ReportProgress(9, "Unable to Connect Server");
                        }
                    }
                }
            }
            // The list is saved whether or not a connection was made. LoadServer then rereads the
            // file, so _serverName and _serverIPs end up equal to what was just written when the
            // file has at least two lines.
            this.SaveServer(txtServerIP.Text, this._serverIPs);
            // LoadServer sets the server box, which belongs to the UI thread.
            Invoke((MethodInvoker)this.LoadServer);
            
        }
        /// <summary>
        /// Tries each stored address in order, stops at the first Connect that succeeds and records
        /// that address in ServerIP. A failed Connect closes that TcpClient and moves on; an empty
        /// list returns false. Example: with two addresses where the first refuses, the label shows
        /// "Connecting to Interface 1", then "Connecting to Interface 2" and "Connected to Server
        /// 2", and ServerIP becomes the second address.
        /// </summary>
        private bool SearchForServer()
        {		 
            IPAddress tmpip;
            for (int r = 0; r < this._serverIPs.Length; r++)
            {
                try
                {
                    if (IPAddress.TryParse(_serverIPs[r], out tmpip))
                    {
                        Main.oSocket = new TcpClient();
                        // Progress code 11 is a plain status update; r + 1 makes the numbering
                        // shown to the user start at 1.
                        oWorker.ReportProgress(11, string.Format("Connecting to Interface {0}", r + 1));
                        Main.oSocket.Connect(_serverIPs[r], _port);
                        oWorker.ReportProgress(11, string.Format("Connected to Server {0}", r + 1));
                        ServerIP = _serverIPs[r];
                    }
                    return true;
                }
                catch
                {
                    // Main.oSocket is static and shared; after a failure it is replaced by a new
                    // TcpClient for the next address.
                    Main.oSocket.Close();
                    continue;
                }                
            }
            return false;         
        }
        /// <summary>
        /// Raised on the thread that called RunWorkerAsync, the UI thread, so it can touch the
        /// label and controls. Messages are blue unless the code is 9, which turns them red and
        /// re-enables the login controls for another try.
        /// </summary>
        private void worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            lblMessage.ForeColor = Color.Blue; 
            string message = "";
            try
            {
               if(e.UserState!=null)
                message = (string)e.UserState;
            }
            catch(Exception)
            {
            }
            if (e.ProgressPercentage == 9)
            {
                EnableAll = true;
                lblMessage.ForeColor = Color.Red;                 
            }
            lblMessage.Text = message;
        }
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // ServerIP is non-empty only when SearchForServer connected during this attempt, so a
            // failed attempt ends here without starting communication. returndata is passed as it
            // stands once the worker has finished.
            if (ServerIP != "")
            {
                startCommunication(this.returndata);
            }           
        }


       /// <summary>
       /// Overwrites Settings\server.inf, relative to the current working directory. The first line
       /// is the server box text, not the server parameter, and each following line holds one
       /// address.
       /// </summary>
       private void SaveServer(string server,string[] serverIPs)
        {
            if (!Directory.Exists("Settings"))
                Directory.CreateDirectory("Settings");

            StreamWriter oWriter = new StreamWriter("Settings\\server.inf");
            oWriter.WriteLine(txtServerIP.Text);
            for (int i = 0; i < serverIPs.Length; i++)
            {
                oWriter.WriteLine(serverIPs[i]);
            }
            oWriter.Close();
        }

        private void LoadServer()
        {
            try
            {
                if (File.Exists("Settings/server.inf"))
                {
                    string[] lines = File.ReadAllLines("Settings\\server.inf");
                    if (lines.Length > 1)
                    {
                        _serverName = lines[0];
                        this.txtServerIP.Text = _serverName;
                        this._serverIPs = new string[lines.Length - 1];
                        for (int i = 1; i < lines.Length; i++)
                        {
                            this._serverIPs[i - 1] = lines[i];
                        }                        
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the login box centred horizontally on the background logo. Below 520 px of logo
        /// height, the box is raised by the shortfall from 570 and never placed above 5. With a 500
        /// px logo and a 300 px box, 100 - 70 gives a top of 30; a 400 px logo gives -120, which is
        /// clamped to 5. At 520 px or more the box sits 50 px above centre.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.grpBackLogo.Height < 520)
                {
                    grpLogin.Left = (this.grpBackLogo.Width - grpLogin.Width) / 2;
                    int temptop = ((this.grpBackLogo.Height - grpLogin.Height) / 2) - (570 - this.grpBackLogo.Height);
                    if (temptop < 5)
                    {
                        grpLogin.Top = 5;
                    }
                    else
                    {
                        grpLogin.Top = temptop;
                    }
                }
                else
                {
                    grpLogin.Left = (this.grpBackLogo.Width - grpLogin.Width) / 2;
                    grpLogin.Top = (this.grpBackLogo.Height - grpLogin.Height) / 2 - 50;
                }
                // The forgot-password box is centred horizontally on the logo but vertically on
                // the whole form's height.
                grpForgotPwd.Left = (this.grpBackLogo.Width - grpForgotPwd.Width) / 2;
                grpForgotPwd.Top = (this.Height - grpForgotPwd.Height) /2 - 50;

            }
            catch (Exception ex)
            {
                // Any layout exception is shown to the user in a message box rather than ending
                // the resize.
                MessageBox.Show(ex.ToString());           
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Environment.Exit ends the process at once with exit code 0, without the normal form
            // closing sequence.
            Environment.Exit(0);
        }

        /// <summary>
        /// The checkbox enables or disables the server and port boxes together, and image index 1
        /// or 0 shows the checked or unchecked state.
        /// </summary>
        private void chkServer_CheckedChanged(object sender, EventArgs e)
        {
            this.txtServerIP.Enabled = this.chkServer.Checked;
            this.txtPort.Enabled = this.chkServer.Checked;
            if (this.chkServer.Checked)
                this.chkServer.ImageIndex = 1;
            else
                this.chkServer.ImageIndex = 0;         
        }
       
        /// <summary>
        /// Runs on every timer tick and does four things in order: updates both clocks, checks the
        /// idle lock, blinks the tip-analytics menu item and moves the ticker.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // ClockOffset is subtracted before the time is shown in lblClock; mnuClock shows the local time
            // without that offset.
            lblClock.Text = DateTime.Now.Subtract(ClockOffset).ToString("dd MMM yyyy hh:mm:ss tt");
            mnuClock.Text = DateTime.Now.ToString("hh:mm:ss tt");

            // The idle lock applies only when ForceLockTime is non-zero, Info.Login.Pwd is not
            // empty, and Lock.isLocked is false.
            if (Info.Login.ForceLockTime != 0 && Info.Login.Pwd != "" && Lock.isLocked == false)
            {
                tagLASTINPUTINFO info = new tagLASTINPUTINFO();

                int envTicks = 0;
                info.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(info);
                info.dwTime = 0;
                // GetLastInputInfo fills dwTime with the tick count of the last keyboard or mouse
                // input, so its difference from Environment.TickCount is the idle time in
                // milliseconds. If the call fails, idle time counts as 0.
                if (GetLastInputInfo(ref info))
                {
                    envTicks = Environment.TickCount - info.dwTime; //win32-API
                }


                // ForceLockTime is in minutes. Example: ForceLockTime 5 with 120 s idle shows
                // "Idle Time : 180"; once idle time passes 300 s, the lock opens.
                int idlesec = envTicks / 1000;

                lblIdle.Text = string.Format("Idle Time : {0}", (Info.Login.ForceLockTime * 60) - idlesec);

                if (idlesec > (60 * Info.Login.ForceLockTime))
                {
                    // The form is brought forward and maximised first. The lock then shows as a
                    // modal dialog centred on screen, and ShowDialog does not return until it
                    // closes.
                    this.BringToFront();
                    this.WindowState = FormWindowState.Maximized;
                    Thread.Sleep(10);
                    oLock = new Lock(this);
                    oLock.StartPosition = FormStartPosition.CenterScreen;
                    oLock.ShowDialog();
                }
            
            }

            // The colour toggles only on ticks whose current millisecond value is a multiple of
            // 25, so the blink rate depends on when ticks happen to land rather than on a fixed
            // count.
            if (DateTime.Now.Millisecond % 25 == 0)
            {
                if (mnuTipAnalytics.ForeColor == Color.DarkGoldenrod)
                {
                    mnuTipAnalytics.ForeColor = Color.Red;
                }
                else
                {
                    mnuTipAnalytics.ForeColor = Color.DarkGoldenrod;                   
                }
            }

            // The ticker label moves 2 px left on each tick. Once it has moved a full label width
            // off the panel, for example X at -300 for a 300 px label, it jumps back to the
            // panel's right edge and takes the latest Main.Ticker text. New text therefore appears
            // only at the start of a pass.
            int location = this.lblTicker.Location.X;
            if ((-location) >= lblTicker.Width)
            {
                location = this.panelTicker.Width;
                this.lblTicker.Text = Main.Ticker;
            }
            else
            {
                location = this.lblTicker.Location.X - 2;
            }

            this.lblTicker.Location = new Point(location, 2);
            // The ticker panel shows only once there is more than 10 characters of text, unless
            // Services > Ticker has hidden it.
            if (Main.Ticker.Length > 10 && this.panelTicker.Visible==false && mnuTickerVisible.Checked)
            {
                this.panelTicker.Visible = true;
            }
        }       
        /// <summary>
        /// Records the press point, in label coordinates, for dragging the login box in
        /// label4_MouseMove.
        /// </summary>
        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            this.lastPoint = new Point(e.X, e.Y);
        }
        private void label4_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held, the login box moves by the mouse's offset from the
            // press point.
            if (e.Button == MouseButtons.Left)
            {
                this.grpLogin.Left += e.X - this.lastPoint.X;
                this.grpLogin.Top += e.Y - this.lastPoint.Y;
            }
        }

        private void mnuIndex_Click(object sender, EventArgs e)
        {
            if (oExchangeStat == null)
            {
                oExchangeStat = new ExchageStat(this);
                oExchangeStat.MdiParent = this;
            }
            openWindow(oExchangeStat);
        }
        /// <summary>
        /// Hides the login box and background logo.
        /// </summary>
        private void Cross_Click(object sender, EventArgs e)
        {           
                VisibleDockPanel = true;          
        }

        /// <summary>
        /// Opens a new lock form modally on each click, separate from the idle lock's oLock.
        /// </summary>
        private void mnuLock_Click(object sender, EventArgs e)
        {
            Lock lock1 = new Lock(this);
            lock1.StartPosition = FormStartPosition.CenterScreen;
            lock1.ShowDialog();
        }

        private void mnuCashWithdrawal_Click(object sender, EventArgs e)
        {           
            if (oCashWithDrawal == null)
            {
                oCashWithDrawal = new WithDrawalRequest(this);
                oCashWithDrawal.MdiParent = this;
            }
            openWindow(oCashWithDrawal);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter submits the login from any box wired to this handler; Handled stops the text
            // box from processing the Enter key further.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                this.cmdLogin_Click(null, null);
            }
        }
        /// <summary>
        /// The button click opens the history graph and a right click (lblSymbol_MouseUp) opens the
        /// intraday graph. Each window is opened before setSymbol gives it the label's symbol.
        /// </summary>
        private void lblSymbol_ButtonClick(object sender, EventArgs e)
        {
            string symbol = lblSymbol.Text;
            openWindow(oGraphHistory);
            oGraphHistory.setSymbol(symbol, 0);
        }
        private void lblSymbol_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                string symbol = lblSymbol.Text;
                openWindow(oGraphIntraday);
                oGraphIntraday.setSymbol(symbol, 0);
            }
        }

        /// <summary>
        /// Looks up a symbol's title and book. The defaults are Title = Symbol and Book = "REG".
        /// True is returned only when the symbol is in oSymbolList, with Book taken from its
        /// sector's entry in oSectorList.
        /// </summary>
        public bool ReturnSymbolDetail(string Symbol, out string Book, out string Title)
        {
            Title = Symbol;
            Book = "REG";
            try
            {
                if (Info.Login.oSymbolList.ContainsKey(Symbol))
                {
                    Symbols item = Info.Login.oSymbolList[Symbol];                    
                    Title = item.Title;
                    Book = Info.Login.oSectorList[item.SectorCode].Book;
                    return true;
                }

                else if (Symbol.Contains("-JAN") || Symbol.Contains("-FEB") || Symbol.Contains("-MAR") ||
                    Symbol.Contains("-APR") || Symbol.Contains("-MAY") || Symbol.Contains("-JUN") ||
                    Symbol.Contains("-JUL") || Symbol.Contains("-AUG") || Symbol.Contains("-SEP") ||
                    Symbol.Contains("-OCT") || Symbol.Contains("-NOV") || Symbol.Contains("-DEC"))
                {
                    // An unknown symbol containing a month tag gets Book "FUT" but still returns
                    // false; for example "XYZ-MAR" gives Title "XYZ-MAR", Book "FUT", false.
                    Book = "FUT";
                }
                return false;
            }
            catch
            {
                // Any exception returns false, with whatever Title and Book held at that point.
                return false;             
            }
           
        }
        /// <summary>
        /// Returns the dealer for a listed client, or a single space when the client is not listed
        /// or the lookup throws.
        /// </summary>
        public string GetDealer(string Client)
        {
            string Dealer=" ";
            try
            {
                if (ht_ListedClient.ContainsKey(Client))
                {
                    Dealer = ht_ListedClient[Client].Dealer;
                }                
            }
            catch
            {
            }
            return Dealer;
        }
        private void mnuClock_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Same one-instance pattern as the other windows, but XPriceCalc is built without a
        /// reference to this form.
        /// </summary>
        private void mnuXPriceCalc_Click(object sender, EventArgs e)
        {
            if (oXPriceCalc == null)
            {
                oXPriceCalc = new XPriceCalc();
                oXPriceCalc.MdiParent = this;
            }
            openWindow(oXPriceCalc);
        }
      

        /// <summary>
        /// Opens the user manual from the application path. If the file is missing, a downloader
        /// form is started and the UI thread sleeps about 1.1 s in total. ShowHelp is called
        /// afterwards whether or not the file has arrived.
        /// </summary>
        private void nmuContents_Click(object sender, EventArgs e)
        {
            string file = Main.ApplicationPath + "/UserManual.chm";
            if (!File.Exists(file))
            {
                DownLoader f = new DownLoader();
                f.Show();
                Thread.Sleep(100);
                f.Start("UserManual.chm");
                Thread.Sleep(1000);                
            }
            System.Windows.Forms.Help.ShowHelp(this, "file://" + file);
        }
        /// <summary>
        /// Applies the current colour scheme to a grid. The grid's Alternate style takes the
        /// scheme's Normal colours, and the grid's Normal style takes the scheme's Alternate
        /// colours. Rows are at least font size plus 10 px tall, so a 9 pt font gives 19.
        /// </summary>
        public void initStyle(C1FlexGrid grd)
        {
            grd.Rows.MinSize = Convert.ToInt16(colorScheme.oFont.Size) + 10;
            CellStyle cellacl = grd.Styles.Alternate;
            cellacl.ForeColor = colorScheme.Normal.Fore;
            cellacl.BackColor = colorScheme.Normal.Back;
            cellacl.Border.Color = colorScheme.Outline.Fore;
            cellacl.Font = colorScheme.oFont;


            CellStyle cell = grd.Styles.Normal;
            cell.ForeColor = colorScheme.Alternate.Fore;
            cell.BackColor = colorScheme.Alternate.Back;
            cell.Border.Color = colorScheme.Outline.Fore;
            cell.Font = colorScheme.oFont;

            grd.Styles.Fixed.Border.Color = colorScheme.Outline.Fore;
            
            CellStyle cellhl = grd.Styles.Highlight;
            cellhl.Border.Color = colorScheme.Outline.Fore;
            cellhl.BackColor = colorScheme.Selected.Back;
            cellhl.Font = colorScheme.oFont; 
            
            // Adds styles named "+", "-" and "=" with two-decimal format in the positive, negative
            // and unchanged colours, so cells can be given them by name.
            CellStyle plus = grd.Styles.Add("+");

            plus.ForeColor = colorScheme.ChangePositive.Fore;
            plus.Font = colorScheme.oFont;
            plus.Format = "#0.00";

            CellStyle neg = grd.Styles.Add("-");

            neg.ForeColor = colorScheme.ChangeNegative.Fore;
            neg.Font = colorScheme.oFont;
            neg.Format = "#0.00";

            CellStyle unch = grd.Styles.Add("=");

            unch.ForeColor = colorScheme.ChangeZero.Fore;
            unch.Font = colorScheme.oFont;
            unch.Format = "#0.00";
        }
       
        private void mnuSymbolPortfolio_Click(object sender, EventArgs e)
        {
            if (oSymbolPortFolio == null)
            {
                oSymbolPortFolio = new SymbolPortFolio(this);
                oSymbolPortFolio.MdiParent = this;
            }
            openWindow(oSymbolPortFolio);
        }
        private void mnuNetPosition_Click(object sender, EventArgs e)
        {
            if (oCompletePosition == null)
            {
                oCompletePosition = new CompletePosition(this);
                oCompletePosition.MdiParent = this;
            }
            openWindow(oCompletePosition);
        }
       
        private void mnuOpenPosition_Click(object sender, EventArgs e)
        {
             if (oOpenPosition == null)
            {
                oOpenPosition = new OpenPosition(this);
                oOpenPosition.MdiParent = this;
            }
            openWindow(oOpenPosition);
        }
       
        private void mnuTop25_Click(object sender, EventArgs e)
        {
            if (oTop25 == null)
            {
                oTop25 = new Top25(this);
                oTop25.MdiParent = this;
            }
            openWindow(oTop25);
        }

        /// <summary>
        /// The ~ARISK request is sent after the risk window has been opened.
        /// </summary>
        private void mnuClientAtAisk_Click(object sender, EventArgs e)
        {
            if (oAccountRisk == null)
            {
                oAccountRisk = new AccountRisk(this);
                oAccountRisk.MdiParent = this;
            }
            openWindow(oAccountRisk);
            send("~ARISK|$");
        }

        /// <summary>
        /// Clears the in-memory ledger and graph caches, then deletes every file in GlobalPath\Data
        /// except those whose path contains "Listed". The test runs on the full path that
        /// Directory.GetFiles returns. A file that cannot be deleted is skipped without stopping
        /// the loop, and subfolders are not touched.
        /// </summary>
        private void MnuRestSaveData_Click(object sender, EventArgs e)
        {
            Statement.ht_Lgr.Clear();
            GraphHistory.ht_GraphData.Clear();
            string[] files = Directory.GetFiles(Main.GlobalPath+"\\Data");
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    if (!files[i].Contains("Listed"))
                    {
                        File.Delete(files[i]);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Opens a plain LIMIT order for the selected symbol and book; login type "V" gets nothing.
        /// The clicked item must be a ToolStripMenuItem. Its Tag is passed in the slot where the
        /// change path passes the side, and its text names the window, for example "Buy" gives "Buy
        /// Order". The order-number, price and quantity fields are left empty.
        /// </summary>
        private void mnuBuySellTrade_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type != "V")
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;               
                string TransType=item.Tag.ToString();
                string title = string.Format("{0} Order",item.Text);
                oOrder.init("D", Main.SelectedSymbol, TransType, title, "LIMIT", Main.SelectedBook,"","","","","","");               
                orderWindow();
            }      
        }
        /// <summary>
        /// Like the plain order menu, but for the advanced order form. Symbol and side come from
        /// the market watch selection, and a value that throws while being read stays empty, so the
        /// form still opens.
        /// </summary>
        private void mnuAdvOrder_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type != "V")
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                string TransType = item.Tag.ToString();
                string title = string.Format("{0} Order", item.Text);

                string symbol = "";
                string side = "";
                try
                {
                    symbol = oMarketWatch.GetSelectedSymbol();
                    side = oMarketWatch.GetSelectedSide();
                }
                catch (Exception)
                {

                }
                oAdvanceOrder.init(symbol, TransType, title, "LIMIT", side);
                openWindow(oAdvanceOrder);
            }
        }

        private void lblTicker_Click(object sender, EventArgs e)
        {
            // Clicking the ticker opens an external web page through Process.Start.
            Process.Start("https://play.google.com/store/apps/details?id=com.selvaria.touch");
        }
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

        private void stripIndex_Paint(object sender, PaintEventArgs e)
        {
            Gradient.setWindow(sender, e);
        }

        private void menuStrip1_Paint(object sender, PaintEventArgs e)
        {            
            Main.setGradient(sender, e);        
        }
        /// <summary>
        /// setGradient, setWindowGradient, setOrderGradient and setButtonGradient have empty
        /// bodies, so controls routed here keep their default painting.
        /// </summary>
        public static void setGradient(object sender, PaintEventArgs e)
        {
        }

        public static void setWindowGradient(object sender, PaintEventArgs e)
        {
        }
        public static void setOrderGradient(object sender, PaintEventArgs e)
        {
        }
        public static void setButtonGradient(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Fills the control with a horizontal gradient over its full height, from opaque dark blue
        /// at the left edge to white with alpha 200 at the right edge.
        /// </summary>
        public static void setTitleGradient(object sender, PaintEventArgs e)
        {
            Control c = (Control)sender;
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(c.Width, 0), Color.FromArgb(255, 10, 36, 106), Color.FromArgb(200, 255, 255, 255)))
            using (Pen pen1 = new Pen(brush))
            {
                e.Graphics.FillRectangle(brush, 0, 0, c.Width, c.Height);
            }
        }

        private void statusStrip2_Paint(object sender, PaintEventArgs e)
        {
            Gradient.setWindow(sender, e);
        }

        private void grpLogin_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Switches between a borderless and a sizable frame according to the item's Checked state
        /// when the click handler runs.
        /// </summary>
        private void mnuFullScreen_Click(object sender, EventArgs e)
        {
            if (mnuFullScreen.Checked)
            {
                this.FormBorderStyle = FormBorderStyle.None;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
        }

        /// <summary>
        /// Starts Notification.exe from the current directory with quoted arguments. For "NOTIFY"
        /// these are the type, theme title, title and text; for "GRAPH" they are the type, theme
        /// title and url. If the exe is missing, or starting it throws an exception whose message
        /// contains "Win32", a downloader form fetches the file instead. The caller's thread then
        /// sleeps about 1.1 s, and the current request is not retried.
        /// </summary>
        public static void LaunchBrowser(string type,string title, string text, string url)
        {            
            // The exe runs only for type "NOTIFY" or "GRAPH".
            string file = "Notification.exe";
            try
            {
                if (File.Exists(file))
                {
                   
                    if (type == "NOTIFY")
                    {
                        Process notify = Process.Start(file, string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"",
                            type, Program.oTheme.Title, title, text));
                    }
                    if (type == "GRAPH")
                    {
                        Process graphview = Process.Start(file, string.Format("\"{0}\" \"{1}\" \"{2}\"", type, 
                            Program.oTheme.Title, url));
                    }
                }
                else
                {
                    DownLoader f = new DownLoader();
                    f.Show();
                    Thread.Sleep(100);
                    f.Start(file);
                    Thread.Sleep(1000);                   
                }
            }
            catch (Exception err)
            {
                if (err.Message.Contains("Win32"))
                {
                    DownLoader f = new DownLoader();
                    f.Show();
                    Thread.Sleep(100);
                    f.Start(file);
                    Thread.Sleep(1000);  
                }
            }           
        }
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            Main.setTitleGradient(sender, e);
        }
       
        private void mnuHistoryTrades_Click(object sender, EventArgs e)
        {
            if (oHistoryTrade == null)
            {
                oHistoryTrade = new HistoryTrade(this);
                oHistoryTrade.MdiParent = this;
            }
            openWindow(oHistoryTrade);
        }
        /// <summary>
        /// Clicking the tray balloon opens the message window and lets it handle the click; any
        /// failure is ignored.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                openWindow(oMessageWindow);
                oMessageWindow.ClickNotify();
            }
            catch
            {

            }
        }
        public void mnuEntitDist_Click(object sender, EventArgs e)
        {
            this.openWindow(oDividend);
            // The entitlement request is sent after the dividend window has been opened.
            send("~EntitleDiv|$");
        }
       
        /// <summary>
        /// The waterfall request goes through oMarketWatch.send rather than this form's send.
        /// </summary>
        private void mnuWaterFall_Click(object sender, EventArgs e)
        {            
                if (this.oWaterFall == null)
                {
                    oWaterFall = new WaterFall(this);
                    oWaterFall.MdiParent = this;
                }
                openWindow(oWaterFall);
                oMarketWatch.send("~WFALL|$");          
        }

        private void nmuNav_Click(object sender, EventArgs e)
        {
            if (oNav == null)
            {
                oNav = new NAV(this);
                oNav.MdiParent = this;
            }
            openWindow(oNav);
            oMarketWatch.send("~INAVon|$");
        }

        /// <summary>
        /// Reapplies colouring only in the holding and portfolio windows that have already been
        /// created.
        /// </summary>
        private void mnuChkChange_Click(object sender, EventArgs e)
        {
            if (oHolding != null) oHolding.Colour();
            if (oSymbolPortFolio != null) oSymbolPortFolio.Colour();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new settings form is shown modally on each click.
            SettingsForm settings = new SettingsForm(this);
            settings.StartPosition = FormStartPosition.CenterScreen;
            settings.ShowDialog();
        }

        private void mnuSymbolSumm_Click(object sender, EventArgs e)
        {
            if (oSymbolSummary == null)
            {
                oSymbolSummary = new SymbolSummary(this);
                oSymbolSummary.MdiParent = this;
            }
            openWindow(oSymbolSummary);
        }

        private void nmuTradingSummary_Click(object sender, EventArgs e)
        {
            if (oTradingSummary == null)
            {
                oTradingSummary = new TradingSummary(this);
                oTradingSummary.MdiParent = this;
            }
            openWindow(oTradingSummary);
        }

        /// <summary>
        /// Switches from login to the forgot-password box, copying the server and user id already
        /// typed. The box is centred horizontally on the form and placed 100 px above vertical
        /// centre, because the 200 is subtracted before halving.
        /// </summary>
        private void lblForgotPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.lblForgotPwd.Visible = false;
            this.txtFPServer.Text = this.txtServerIP.Text;
            this.txtFPUserID.Text = this.txtUserID.Text;
            this.grpLogin.Visible = false;
            grpForgotPwd.Left = (this.Width - grpForgotPwd.Width) / 2;
            grpForgotPwd.Top = (this.Height - grpForgotPwd.Height - 200) / 2;
            grpForgotPwd.Visible = true;
            this.txtFPUserID.Focus();
        }

        private void grpForgotPwd_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
