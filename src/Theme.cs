/*
 * Holds one set of branding values: a short name, a title, login and splash flags, colors and
 * images. The constructor copies each argument into its field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    class Theme
    {
        public String ShortName;
        public String Title;

        public bool DontHaveAccount;
        public bool isSplash;
        /// <summary>
        /// The initial values here never survive, because the class's only constructor always
        /// assigns both DefaultTheme and Disclaimer.
        /// </summary>
        public bool DefaultTheme = false;
        public bool Disclaimer = true;
        public Bitmap ImageMain;
        public Bitmap ImageSplashUP;
        public Bitmap ImageSplashDown;
        public Color LoginBtnBackColor;
        public Color LoginBtnForeColor;
        public Color BackGroundColor;
        public bool SingleImageSplash;
        /// <summary>
        /// Argument order differs from field order: the background color comes before the login
        /// button back and fore colors. Callers must follow this positional order.
        /// </summary>
        public Theme(String _sname, String _title, bool _DontHaveAccount, bool _splash, Color _backGroundColor, Color _LoginBtnBackColor, Color _LoginBtnForeColor, bool _Disclaimer, Bitmap _ImageMain, Bitmap _ImageSplashUP, Bitmap _ImageSplashDown, bool _SingleImageSplash)
        {
            ImageMain = _ImageMain;
            ImageSplashUP = _ImageSplashUP;
            ImageSplashDown = _ImageSplashDown;
            ShortName = _sname;
            // DefaultTheme is true only when the short name is exactly "SELVARIA"; the comparison is
            // case-sensitive.
            Title = _title; isSplash = _splash; DefaultTheme = (_sname == "SELVARIA");
            BackGroundColor = _backGroundColor;
            DontHaveAccount = _DontHaveAccount;
            LoginBtnBackColor = _LoginBtnBackColor;
            LoginBtnForeColor = _LoginBtnForeColor;
            this.Disclaimer = _Disclaimer;
            SingleImageSplash = _SingleImageSplash;
        }

    }
}
