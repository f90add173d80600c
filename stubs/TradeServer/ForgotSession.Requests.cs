// Stand-in trading server for Selvaria: the forgot-password and sign-up requests of the login panel
// (port 5001), answered from the user records; sign-up requests are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradeServer
{
    public partial class ForgotSession
    {
        /// <summary>The sign-up requests received: name|e-mail|city-country|mobile|source.</summary>
        public static readonly List<string[]> SignUps = new List<string[]>();

        /// <summary>
        /// ~FG|user|CNIC|e-mail|mobile: when they match the user's record, a new password is issued,
        /// to be changed at the next login.
        /// </summary>
        void OnFG(string[] f)
        {
            User u;
            if (!Server.Users.TryGetValue(f[1], out u))
            {
                Send("~GFPW|Invalid User ID");
                return;
            }
            if (u.Cnic != f[2] || !u.Email.Equals(f[3], StringComparison.OrdinalIgnoreCase) || u.Mobile != f[4])
            {
                Send("~GFPW|Invalid CNIC, e-mail or mobile");
                return;
            }
            u.Password = Guid.NewGuid().ToString("N").Substring(0, 8);
            u.ForcePwdChange = true;
            Send("~GFPW|Your new password is " + u.Password + ", change it after login");
        }

        /// <summary>~SU|name|e-mail|city-country|mobile|DESKTOP: refused for an e-mail already known.</summary>
        void OnSU(string[] f)
        {
            if (Server.Users.Values.Any(u => u.Email.Equals(f[2], StringComparison.OrdinalIgnoreCase))
                || SignUps.Any(s => s[1].Equals(f[2], StringComparison.OrdinalIgnoreCase)))
            {
                Send("~SU|Invalid e-mail, already registered");
                return;
            }
            SignUps.Add(f.Skip(1).ToArray());
            Send(string.Format("~SU|Request SU{0:0000} received, you will be contacted at {1}", SignUps.Count, f[2]));
        }
    }
}
