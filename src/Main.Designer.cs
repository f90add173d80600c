using System.Net.Mail;
using System.Windows.Forms;
using System.Drawing;
using System;
namespace Selvaria
{
    partial class Main
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void cmdSignSubmit_Click(object sender, EventArgs e)
        {
            if (txtSUName.Text.Trim() == "" || txtSUName.Text.Contains("$"))
            {
                lblSUMessage.Text = "Enter Name";
                txtSUName.Focus();
                return;
            }
            if (txtSUCity.Text.Trim() == "" || txtSUCity.Text.Contains("$"))
            {
                lblSUMessage.Text = "City required/Invalid";
                txtSUCity.Focus();
                return;
            }
            if (txtSUCountry.Text.Trim() == "" || txtSUCountry.Text.Contains("$"))
            {
                lblSUMessage.Text = "Country required/Invalid";
                txtSUCountry.Focus();
                return;
            }
            if (!IsValidEmail(txtSUEmail.Text) || txtSUEmail.Text.Contains("$"))
            {
                lblSUMessage.Text = "Email required/Invalid";
                txtSUEmail.Focus();
                return;
            }
            if (txtSUMobile.Text.Trim() == "" || txtSUMobile.Text.Contains("$") || txtSUMobile.Text.Length < 10)
            {
                lblSUMessage.Text = "Mobile required/Invalid";
                txtSUMobile.Focus();
                return;
            }
            if (!(txtSUEmail.Text.Trim().Contains("@")) || !(txtSUEmail.Text.Contains(".")))
            {
                lblSUMessage.Text = "Email required/Invalid Email";
                txtSUEmail.Focus();
                return;
            }
            if (txtSUServer.Text.Trim() == "")
            {
                lblSUMessage.Text = "Invalid Server Name";
                txtSUServer.Enabled = true;
                txtSUServer.Focus();
                return;
            }
            txtFPServer.Text = txtSUServer.Text;
            cmdSignSubmit.Enabled = false;
            txtSUName.Enabled = false;
            txtSUEmail.Enabled = false;
            txtSUCity.Enabled = false;
            txtSUCountry.Enabled = false;
            txtSUMobile.Enabled = false;
            txtSUServer.Enabled = false;
            Datafor5001 = string.Format("~SU|{0}|{1}|{2}-{3}|{4}|DESKTOP$", txtSUName.Text.Trim()
                , txtSUEmail.Text.Trim(), txtSUCity.Text.Trim(), txtSUCountry.Text.Trim(), txtSUMobile.Text.Trim());
            backgroundFP.RunWorkerAsync();
        }

        private void cmdPwdRequest_Click(object sender, EventArgs e)
        {
            if (txtFPUserID.Text.Trim() == "" || txtFPUserID.Text.Contains("$"))
            {
                lblFPMessage.Text = "Invalid username";
                txtFPUserID.Focus();
                return;
            }
            if (txtFPCNIC.Text.Trim() == "" || txtFPCNIC.Text.Contains("$"))
            {
                lblFPMessage.Text = "CNIC required/Invalid CNIC";
                txtFPCNIC.Focus();
                return;
            }
            if (txtFPMobile.Text.Trim() == "" || txtFPMobile.Text.Contains("$") || txtFPMobile.Text.Length < 10)
            {
                lblFPMessage.Text = "Mobile required/Invalid Mobile";
                txtFPMobile.Focus();
                return;
            }

            if (txtFPEmail.Text == "" || txtFPEmail.Text.Trim() == "" || txtFPEmail.Text.Contains("$") || !IsValidEmail(txtFPEmail.Text.Trim()))
            {
                lblFPMessage.Text = "Email required/Invalid Email";
                txtFPEmail.Focus();
                return;
            }
            if (txtFPServer.Text.Trim() == "")
            {
                lblFPMessage.Text = "Invalid Server Name";
                txtFPServer.Enabled = true;
                txtFPServer.Focus();
                return;
            }
            cmdPwdRequest.Enabled = false;
            txtFPUserID.Enabled = false;
            txtFPCNIC.Enabled = false;
            txtFPEmail.Enabled = false;
            txtFPServer.Enabled = false;
            txtFPMobile.Enabled = false;
            Datafor5001 = string.Format("~FG|{0}|{1}|{2}|{3}$", txtFPUserID.Text.Trim(), txtFPCNIC.Text.Trim(), txtFPEmail.Text.Trim(), txtFPMobile.Text.Trim());
            backgroundFP.RunWorkerAsync();

        }

        private void backgroundFP_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool notConnected = true;
            string sprovidedip = txtFPServer.Text.Trim().ToLower();
            oSocket = new System.Net.Sockets.TcpClient();
            System.Net.IPAddress parseIP;
            if (System.Net.IPAddress.TryParse(sprovidedip, out parseIP))
            {
                _serverIPs = new string[1] { txtFPServer.Text };
                SaveServer(txtFPServer.Text, _serverIPs);
            }
            else if (_serverName != txtFPServer.Text)
                getnewIps();

            try
            {
                oSocket.Connect(_serverIPs[0], 5001);
                notConnected = false;
            }
            catch
            {

            }
            try
            {
                if (notConnected)
                {
                    oSocket.Close();
                    oSocket = new System.Net.Sockets.TcpClient();
                    oSocket.Connect(_serverIPs[1], 5001);
                    notConnected = false;
                }
            }
            catch
            {

            }
            try
            {
                if (notConnected)
                {
                    oSocket.Close();
                    oSocket = new System.Net.Sockets.TcpClient();
                    oSocket.Connect(_serverIPs[2], 5001);
                    notConnected = false;
                }
            }
            catch
            {
 
            }
            if (oSocket.Connected)
            {
                try
                {
                    serverStream = oSocket.GetStream();
                    running = true;
                    ctThread = new System.Threading.Thread(getMessageFG);
                    ctThread.IsBackground = true;
                    ctThread.Start();
                    byte[] outStream = System.Text.Encoding.ASCII.GetBytes(Datafor5001);
                    serverStream.Write(outStream, 0, outStream.Length);
                    serverStream.Flush();

                    System.Threading.Thread.Sleep(300);
                }
                catch
                {

                }
            }
            else
            {
                // This runs on the BackgroundWorker; the panels belong to the UI thread. The sign-up
                // panel comes here too.
                Invoke((MethodInvoker)delegate
                {
                    lblFPMessage.Text = "Unable to Connect";
                    cmdPwdRequest.Enabled = true;
                    txtFPUserID.Enabled = true;
                    txtFPCNIC.Enabled = true;
                    txtFPEmail.Enabled = true;
                    txtFPServer.Enabled = true;
                    txtFPMobile.Enabled = true;
                    lblSUMessage.Text = "Unable to Connect";
                    cmdSignSubmit.Enabled = true;
                    txtSUName.Enabled = true;
                    txtSUEmail.Enabled = true;
                    txtSUCity.Enabled = true;
                    txtSUCountry.Enabled = true;
                    txtSUMobile.Enabled = true;
                    txtSUServer.Enabled = true;
                });
            }
        }

        private void txtFPMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = chkDigit(e, txtFPMobile);
        }
        private bool chkDigit(KeyPressEventArgs e, Control txt)
        {
            return (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) || (txt.Text.Contains(".") && e.KeyChar == '.');

        }

        private void mnuNDMOrder_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                string Symbol = "";string side="";
                try
                {
                    Symbol = oMarketWatch.GetSelectedSymbol();
                    side = oMarketWatch.GetSelectedSide();
                }
                catch (Exception ){}
                oNDMOrder.init("AE0", Symbol, "BUY", "Negotiated Deal Order", "LIMIT", side, "", "", "", "", "", "");
                openWindow(oNDMOrder);
            }
        }

        private void mnuNDMRequest_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                openNDMRequest();
            }
        }

        private void nmuNDMOutStanding_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                openNDMOutStanding();
            }
        }

        private void lblMktStatus_TextChanged(object sender, EventArgs e)
        {
            switch (lblMktStatus.Text)
            {
                case "PRE_OPEN":
                case "OPENED":
                case "POST_CLOSE":
                    oLedBulb.Color = Color.Green;
                    break;
                case "SUSPENDED":
                case "DUMPED":
                case "FREEZE":
                    oLedBulb.Color = Color.Red;
                    break;
                case "BEFORE_PREOPEN":
                case "LOADED":
                case "OPENING":
                    oLedBulb.Color = Color.Orange;
                    break;
            }
        }

        private void mnuTradeRectification_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                openRectificationOrder(true);//true for Rectification Order
            }
        }

        private void nmuTradeModification_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                openRectificationOrder(false);//false for Modification Order
            }
        }

        private void txtGloble_Enter(object sender, EventArgs e)
        {
            TextBox txt=(TextBox)sender;
            txt.ForeColor = System.Drawing.Color.Black;
            txt.ForeColor = System.Drawing.Color.Black;
            if (txt.Text == txt.Tag.ToString())
                txt.Text = "";
        }

        private void txtGloble_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Text.Trim()=="")
            {
                txt.ForeColor = Color.Gray;
                txt.Text = txt.Tag.ToString();
            }
        }

        private void txtPassword_Enter(object sender, EventArgs e)
        {
            txtPassword.ForeColor = System.Drawing.Color.Black;
            txtPassword.PasswordChar = '*';
            if (txtPassword.Text==":Password:")
                txtPassword.Text = "";
        }

        private void txtPassword_Leave(object sender, EventArgs e)
        {
            if (txtPassword.Text.Trim()=="")
            {
                txtPassword.ForeColor = Color.Gray;
                txtPassword.PasswordChar = (char)0;
                txtPassword.Text = ":Password:";
            }
        }

        private void lblDontHaveAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtSUServer.Text = txtServerIP.Text;
            grpLogin.Visible = false;
            grpSignup.Left = (Width - grpForgotPwd.Width) / 2;
            grpSignup.Top = (Height - grpForgotPwd.Height -200) / 2;
            grpSignup.Visible = true;
            txtSUName.Focus();
        }

        private void cmdBack_Click(object sender, EventArgs e)
        {
            grpForgotPwd.Visible = false;
            grpSignup.Visible = false;
            grpLogin.Visible = true;
            txtUserID.Focus();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (txtPassword.Text == ":Password:")
            {
                txtPassword.ForeColor = Color.Gray;
                txtPassword.PasswordChar = (char)0;

            }
            else
            {
                txtPassword.ForeColor = System.Drawing.Color.Black;
                txtPassword.PasswordChar = '*';
            }
        }

        private void txtGloble_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Text == txt.Tag.ToString())
                txt.ForeColor = Color.Gray;
            else
                txt.ForeColor = System.Drawing.Color.Black;
                
        }

        private void txtServerIP_Enter(object sender, EventArgs e)
        {
            txtServerIP.ForeColor = System.Drawing.Color.Black;
            if (txtServerIP.Text == ":Server:")
                txtServerIP.Text = "";
        }

        private void txtServerIP_TextChanged(object sender, EventArgs e)
        {
            if (txtServerIP.Text == ":Server:")
                txtServerIP.ForeColor = Color.Gray;
            else
                txtServerIP.ForeColor = System.Drawing.Color.Black;
        }

        private void txtServerIP_Leave(object sender, EventArgs e)
        {
            if (txtServerIP.Text.Trim() == "")
            {
                txtServerIP.ForeColor = Color.Gray;
                txtServerIP.Text = ":Server:";
            }
        }

        private void txtFPCNIC_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = chkDigit(e, txtFPCNIC);
        }

        private bool IsValidEmail(string email)
        {
            string trimmedEmail = email.Trim();

            if (trimmedEmail.EndsWith("."))
            {
                return false;
            }
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == trimmedEmail;
            }
            catch
            {
                return false;
            }
        }

        private void txtSUMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) 
                || e.KeyChar == 8 
                || e.KeyChar == '-' 
                || e.KeyChar == '+'
                || e.KeyChar == '('
                || e.KeyChar == ')'
                || e.KeyChar == '\r')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;

            }
        }

        private void mnuTickerVisible_Click(object sender, EventArgs e)
        {
            panelTicker.Visible = mnuTickerVisible.Checked;
        }

        private void mnuNDMSummary_Click(object sender, EventArgs e)
        {
            if (oNDMSummary == null)
            {
                oNDMSummary = new NDMSummary(this);
                oNDMSummary.MdiParent = this;
            }
            openWindow(oNDMSummary);
        }

        private void mnuPriceList_Click(object sender, EventArgs e)
        {
            if (oPriceList == null)
            {
                oPriceList = new PriceList(this);
                oPriceList.MdiParent = this;
            }
            openWindow(oPriceList);
        }

        private void mnuOpenOrders_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type!="V")
            {
                openOpenOrders();
            } 
        }

        private void oLedBulb_Click(object sender, EventArgs e)
        {
            oLedBulb.Color = Color.LightGray;
        }

        private void mnuAutoCanceledOrder_Click(object sender, EventArgs e)
        {
            if (Info.Login.Type != "V")
            {
                openAutoCanceledOrder();
            }
        }

        private void mnuAnalytics_Click(object sender, EventArgs e)
        {
            if (Info.Login.CapitalStake)
            {
                send("~CAPITALSTAKE|$");
            }
        }

        private void mnuTipWebClient_Click(object sender, EventArgs e)
        {
            if (Info.Login.Webxs_Selvaria && Info.Login.Type == "C")
            {
                send(string.Format("~WEBXS_SELVARIA|{0}$", AES.Encrypt(Encrypt.ENCRYPT(_id), Info.Login.SessionID)));
            }
        }
    }
}
