// Stand-in trading server for Selvaria: the people it knows, read from its data file.
using System;
using System.Globalization;

namespace TradeServer
{
    /// <summary>
    /// A terminal user. [USERS] id|password|broker|type|title|pin|force password change (Y/N)|
    /// lock minutes|max limit|UIN|capital stake|client portal|second-level password|cash withdraw|
    /// NDM|web portal|CNIC|e-mail|mobile
    /// </summary>
    public class User
    {
        public string Id, Password, Broker, Type, Title, Pin, Uin, SecondPwd, Cnic, Email, Mobile;
        public bool ForcePwdChange, CapitalStake, ClientPortal, CashWithdraw, Ndm, WebPortal;
        public int LockMinutes;
        public double MaxLimit;

        public User(string[] f)
        {
            Id = f[0]; Password = f[1]; Broker = f[2]; Type = f[3]; Title = f[4]; Pin = f[5];
            ForcePwdChange = f[6] == "Y";
            LockMinutes = int.Parse(f[7]);
            MaxLimit = Num.D(f[8]);
            Uin = f[9];
            CapitalStake = f[10] == "Y"; ClientPortal = f[11] == "Y";
            SecondPwd = f[12];
            CashWithdraw = f[13] == "Y"; Ndm = f[14] == "Y"; WebPortal = f[15] == "Y";
            Cnic = f[16]; Email = f[17]; Mobile = f[18];
        }
    }

    /// <summary>
    /// A client account. [CLIENTS] code|kats|title|dealer|broker|cash|CNIC|e-mail|mobile|address
    /// </summary>
    public class Client
    {
        public string Code, Kats, Title, Dealer, Broker, Cnic, Email, Mobile, Address;
        public double Cash;

        public Client(string[] f)
        {
            Code = f[0]; Kats = f[1]; Title = f[2]; Dealer = f[3]; Broker = f[4];
            Cash = Num.D(f[5]);
            Cnic = f[6]; Email = f[7]; Mobile = f[8]; Address = f[9];
        }
    }

    /// <summary>Numbers as the terminal reads them: invariant, '.' decimals, no separators.</summary>
    public static class Num
    {
        public static double D(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static string S(double d, string format = "0.00")
        {
            return d.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
