/*
 * Holds the terminal's options in one shared settings object: writable user options (flags, font
 * sizes, buy and sell colours, last client) and read-only application options (theme, service
 * addresses, market port). Every property reads and writes the base class's string-keyed store
 * under its own name, so each key string must equal its property name, and other code can reach
 * the same value by that name through the indexer. Changes stay in memory until Save, which writes
 * only the user options; the application options have no setters here.
 */
using System.Configuration;
using System.Drawing;

namespace Selvaria.Properties
{
    /// <summary>
    /// The terminal's settings. The user settings are kept per user by Save; the application
    /// settings (theme, web addresses) come from the program's .config file, and their defaults give
    /// the default "SELVARIA" theme and the addresses written in the code.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access through it is serialised across threads;
        /// it is made once, when the class is first used, and shared by every caller.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// All code goes through this one instance, so a value set in one window is seen by every
        /// other window at once, even before Save.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono saves a setting that still holds its default as empty, and an empty colour reads
        /// back as Color.Empty; each user setting is set to its own value first, so its default is
        /// saved as it is.
        /// </summary>
        public override void Save()
        {
            // Properties lists every setting declared by this class, application scoped ones
            // included; the attribute test below keeps only the user-scoped ones, the others being
            // read-only properties here.
            foreach (SettingsProperty p in Properties)
            {
                if (p.Attributes[typeof(UserScopedSettingAttribute)] != null) this[p.Name] = this[p.Name];
            }
            // Runs after the loop, so what it writes includes the reassigned defaults.
            base.Save();
        }

        /// <summary>
        /// An empty default means a first run reads an empty string here, not null.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LastClient
        {
            get { return (string)this["LastClient"]; }
            set { this["LastClient"] = value; }
        }

        /// <summary>
        /// Each default is text converted to the property's type when first read: "True" and
        /// "False" become bool, "10" a float, and colour names a Color.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MessageScrollup
        {
            get { return (bool)this["MessageScrollup"]; }
            set { this["MessageScrollup"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MessageShowCaps
        {
            get { return (bool)this["MessageShowCaps"]; }
            set { this["MessageShowCaps"] = value; }
        }

        /// <summary>
        /// These key strings must match control names exactly: SettingsForm strips the three-letter
        /// prefix from names such as chkmnuBeepOnExecution_Checked to get the key it reads and
        /// writes.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool mnuBeepOnExecution_Checked
        {
            get { return (bool)this["mnuBeepOnExecution_Checked"]; }
            set { this["mnuBeepOnExecution_Checked"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool mnuBeepOnCancel_Checked
        {
            get { return (bool)this["mnuBeepOnCancel_Checked"]; }
            set { this["mnuBeepOnCancel_Checked"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MessagesSave
        {
            get { return (bool)this["MessagesSave"]; }
            set { this["MessagesSave"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MessageThemeClassic
        {
            get { return (bool)this["MessageThemeClassic"]; }
            set { this["MessageThemeClassic"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OrderClientClear
        {
            get { return (bool)this["OrderClientClear"]; }
            set { this["OrderClientClear"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MBOBackGround
        {
            get { return (bool)this["MBOBackGround"]; }
            set { this["MBOBackGround"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MBPBackGround
        {
            get { return (bool)this["MBPBackGround"]; }
            set { this["MBPBackGround"] = value; }
        }

        /// <summary>
        /// The three font sizes are floats; SettingsForm edits them in boxes that run from 6 to 24
        /// in steps of 0.5, so a stored value outside that range is rejected when the form opens.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")]
        public float MessageFontSize
        {
            get { return (float)this["MessageFontSize"]; }
            set { this["MessageFontSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("10")]
        public float OutstandingFontSize
        {
            get { return (float)this["OutstandingFontSize"]; }
            set { this["OutstandingFontSize"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("10")]
        public float TradelogFontSize
        {
            get { return (float)this["TradelogFontSize"]; }
            set { this["TradelogFontSize"] = value; }
        }

        /// <summary>
        /// The colour name "Blue" converts to the named colour Color.Blue, and "Red" below does the
        /// same.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Blue")]
        public Color BuyColor
        {
            get { return (Color)this["BuyColor"]; }
            set { this["BuyColor"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Red")]
        public Color SellColor
        {
            get { return (Color)this["SellColor"]; }
            set { this["SellColor"] = value; }
        }

        /// <summary>
        /// From here on each setting has only a getter: a new value can come only from the
        /// configuration file, and a setting missing there falls back to its default.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("SELVARIA")]
        public string ThemeShortName
        {
            get { return (string)this["ThemeShortName"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("Selvaria")]
        public string ThemeTitle
        {
            get { return (string)this["ThemeTitle"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ThemeDontHaveAccount
        {
            get { return (bool)this["ThemeDontHaveAccount"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ThemeSplash
        {
            get { return (bool)this["ThemeSplash"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ThemeDisclaimer
        {
            get { return (bool)this["ThemeDisclaimer"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ThemeSingleImageSplash
        {
            get { return (bool)this["ThemeSingleImageSplash"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("White")]
        public Color ThemeBackColor
        {
            get { return (Color)this["ThemeBackColor"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("SteelBlue")]
        public Color ThemeLoginBtnBackColor
        {
            get { return (Color)this["ThemeLoginBtnBackColor"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("White")]
        public Color ThemeLoginBtnForeColor
        {
            get { return (Color)this["ThemeLoginBtnForeColor"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("http://primary.example/selvaria_ws/server.php?wsdl")]
        public string ServerListUrl
        {
            get { return (string)this["ServerListUrl"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("http://backup.example/selvaria_ws/server.php?wsdl")]
        public string ServerListBackupUrl
        {
            get { return (string)this["ServerListBackupUrl"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("https://dps.psx.com.pk/nd-verification")]
        public string NDMSummaryUrl
        {
            get { return (string)this["NDMSummaryUrl"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("http://localhost:5080/download/")]
        public string DownloadUrl
        {
            get { return (string)this["DownloadUrl"]; }
        }

        /// <summary>
        /// The text "5005" converts to the int 5005 when the setting is read.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("5005")]
        public int MarketPort
        {
            get { return (int)this["MarketPort"]; }
        }
    }
}
