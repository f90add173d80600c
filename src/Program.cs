using System;
using System.Drawing;
using System.Windows.Forms;
using Selvaria.Properties;

namespace Selvaria
{
    /// <summary>
    /// Start of the terminal: builds the theme from the settings, then runs the main window. The
    /// command line "Selvaria.exe id password" is read by Main's constructor into ID and PWD;
    /// "Selvaria.exe id" takes the password from the SELVARIA_PASSWORD environment variable.
    /// </summary>
    internal static class Program
    {
        public static Theme oTheme;
        public static string ID = "";
        public static string PWD = "";
        public static string thisApplicationName;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Settings s = Settings.Default;
            oTheme = new Theme(s.ThemeShortName, s.ThemeTitle, s.ThemeDontHaveAccount, s.ThemeSplash,
                s.ThemeBackColor, s.ThemeLoginBtnBackColor, s.ThemeLoginBtnForeColor, s.ThemeDisclaimer,
                Resources.SELVARIA, Resources.SELVARIA, Resources.SELVARIA, s.ThemeSingleImageSplash);
            thisApplicationName = typeof(Program).Assembly.Location;

            Application.Run(new Main());
        }
    }
}
