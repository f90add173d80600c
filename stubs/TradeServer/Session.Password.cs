// Stand-in trading server for Selvaria: the session's password messages (the broker's server keeps
// the passwords): the password / PIN change and the second-level password check.
using Selvaria;

namespace TradeServer
{
    public partial class Session
    {
        /// <summary>
        /// ~CHANGEPWD|PWD or PIN|Encrypt.ENCRYPT(old)|AES.Encrypt(new, SessionID): the old one must
        /// match; the new one is kept, and a changed password ends a forced change.
        /// </summary>
        void OnCHANGEPWD(string[] f)
        {
            bool pin = f[1] == "PIN";
            string what = pin ? "PIN" : "Password";
            if (Encrypt.ENCRYPT(pin ? User.Pin : User.Password) != f[2])
            {
                Send(string.Join("|", "~CHANGEPWD", f[1], "N", "Invalid old " + what));
                return;
            }
            string value = AES.Decrypt(f[3], SessionID);
            if (pin)
            {
                User.Pin = value;
            }
            else
            {
                User.Password = value;
                User.ForcePwdChange = false;
            }
            Send(string.Join("|", "~CHANGEPWD", f[1], "Y", what + " changed successfully"));
        }

        /// <summary>~SL01|: the prompt for the second-level password, or the pass when none is set.</summary>
        void OnSL01(string[] f)
        {
            Send(User.SecondPwd == "" ? "~SL02|Y|No second level password is set"
                : "~SL01|Second level password of " + User.Title);
        }

        /// <summary>~SL02|Encrypt.ENCRYPT(second-level password)</summary>
        void OnSL02(string[] f)
        {
            Send(Encrypt.ENCRYPT(User.SecondPwd) == f[1] ? "~SL02|Y|Second level password accepted"
                : "~SL02|N|Invalid second level password");
        }
    }
}
