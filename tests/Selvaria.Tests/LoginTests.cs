/*
 * Drives the trading client's login, session start, refusals, relogin and exit through its real
 * forms against a TradeServer, mostly the one reached through App. Five tests call Child.Fork
 * first and skip their body when it returns true. The others hand a scenario method or a command
 * line to another process, and read the server's sessions under server.Sync. Each test keeps the
 * same order: App.Start, then App.Login, then waits with App.Until before asserting on anything
 * the socket fills in. The scenario methods run in a child process and must end it themselves, or
 * they throw after five seconds.
 */
extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Stand = server::TradeServer;

namespace Selvaria.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LogsInAndStartsTheSession()
        {
            // When Child.Fork returns true the test ends here, so everything below runs only where
            // it returned false.
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Login("ALI");
            // The client list arrives over the socket after login, so the form checks wait until
            // the list is complete and holds C002, the client that ALI's orders use in the market
            // tests.
            App.Until(() => Main.ClientListComplete && Main.ht_ListedClient.ContainsKey("C002"), "the client list");
            // Controls are read inside App.Ui, and each one is found by its control name with
            // App.Get.
            App.Ui(() =>
            {
                Assert.Equal("OPENED", App.Get<ToolStripStatusLabel>(main, "lblMktStatus").Text);
                Assert.True(App.Get<StatusStrip>(main, "stripIndex").Visible);
                Assert.True(App.Get<ToolStripMenuItem>(main, "mnuTrade").Enabled);
                // The login menu item is disabled once a session is open.
                Assert.False(App.Get<ToolStripMenuItem>(main, "mnuLogin1").Enabled);
                Assert.True(App.Get<ToolStripMenuItem>(main, "mnuTipBuy").Visible);
                Assert.True(App.Get<ToolStripMenuItem>(main, "mnuNDM").Visible);
                Assert.True(App.Get<Form>(main, "oMarketWatch").Visible);
                Assert.True(App.Get<Form>(main, "oMessageWindow").Visible);
            });
            Assert.Equal("D", Info.Login.Type);
            Assert.Equal("Selvaria Securities", Info.Login.CompanyName);
            // The client's session id must equal the server's one session; Single fails if the
            // server holds none or more than one.
            Assert.Equal(App.Server.Sessions.Single().SessionID, Info.Login.SessionID);
            Assert.True(Info.Login.oSymbolList.ContainsKey("OGDC"));
        }

        [Fact]
        public void AViewOnlyLoginGetsNoTradingMenus()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            // A VEW login must leave the trade menu disabled and hide the two items that an ALI
            // login shows.
            App.Login("VEW");
            App.Ui(() =>
            {
                Assert.False(App.Get<ToolStripMenuItem>(main, "mnuTrade").Enabled);
                Assert.False(App.Get<ToolStripMenuItem>(main, "mnuTipBuy").Visible);
                Assert.False(App.Get<ToolStripMenuItem>(main, "mnuNDM").Visible);
            });
        }

        [Fact]
        public void RefusesAWrongPasswordAndAnEmptyUser()
        {
            if (Child.Fork(this)) return;
            Main main = App.Start();
            App.Ui(() =>
            {
                // With an empty user id the form refuses the click itself, and sets the message
                // before PerformClick returns, so it is asserted in the same Ui call.
                App.Get<TextBox>(main, "txtUserID").Text = "";
                App.Get<TextBox>(main, "txtPassword").Text = "pass123";
                App.Get<TextBox>(main, "txtServerIP").Text = "127.0.0.1";
                App.Get<Button>(main, "cmdLogin").PerformClick();
                Assert.Equal("Invalid username", App.Get<Label>(main, "lblMessage").Text);
            });
            // No ~LOGIN line may reach the server, because the refusal happens before anything is
            // sent.
            Assert.Empty(App.Received("~LOGIN"));

            App.Ui(() =>
            {
                App.Get<TextBox>(main, "txtUserID").Text = "ALI";
                App.Get<TextBox>(main, "txtPassword").Text = "wrong";
                App.Get<Button>(main, "cmdLogin").PerformClick();
            });
            // The wrong password is refused by the server, so its message arrives later and is
            // awaited rather than asserted at once.
            App.Until(() => App.Get<Label>(main, "lblMessage").Text == "Invalid User ID or Password", "the refusal");
            App.Ui(() =>
            {
                // After a refusal the login panel stays open and editable, and no session is left
                // on the server.
                Assert.True(App.Get<TextBox>(main, "txtUserID").Enabled);
                Assert.True(App.Get<Panel>(main, "grpLogin").Visible);
            });
            Assert.Empty(App.Server.Sessions);
        }

        [Fact]
        public void LogsInByServerShortName()
        {
            if (Child.Fork(this)) return;
            // Both list settings point at one address, so the short names come from a single list.
            string url = "http://localhost:5080/selvaria_ws/server.php?wsdl";
            Main main = App.Start(true, "ServerListUrl", url, "ServerListBackupUrl", url);
            App.Ui(() =>
            {
                App.Get<TextBox>(main, "txtUserID").Text = "ALI";
                App.Get<TextBox>(main, "txtPassword").Text = "pass123";
                App.Get<TextBox>(main, "txtServerIP").Text = "nowhere";
            });
            // The click goes through App.Later because it raises a modal box; App.Answer presses
            // OK on it and returns its text.
            App.Later(() => App.Get<Button>(main, "cmdLogin").PerformClick());
            Assert.Contains("Invalid Server Name (nowhere)", App.Answer("OK"));
            // The login attempt runs on the oWorker BackgroundWorker, so the test waits for it to
            // go idle before trying again.
            App.Until(() => !App.Get<System.ComponentModel.BackgroundWorker>(main, "oWorker").IsBusy, "the end of the attempt");
            Assert.Empty(App.Server.Sessions);

            App.Ui(() =>
            {
                // selvaria is a name in the list; after the login, Settings/server.inf must hold
                // that name and then its address, one per line.
                App.Get<TextBox>(main, "txtServerIP").Text = "selvaria";
                App.Get<Button>(main, "cmdLogin").PerformClick();
            });
            App.Until(() => App.Get<ToolStripStatusLabel>(main, "lblLoginID").Text == "ALI", "the login");
            Assert.Equal(new[] { "selvaria", "127.0.0.1" }, File.ReadAllLines("Settings/server.inf"));
        }

        [Fact]
        public void SendsAHeartbeatWhenIdle()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("ALI");
            // The heartbeat is only due after the connection has been idle for some time, hence
            // the 40-second limit.
            App.Until(() => App.Received("~HEARTBEAT").Length > 0, "a heartbeat", 40000, false);
            // Sending the heartbeat must not cost the session: exactly one remains.
            Assert.Single(App.Server.Sessions);
        }

        [Fact]
        public void LogsInByItselfFromTheCommandLine()
        {
            if (Child.Fork(this)) return;
            Directory.CreateDirectory("Settings");
            File.WriteAllLines("Settings/server.inf", new[] { "127.0.0.1", "127.0.0.1" });
            var server = new Stand.Server(Stand.Server.DefaultDataFile);
            server.Start();
            // User and password are the client's two command-line arguments, and it must log in
            // with no form input; UseShellExecute false starts the process directly.
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.GetFullPath("Selvaria.exe") + "\" ALI pass123") { UseShellExecute = false }))
            {
                try
                {
                    // Sessions are read under server.Sync, like every server read in these tests,
                    // and the wait allows 60 seconds for a cold process start.
                    App.Until(() => { lock (server.Sync) return server.Sessions.Any(s => s.User.Id == "ALI"); }, "the login of ALI", 60000, false);
                }
                finally
                {
                    // The child is killed in finally, so a failed wait leaves no client running.
                    p.Kill();
                }
            }
        }

        /// <summary>Runs in a process of its own against the server of the test; ends with the exit.</summary>
        internal void ExitScenario()
        {
            // All three scenarios that run in a child process start the client with
            // App.Start(false).
            Main main = App.Start(false);
            App.Login("ALI");
            // mnuExit1 is clicked through App.Later because it opens a confirmation, which
            // App.Answer answers with Yes.
            App.Later(() => App.Click("mnuExit1"));
            Assert.Contains("Are you sure you want to exit", App.Answer("Yes"));
            // A client that exits properly is gone within these five seconds; if it is still
            // running afterwards, the scenario throws so the child does not end normally.
            Thread.Sleep(5000);
            throw new Exception("the program did not end");
        }

        [Fact]
        public void ExitSaysByeAndEnds()
        {
            // The parent checks the server side: a ~BYE| line received and no session left, within
            // ten seconds.
            Child.EndsByItself(this, nameof(ExitScenario), server =>
                App.Until(() => { lock (server.Sync) return server.Received.Contains("~BYE|") && server.Sessions.Count == 0; }, "the bye", 10000, false));
        }

        internal void DisconnectScenario()
        {
            App.Start(false);
            App.Login("ALI");
            // The server's disconnect reason arrives in a box asking whether to log in again, and
            // Yes makes the client start itself again.
            string text = App.Answer("Yes");
            Assert.Contains("Closing for the day - Do you wish to login again ?", text);
            Thread.Sleep(5000);
            throw new Exception("the program did not end");
        }

        internal void DropScenario()
        {
            App.Start(false);
            App.Login("ALI");
            // A closed connection with no reason gives its own box text, different from the
            // disconnect with a reason.
            Assert.Contains("You have been disconnected from server - Do you wish to login again ?", App.Answer("Yes"));
            Thread.Sleep(5000);
            throw new Exception("the program did not end");
        }

        [Fact]
        public void LogsInAgainAfterTheServerDisconnects()
        {
            LogsInAgainAfter(nameof(DisconnectScenario), s => s.Disconnect("Closing for the day"));
        }

        [Fact]
        public void LogsInAgainAfterTheServerClosesTheConnection()
        {
            LogsInAgainAfter(nameof(DropScenario), s => s.Close());
        }

        /// <summary>The scenario's program logs in, the server ends its session as told, and the
        /// program it starts again logs in by itself, with no password on its command line.</summary>
        private void LogsInAgainAfter(string scenario, Action<Stand.Session> end)
        {
            // The server is started here and stopped in finally, because the client runs in a
            // child process started by Child.Start.
            var server = new Stand.Server(Stand.Server.DefaultDataFile);
            server.Start();
            string dir = null;
            try
            {
                StringBuilder output;
                using (Process p = Child.Start(GetType(), scenario, out output))
                {
                    // The working directory identifies the child and its relaunch, and is kept for
                    // the /proc check and for Child.Reap.
                    dir = p.StartInfo.WorkingDirectory;
                    Stand.Session first = null;
                    // first is captured inside the wait, so the same session object can be ended
                    // and later told apart from the new one.
                    App.Until(() => { lock (server.Sync) return (first = server.Sessions.FirstOrDefault()) != null; }, "the login", 60000, false);
                    // end runs under server.Sync, like every other access to the sessions here.
                    lock (server.Sync) end(first);
                    // The old client must exit by itself with code 0, and its captured output
                    // becomes the failure message.
                    Assert.True(Child.Ends(p, 60000), output.ToString());
                    Assert.True(p.ExitCode == 0, output.ToString());
                    // The new login is any ALI session other than first, so a lingering old
                    // session does not satisfy the wait.
                    App.Until(() => { lock (server.Sync) return server.Sessions.Any(s => s != first && s.User.Id == "ALI"); }, "the new login", 60000, false);
                    // Each /proc/<pid>/cmdline is scanned, and none from the child's directory may
                    // carry pass123, so the relaunch must not have the password on its command
                    // line; an IOException from a process ending during the scan counts as no
                    // match.
                    Assert.DoesNotContain(Directory.GetDirectories("/proc"), proc =>
                    {
                        try { string line = File.ReadAllText(proc + "/cmdline"); return line.Contains(dir) && line.Contains("pass123"); }
                        catch (IOException) { return false; }
                    });
                }
            }
            finally
            {
                // Stopping the server and reaping by directory run even when an assertion fails,
                // so no relaunched client outlives the test.
                server.Stop();
                if (dir != null) Child.Reap(dir);
            }
        }
    }
}
