/*
 * Holds process-wide static state for the Main form, such as string-keyed lookup tables, selected
 * symbols, the server stream and an error log. It also defines a per-cell grid of blink timestamps
 * and flags, and a colour and font scheme that can be built from a theme number, saved to a text
 * file and loaded back. colorType turns a back/fore pair into two signed ARGB integers joined by
 * '|', and ColorScheme.setColor parses that form back. ColorScheme.save and ColorScheme.load walk
 * the same twelve lines in the same fixed order, so a change to one must be matched in the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Selvaria
{
    /// <summary>
    /// import used in all form.
    /// </summary>
    public partial class Main : Form
    {


        public static string ApplicationVersion = "2.5.2";
        /// <summary>
        /// CodeBase is a URI, so GetDirectoryName returns a path that starts with "file:\" ("file:/"
        /// under Mono). The Replaces strip that prefix so the result can be used as a plain path.
        /// </summary>
        public static string ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\", "").Replace("file:", "");
        public static bool ClientListComplete = false;
        /// <summary>
        /// Starts as a zero-length span, so adding it to a time leaves that time unchanged.
        /// </summary>
        public static TimeSpan ClockOffset = new TimeSpan(0);

        public static string SelectedSymbol = string.Empty;
        public static string SelectedBook = string.Empty;
        public static string GlobalPath = string.Empty;
        public static HistoryDataSet oHistoryDataSet = new HistoryDataSet();
        public static List<MBO> MBOList = new List<MBO>();
        public static string EncryptKey = string.Empty;

        public static string Ticker = "";

        public static int Announcement_ReadCount = 0;
        public static List<String> FutContract = new List<string>();
        /// <summary>
        /// These tables are static, so a single instance of each is shared by the whole process and
        /// by every Main instance.
        /// </summary>
        public static Dictionary<string, Client> ht_ListedClient = new Dictionary<string, Client>();
        public static Dictionary<string, string> ht_ListedTRECHolder = new Dictionary<string, string>();
        public static Dictionary<string, Entitlement> ht_Dividend = new Dictionary<string, Entitlement>();
        public static Dictionary<string, Feed> ht_Feed = new Dictionary<string, Feed>();
        public static Dictionary<string, string[]> htOrderno = new Dictionary<string, string[]>();
        public static TradeLogData oTradeLogData = new TradeLogData();
        public static Logging ErrorLog = new Logging("ErrorLog");

        public static Dictionary<string, IntradayGraphData> oIntradayDataContainer = new Dictionary<string, IntradayGraphData>();
        public static Dictionary<string, INAV> oInavContainer = new Dictionary<string, INAV>();

        public static bool running = true;





        //Used for All
        public static string OrderSymbol = String.Empty;
        public static string OrderSymbolMkt = String.Empty;

        //Used by AdvanceOrder
        public static string AdvOrderSymbol = String.Empty;
        public static string AdvOrderSymbolMkt = String.Empty;

        //Used by SymbolSummary
        public static string SymbolSumSymbol = String.Empty;
        public static string SymbolSumSymbolMkt = String.Empty;

        //Connection
        public static string ServerIP = "";
        public static NetworkStream serverStream = null;
        private static string readData = "";
        /// <summary>
        /// Private static, so only members of the Main partial class can reach readData and
        /// LockObject; LockObject is a plain object with no other role, which is the usual shape of
        /// a lock target.
        /// </summary>
        private static object LockObject = new object();
        /// <summary>
        /// Sequential layout keeps cbSize before dwTime in memory so the struct matches the Win32
        /// LASTINPUTINFO layout when marshalled; Win32 requires cbSize to hold the structure size
        /// (8 bytes) before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct tagLASTINPUTINFO
        {
            public uint cbSize;
            public Int32 dwTime;
        }

    }
    /// <summary>
    /// Keeps one timestamp and one flag for each pair of Col and row, so a grid cell can tell when
    /// it last changed.
    /// </summary>
    class BlinkTimer
    {
        private DateTime[,] BlinkTimerArray;
        private bool[,] BlinkSetArray;
        /// <summary>
        /// The enum values 0 to 3 are used directly as the first array index, so adding a member
        /// would also need the arrays widened beyond 4.
        /// </summary>
        public enum Col { BuyVol, Buy, Sell, SellVol };
        /// <summary>
        /// Allocates Rows + 1 rows so indices 0 through Rows are all valid; for example, Rows = 10
        /// gives 11 rows and index 10 is usable. Every cell starts at the current time with its
        /// flag set to true.
        /// </summary>
        public BlinkTimer(int Rows)
        {
            BlinkTimerArray = new DateTime[4, Rows + 1];
            BlinkSetArray = new bool[4, Rows + 1];
            for (int col = 0; col < 4; col++)
                for (int row = 0; row < Rows + 1; row++)
                {
                    BlinkTimerArray[col, row] = DateTime.Now;
                    BlinkSetArray[col, row] = true;
                }

        }
        /// <summary>
        /// Stamps the cell with the current time and sets its flag. An out-of-range row throws
        /// IndexOutOfRangeException, which is swallowed, so the call then does nothing.
        /// </summary>
        public void set(int row, Col col)
        {
            try
            {
                BlinkTimerArray[(int)col, row] = DateTime.Now;
                BlinkSetArray[(int)col, row] = true;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Changes only the flag and leaves the cell's timestamp as it was.
        /// </summary>
        public void setbool(int row, Col col, bool flag)
        {
            try
            {

                BlinkSetArray[(int)col, row] = flag;
            }
            catch
            {
            }
        }
        public DateTime getTime(int row, Col col)
        {
            try
            {
                return BlinkTimerArray[(int)col, row];
            }
            catch
            {
                // An out-of-range cell reports the current time, which looks the same as a cell
                // that was just set.
                return DateTime.Now;
            }
        }
        public bool getBool(int row, Col col)
        {
            try
            {
                return BlinkSetArray[(int)col, row];
            }
            catch
            {
                // An out-of-range cell reads as false rather than throwing.
                return false;
            }
        }
    }

    public class colorType
    {

        /// <summary>
        /// A colorType made with the parameterless constructor keeps these defaults.
        /// </summary>
        public Color Back = System.Drawing.Color.LightGray;
        public Color Fore = System.Drawing.Color.Black;
        public colorType() { }
        public colorType(Color back, Color fore)
        {
            set(back, fore);
        }
        public void set(Color back, Color fore)
        {
            Back = back;
            Fore = fore;
        }
        public string getColor()
        {

            // ToArgb packs alpha, red, green and blue into one signed int, so opaque colours come
            // out negative; for example, Color.Red becomes -65536. setColor reverses this format.
            return string.Format("{0}|{1}", Back.ToArgb(), Fore.ToArgb());
        }
    }

    /// <summary>
    /// The field initialisers are the defaults. The parameterless constructor keeps them, and load
    /// overwrites them with whatever it can read.
    /// </summary>
    public class ColorScheme
    {
        private FileStream file;
        private StreamWriter sw;
        private StreamReader sr;
        public Font oFont = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
        public colorType Normal = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Black);
        public colorType Alternate = new colorType(System.Drawing.Color.DarkGray, System.Drawing.Color.Black);
        public colorType BlinkBuy = new colorType(System.Drawing.Color.FromArgb(255, 255, 198), System.Drawing.Color.FromArgb(0, 0, 148));
        public colorType BlinkSell = new colorType(System.Drawing.Color.FromArgb(255, 255, 198), System.Drawing.Color.FromArgb(214, 8, 172));
        public colorType FontBuy = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.FromArgb(0, 0, 148));
        public colorType FontSell = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.FromArgb(214, 8, 172));
        public colorType ChangePositive = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Green);
        public colorType ChangeNegative = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Red);
        public colorType ChangeZero = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Blue);
        public colorType Selected = new colorType(System.Drawing.Color.FromArgb(163, 192, 255), System.Drawing.Color.Black);
        public colorType Outline = new colorType(System.Drawing.Color.LightGray, System.Drawing.SystemColors.GrayText);

        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
        public ColorScheme() { }

        /// <summary>
        /// Theme 0 rebuilds the fields from named colours with an 11pt font. Theme 1 parses ARGB
        /// strings. Any other value leaves the field defaults, including the 12pt font.
        /// </summary>
        public ColorScheme(int theme)
        {

            if (theme == 0)
            {
                oFont = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold);
                Normal = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Black);
                Alternate = new colorType(System.Drawing.Color.DarkGray, System.Drawing.Color.Black);
                BlinkBuy = new colorType(System.Drawing.Color.FromArgb(255, 255, 198), System.Drawing.Color.FromArgb(0, 0, 148));
                BlinkSell = new colorType(System.Drawing.Color.FromArgb(255, 255, 198), System.Drawing.Color.FromArgb(214, 8, 172));
                FontBuy = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.FromArgb(0, 0, 148));
                FontSell = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.FromArgb(214, 8, 172));
                ChangePositive = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.FromArgb(71, 152, 111));
                ChangeNegative = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Red);
                ChangeZero = new colorType(System.Drawing.Color.LightGray, System.Drawing.Color.Blue);
                Selected = new colorType(System.Drawing.Color.FromArgb(163, 192, 255), System.Drawing.Color.Black);
                Outline = new colorType(System.Drawing.Color.LightGray, System.Drawing.SystemColors.GrayText);
            }
            if (theme == 1)
            {
                Normal = setColor("-2829100|-16777216");//Back=-2829100  Fore=-16777216
                Alternate = setColor("-2829100|-16777216");
                BlinkBuy = setColor("-87|-16777068");
                BlinkSell = setColor("-16726074|-2750292");
                FontBuy = setColor("-2894893|-16777066");
                FontSell = setColor("-2894893|-3143495");
                ChangePositive = setColor("-2829100|-16744448");
                ChangeNegative = setColor("-2829100|-65536");
                Selected = setColor("-6902334|-16777216");
                oFont = (Font)converter.ConvertFromString("Arial, 11.25pt, style=Bold");
                Outline = setColor("-2894893|-9012098");
                ChangeZero = setColor("-2829100|-16776961");


            }
        }


        /// <summary>
        /// Settings is relative to the current working directory, not ApplicationPath.
        /// FileMode.Create truncates an existing file, and the writer is closed before the stream
        /// it wraps.
        /// </summary>
        public void save()
        {
            if (!Directory.Exists(@"Settings"))
            {
                Directory.CreateDirectory(@"Settings");
            }
            file = new FileStream(@"Settings\ColorScheme.inf", FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(file);
            sw.WriteLine(Normal.getColor());
            sw.WriteLine(Alternate.getColor());
            sw.WriteLine(BlinkBuy.getColor());
            sw.WriteLine(BlinkSell.getColor());
            sw.WriteLine(FontBuy.getColor());
            sw.WriteLine(FontSell.getColor());
            sw.WriteLine(ChangePositive.getColor());
            sw.WriteLine(ChangeNegative.getColor());
            sw.WriteLine(Selected.getColor());
            // The font is the tenth line, between Selected and Outline; load reads it at the same
            // position.
            sw.WriteLine(converter.ConvertToString(oFont));
            sw.WriteLine(Outline.getColor());
            sw.WriteLine(ChangeZero.getColor());
            sw.Close();
            file.Close();
        }

        /// <summary>
        /// Gives the same string form of a font that save writes to the file.
        /// </summary>
        public string returnFontStyle(Font font)
        {
            return converter.ConvertToString(font);
        }


        /// <summary>
        /// Expects "back|fore" as two decimal ints. Text that is not numeric throws
        /// FormatException, a string with no '|' throws IndexOutOfRangeException, and a null string
        /// throws NullReferenceException. FromArgb(int) takes alpha from the high byte.
        /// </summary>
        private colorType setColor(string color)
        {
            string[] parts = color.Split('|');
            Color back = Color.FromArgb(Convert.ToInt32(parts[0]));
            Color fore = Color.FromArgb(Convert.ToInt32(parts[1]));

            return new colorType(back, fore);
        }

        /// <summary>
        /// Looks up a public instance field by its exact name, such as "BlinkBuy". An unknown name
        /// makes GetField return null, so GetValue throws NullReferenceException; the name "oFont"
        /// fails the cast with InvalidCastException.
        /// </summary>
        public colorType getColorTypebyName(string Name)
        {
            return (colorType)(this.GetType().GetField(Name).GetValue(this));
        }

        public void load()
        {
            if (!Directory.Exists(@"Settings"))
            {
                Directory.CreateDirectory(@"Settings");
            }

            // If the file is absent, every field keeps its current value.
            if (File.Exists("Settings/ColorScheme.inf"))
            {
                file = new FileStream(@"Settings\ColorScheme.inf", FileMode.Open, FileAccess.Read);
                sr = new StreamReader(file);
                // The first bad or missing line ends the reading. Fields already assigned keep
                // their new values and the rest keep their old ones. For example, with a five-line
                // file the sixth ReadLine returns null, Split throws, and Normal through FontBuy
                // are loaded while FontSell onward stay unchanged.
                try
                {
                    string line = sr.ReadLine();
                    Normal = setColor(line);
                    line = sr.ReadLine();
                    Alternate = setColor(line);
                    line = sr.ReadLine();
                    BlinkBuy = setColor(line);
                    line = sr.ReadLine();
                    BlinkSell = setColor(line);
                    line = sr.ReadLine();
                    FontBuy = setColor(line);
                    line = sr.ReadLine();
                    FontSell = setColor(line);
                    line = sr.ReadLine();
                    ChangePositive = setColor(line);
                    line = sr.ReadLine();
                    ChangeNegative = setColor(line);
                    line = sr.ReadLine();
                    Selected = setColor(line);
                    line = sr.ReadLine();
                    oFont = (Font)converter.ConvertFromString(line);
                    line = sr.ReadLine();
                    Outline = setColor(line);
                    line = sr.ReadLine();
                    ChangeZero = setColor(line);
                }
                catch
                {
                }
                // Reached whether or not parsing failed, because the catch swallows the exception.
                sr.Close();
                file.Close();
            }
        }
    }


}
