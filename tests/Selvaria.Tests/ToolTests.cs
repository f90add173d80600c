/*
 * Gives the tests host helpers and checks the tools menu end to end. Host calls protected event
 * methods by reflection and finds this process's Notification.exe children by scanning /proc. It
 * also writes shell scripts that record in opened.txt how they were run, so a test can see which
 * address or file the app opened. Each ToolTests test forks, starts the app, logs in and clicks
 * menu items. It then checks forms, settings files, saved data and window bounds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Xunit;

namespace Selvaria.Tests
{
    /// <summary>What the tests of the tools, help, services and windows need from the host.</summary>
    public static class Host
    {
        /// <summary>Calls a control's protected On... method, as a click on it does.</summary>
        public static void Raise(object target, string method, EventArgs e)
        {
            // Takes the first instance method, public or not, with that name and one parameter
            // whose type accepts e; First throws if there is none.
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(e))
                .Invoke(target, new object[] { e });
        }

        /// <summary>The programs this process started (Notification.exe): process id and arguments.</summary>
        private static IEnumerable<KeyValuePair<int, string[]>> Children()
        {
            // This process's id as text, compared below with each process's parent id.
            string me = Process.GetCurrentProcess().Id.ToString();
            // Only the numeric directories under /proc are processes.
            foreach (string dir in Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit)))
            {
                string[] cmd, stat;
                try
                {
                    // cmdline separates arguments with NUL; trimming the final NUL keeps an empty
                    // last element out.
                    cmd = File.ReadAllText(dir + "/cmdline").TrimEnd('\0').Split('\0');
                    // stat reads "pid (name) state ppid ..."; after the ')' and a split on spaces,
                    // index 0 is empty, 1 is the state and 2 is the parent id.
                    stat = File.ReadAllText(dir + "/stat").Split(')')[1].Split(' ');
                }
                catch (Exception)
                {
                    // A process can end between the listing and the read; it is skipped.
                    continue;
                }
                // The executable is found by suffix rather than at index 0, and the arguments are
                // what follows it.
                int exe = Array.FindIndex(cmd, c => c.EndsWith("Notification.exe"));
                // Only direct children of this process running Notification.exe are yielded.
                if (stat[2] == me && exe >= 0) yield return new KeyValuePair<int, string[]>(int.Parse(Path.GetFileName(dir)), cmd.Skip(exe + 1).ToArray());
            }
        }

        public static string[][] Launched()
        {
            return Children().Select(c => c.Value).ToArray();
        }

        public static void KillLaunched()
        {
            foreach (var c in Children()) Process.GetProcessById(c.Key).Kill();
        }

        /// <summary>
        /// Mono opens an address by running it as a program first: an executable at the address's
        /// path records, in opened.txt, that the program opened it. Also used as the help viewer.
        /// </summary>
        public static string Recorder(string path)
        {
            path = Path.GetFullPath(path.Replace("://", ":/"));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The script writes its own path ($0) and its arguments to opened.txt, so Opened
            // returns "path args".
            File.WriteAllText(path, "#!/bin/sh\necho \"$0 $*\" > \"" + Path.GetFullPath("opened.txt") + "\"\n");
            // chmod must finish before the script is run, or running it would fail.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        public static string Opened()
        {
            // Waits up to 20000 ms for opened.txt to exist and be non-empty.
            App.Until(() => File.Exists("opened.txt") && File.ReadAllText("opened.txt").Length > 0, "the program to open it", 20000, false);
            return File.ReadAllText("opened.txt").Trim();
        }
    }

    /// <summary>Settings, the X price calculator, help, analytics and web portal, services, layout.</summary>
    public class ToolTests
    {
        [Fact]
        public void SettingsAreShownChangedSavedAndTakenOn()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            App.Later(() => App.Click("settingsToolStripMenuItem"));
            SettingsForm form = App.Form<SettingsForm>();
            App.Ui(() =>
            {
                Assert.True(App.Get<CheckBox[]>(form, "checks").Single(c => c.Name == "chkMessageScrollup").Checked);
                App.Get<NumericUpDown[]>(form, "sizes").Single(n => n.Name == "numMessageFontSize").Value = 14;
                App.Get<CheckBox[]>(form, "checks").Single(c => c.Name == "chkMessageShowCaps").Checked = true;
                App.Get<Button>(form, "cmdScheme1").PerformClick();
                App.Get<ComboBox>(form, "cmbColorType").SelectedItem = "ChangeNegative";
                Assert.Equal(Color.FromArgb(-65536), App.Get<Label>(form, "lblSample").ForeColor);
                Assert.EndsWith(", 11.25pt, style=Bold", App.Get<Label>(form, "lblFont").Text);
                App.Get<Button>(form, "cmdSave").PerformClick();
            });
            App.Until(() => !form.Visible, "the settings to close");
            // Reload reads the stored values back, so the asserts check what was saved, not what
            // is held in memory.
            Properties.Settings.Default.Reload();
            Assert.Equal(14f, Properties.Settings.Default.MessageFontSize);
            Assert.True(Properties.Settings.Default.MessageShowCaps);
            // The main window's scheme changes after saving, with no restart.
            Assert.Equal(Color.FromArgb(-16744448), main.colorScheme.ChangePositive.Fore);
            // The first line of ColorScheme.inf holds two colour ints separated by '|'.
            Assert.Equal("-2829100|-16777216", File.ReadAllLines("Settings/ColorScheme.inf")[0]);
            MessageWindows window = App.Get<MessageWindows>(main, "oMessageWindow");
            App.Ui(() =>
            {
                Assert.Equal(24, window.grdMessage.Rows.MinSize);
                Assert.Equal(14f, window.grdMessage.Styles["REJ"].Font.Size);
                // The market watch grid's normal back colour follows the scheme's Alternate back
                // colour.
                Assert.Equal(main.colorScheme.Alternate.Back, MarketTests.Grid(App.Get<MarketWatch>(main, "oMarketWatch")).Styles.Normal.BackColor);
            });
        }

        /// <summary>
        /// Inputs fill the boxes in order, so fewer inputs leave the later boxes unchanged. The
        /// result is whatever lblXPrice shows after Calculate.
        /// </summary>
        private static string XPrice(XPriceCalc calc, params string[] inputs)
        {
            return App.Ui(() =>
            {
                string[] boxes = { "txtCumPrice", "txtDividend", "txtBonus", "txtRight", "txtRightPrice" };
                for (int i = 0; i < inputs.Length; i++) App.Get<TextBox>(calc, boxes[i]).Text = inputs[i];
                App.Get<Button>(calc, "cmdCalculate").PerformClick();
                return App.Get<Label>(calc, "lblXPrice").Text;
            });
        }

        [Fact]
        public void TheXPriceCalculatorRefusesWhatIsNotANumber()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            App.Click("mnuXPriceCalc");
            XPriceCalc calc = App.Form<XPriceCalc>();
            // Cum price 100, dividend 2, bonus 10, right 20 and right price 10 are expected to
            // give "76.92".
            Assert.Equal("76.92", XPrice(calc, "100", "2", "10", "20", "10"));
            App.Ui(() => App.Get<TextBox>(calc, "txtBonus").Text = "ten");
            // The click is queued with App.Later, and App.Answer then returns the message shown
            // and answers it with OK.
            App.Later(() => App.Get<Button>(calc, "cmdCalculate").PerformClick());
            Assert.Equal("X Price Calculator: Please enter a number", App.Answer("OK"));
            // A refused input leaves the result label empty rather than keeping the earlier 76.92.
            App.Ui(() => Assert.Equal("", App.Get<Label>(calc, "lblXPrice").Text));
        }

        [Fact]
        public void HelpShowsTheKeysTheCompanyAndTheManual()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            App.Click("mnuShortcutKeys");
            C1FlexGrid keys = App.Get<C1FlexGrid>(App.Form<Help>(), "grd");
            App.Ui(() =>
            {
                Assert.Equal(Keys.F10, App.Get<ToolStripMenuItem>(main, "mnuChange").ShortcutKeys);
                // Rows 13 and 14 of the shortcut grid list F10 and F11, the same key mnuChange
                // carries.
                Assert.Equal("F10", keys[13, 0]);
                Assert.StartsWith("Change Order", (string)keys[13, 1]);
                Assert.Equal("F11", keys[14, 0]);
                Assert.StartsWith("Cancel Order", (string)keys[14, 1]);
            });

            App.Later(() => App.Click("mnuAbout"));
            About about = App.Form<About>();
            App.Ui(() =>
            {
                Assert.Equal("Selvaria Securities", App.Get<Label>(about, "lblCompany").Text);
                Assert.Contains("12 Exchange Road", App.Get<Label>(about, "lblAdd1").Text);
                Assert.Contains("member of the stock exchange", App.Get<RichTextBox>(about, "txtBody").Text);
                Assert.NotNull(App.Get<Panel>(about, "MEMLogo").BackgroundImage);
                about.Close();
            });

            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Host.Recorder("viewer"));
            App.Click("mnuContents");
            Assert.EndsWith("/viewer file://" + Path.GetFullPath("UserManual.chm"), Host.Opened());
            // The manual is read only after the DownLoader form has closed, so the file is
            // complete.
            App.Until(() => !Application.OpenForms.OfType<DownLoader>().Any(), "the download to end");
            // The first four bytes "ITSF" are the signature of a compiled HTML Help file.
            Assert.Equal("ITSF", new string(File.ReadAllBytes("UserManual.chm").Take(4).Select(b => (char)b).ToArray()));
        }

        [Fact]
        public void AnalyticsOpensThePortalOfTheUser()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("ALI");
            // The recorder sits at the path made from this address, so opening the address runs
            // it.
            Host.Recorder("http://analytics.example/portal?user=ALI");
            App.Click("mnuAnalytics");
            Assert.Contains("http://analytics.example/portal?user=ALI", Host.Opened());
        }

        [Fact]
        public void TheWebPortalOpensTheSignOnAddress()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("C001");
            // For user C001 the web client menu item is visible.
            Assert.True(App.Ui(() => App.Get<ToolStripMenuItem>(main, "mnuTipWebClient").Visible));
            // The expected address carries the login's session id as its token.
            Host.Recorder("http://portal.example/sso?user=C001&token=" + Info.Login.SessionID);
            App.Click("mnuTipWebClient");
            Assert.Contains("http://portal.example/sso?user=C001&token=" + Info.Login.SessionID, Host.Opened());
        }

        [Fact]
        public void ServicesShowTheTickerToggleFullScreenAndResetData()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            Panel ticker = App.Get<Panel>(main, "panelTicker");
            App.Until(() => ticker.Visible, "the ticker");
            App.Click("mnuTickerVisible");
            // Gives the toggle time to take effect before its visibility is read.
            System.Threading.Thread.Sleep(500);
            Assert.False(App.Ui(() => ticker.Visible));
            App.Click("mnuTickerVisible");
            Assert.True(App.Ui(() => ticker.Visible));

            App.Click("mnuFullScreen");
            Assert.Equal(FormBorderStyle.None, App.Ui(() => main.FormBorderStyle));
            App.Click("mnuFullScreen");
            Assert.Equal(FormBorderStyle.Sizable, App.Ui(() => main.FormBorderStyle));

            // After the reset only Listed-REG.vt is left in Data, so the dated graph file is
            // deleted and the listed file is kept.
            foreach (string f in new[] { "Data/20261213-graph.vt", "Data/Listed-REG.vt" }) File.WriteAllText(f, "x");
            Statement.ht_Lgr["C001"] = "x";
            GraphHistory.ht_GraphData["OGDC"] = "x";
            App.Click("MnuRestSaveData");
            Assert.Equal(new[] { "Listed-REG.vt" }, Directory.GetFiles("Data").Select(Path.GetFileName).ToArray());
            Assert.Empty(Statement.ht_Lgr);
            Assert.Empty(GraphHistory.ht_GraphData);
        }

        [Fact]
        public void AWindowComesBackWhereItWasLeftAndEscHidesIt()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            App.Click("mnuShortcutKeys");
            Help help = App.Form<Help>();
            App.Ui(() =>
            {
                // The bounds are set before Escape so the hide has them to save.
                help.Bounds = new Rectangle(40, 30, 500, 300);
                MethodInfo key = typeof(BaseClassDocking).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
                // ProcessCmdKey on BaseClassDocking returns true for Escape, marking the key as
                // handled, and hides the window.
                Assert.True((bool)key.Invoke(help, new object[] { new Message(), Keys.Escape }));
                Assert.False(help.Visible);
            });
            // Bounds are saved as "x,y,width,height" in Settings/Help.inf.
            Assert.Equal("40,30,500,300", File.ReadAllText("Settings/Help.inf").Trim());
            // As after a restart, a new window of its kind takes its place from the file.
            Help again = App.Ui(() => new Help(main) { MdiParent = main });
            // openWindow takes the new window's bounds from Help.inf, so it reappears at 40,30
            // with size 500×300.
            App.Ui(() => main.openWindow(again));
            Assert.Equal(new Rectangle(40, 30, 500, 300), App.Ui(() => again.Bounds));
        }
    }
}
