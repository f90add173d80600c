/*
 * Keeps the logged-in session as process-wide static state: credentials, account type, flags and
 * client lookup tables. SetLoginInfo fills most fields from a server reply array. returnClientCode
 * resolves a typed client code against the two mapping dictionaries, using the account type and
 * UIN set during login. ComputerInformation builds a one-line description of the machine and its
 * IPv4/MAC pairs.
 */
using System;
using System.Net.NetworkInformation;
using Selvaria;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Net.Sockets;
namespace Selvaria.Info
{
    internal class Login
    {
        public static string Type = "";
        public static string LoginID;
        public static string EncryptKey = "ENCRYPT_KEY_PLACEHOLDER";
        public static string CompanyInfo = "";
        public static string CompanyName = "";
        public static string Title;
        public static string DispalyTitle;
        public static string AboutUS = "";
        public static string SessionID;
        public static string MEMID = "";
        public static string CDC_PARTID = "";

        public static string ForcePwdChange;
        public static string ChangeOrder;

        public static string UIN = "";
        public static double MaxLimit = 0;
        public static int ForceLockTime;

        public static bool CashWithdraw = false;
        public static bool SQRup = false;

        public static System.Collections.Hashtable indexList = new System.Collections.Hashtable();
        public static Dictionary<string, Sector> oSectorList = new Dictionary<string, Sector>();
        public static Dictionary<string, Symbols> oSymbolList = new Dictionary<string, Symbols>();
        public static Dictionary<string, Symbols> oSymbolListFut = new Dictionary<string, Symbols>();
        public static Dictionary<string, string> Client_Kats = new Dictionary<string, string>();
        public static Dictionary<string, string> Kats_Client = new Dictionary<string, string>();
        public static string Pin = "";
        public static string Pwd = "";
        public static string UnPwd = "";

        public static string FixId;

        public static string MarketStatus = "CLOSED";

        public static bool CapitalStake = false;
        public static bool Webxs_Selvaria = false;    
        public static bool ClientPotal = false;
        public static bool NDM = false;
        public static string ComputerInformation()
        {
            try
            {
                string osInfo = System.Environment.OSVersion.ToString();
                // Any failure here, including one from GetAddress, yields the fixed fallback text
                // instead of throwing.
                return string.Format("{0} : {1} : {2} : {3}", System.Environment.MachineName, System.Environment.OSVersion.ToString(), System.Environment.UserName, GetAddress());
            }
            catch { return "System Info not Available"; }
        }

        static string GetAddress()
        {
            StringBuilder sb = new StringBuilder();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = adapter.GetPhysicalAddress().ToString();
                foreach (UnicastIPAddressInformation ip in adapter.GetIPProperties().UnicastAddresses)
                {
                    // Only IPv4 addresses count, and only on adapters whose MAC string is longer
                    // than five characters, which drops adapters that report an empty physical
                    // address.
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork && mac.Length > 5)
                    {
                        sb.AppendFormat("{0}-{1} : ", ip.Address.ToString(), mac);
                    }
                }
            }
            // Removes the trailing ", : " separator's last two characters (": "). If nothing
            // matched, the length is 0, Remove throws, and ComputerInformation falls back to its
            // fixed text.
            return sb.Remove(sb.Length - 2, 2).ToString();
        }
        /// <summary>
        /// Field positions are fixed: index 0 is not read, and 10-11 are read only for Type "ID".
        /// If datacol is too short, the exception is swallowed, so fields before the failing index
        /// take new values and the later ones keep their previous values.
        /// </summary>
        public static void SetLoginInfo(string id, string pwd, string[] datacol, string unPwd)
        {
            try
            {
                LoginID = id;
                ForceLockTime = 0;
                
                Pwd = pwd;
                UnPwd = unPwd;

                Type = datacol[1];
                Title = datacol[2];
                DispalyTitle = datacol[3];
                Pin = datacol[4];
                MarketStatus = datacol[5];
                SessionID = datacol[6];
                ForcePwdChange = datacol[7];
                ChangeOrder = datacol[8];
                // A non-numeric value leaves ForceLockTime at 0, as TryParse assigns the default
                // on failure.
                int.TryParse(datacol[9], out ForceLockTime);
                if (Type == "ID")
                {
                    
                    double.TryParse(datacol[10], out MaxLimit);
                    UIN = datacol[11];
                  
                }
                CapitalStake = datacol[12]=="Y";
                ClientPotal = datacol[13] == "Y";

                CashWithdraw = datacol[15]=="Y";
                NDM = datacol[16] == "Y";
                Webxs_Selvaria = datacol[17] == "Y";   
            }
            catch { }
        }
        /// <summary>
        /// Kats_Client maps an entered code to a client; Client_Kats is keyed by client, so a
        /// client code typed directly is also accepted and returned unchanged.
        /// </summary>
        public static bool returnClientCode(string kats, out string Client)
        {
            bool success = false;
            // For "ID" accounts, a bare code is qualified with the login UIN. For example, UIN
            // "U1" and kats "C9" become "U1//C9" before the lookups.
            if (Type == "ID" && !kats.Contains("//"))
            {
                kats = string.Format("{0}//{1}", UIN, kats);
            }
            // Kats_Client is checked first, so a key present in both dictionaries resolves through
            // the mapping.
            if (Kats_Client.ContainsKey(kats))
            {
                success = true;
                Client = Kats_Client[kats];
            }
            else if (Client_Kats.ContainsKey(kats))
            {
                success = true;
                Client = kats;
            }
            else
            {
                success = false;
                Client = "NOT ALLOWED";
            }
            return success;
        }

        /// <summary>
        /// Uses the same resolution as the two-argument overload, and then reads the display title
        /// from Main.ht_ListedClient for the resolved client. The title stays "Client Not Listed"
        /// when resolution fails.
        /// </summary>
        public static bool returnClientCode(string kats, out string Client, out string title)
        {
            bool success = false;
            title = "Client Not Listed";

            if (Type == "ID" && !kats.Contains("//"))
            {
                kats = string.Format("{0}//{1}", UIN, kats);
            }
            if (Kats_Client.ContainsKey(kats))
            {
                success = true;
                Client = Kats_Client[kats];

            }
            else if (Client_Kats.ContainsKey(kats))
            {
                success = true;
                Client = kats;
            }
            else
            {
                success = false;
                Client = "NOT ALLOWED";
            }

            if (success)
            {
                Selvaria.Client oClient = Main.ht_ListedClient[Client];
                title = oClient.Title;
            }
            return success;
        }
    }
}
