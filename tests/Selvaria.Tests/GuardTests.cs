/*
 * Exercises the session dialogs end to end. Each fact first calls Child.Fork, so its body runs
 * only in a fresh process. It then starts the in-process server and the terminal with App.Start,
 * logs in with App.Login, and works the dialogs by their field names. Control access goes through
 * App.Ui onto the UI thread, and waits go through App.Until. Results are checked on the dialog
 * labels, in the server's user table read under its Sync lock, and in Info.Login. The disclaimer
 * decline runs instead through Child.EndsByItself, which expects the program to end.
 */
extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Stand = server::TradeServer;

namespace Selvaria.Tests
{
    /// <summary>The dialogs around the session: password and PIN, lock, disclaimer, forgotten
    /// password, sign-up and the branded splash.</summary>
    public class GuardTests
    {
        /// <summary>
        /// Looks the control up by field name on the UI thread; a renamed field makes App.Get throw
        /// ArgumentException.
        /// </summary>
        private static string Text(Control owner, string label)
        {
            return App.Ui(() => App.Get<Control>(owner, label).Text);
        }

        /// <summary>
        /// Fills and submits the change dialog in one UI call, with the radio button choosing PIN
        /// or password mode; the forced-change dialog is passed here too.
        /// </summary>
        private static void Change(ChangePwd w, bool pin, string old, string pwd, string confirm)
        {
            App.Ui(() =>
            {
                App.Get<RadioButton>(w, pin ? "rdoPin" : "rdoPwd").Checked = true;
                App.Get<TextBox>(w, "txtOld").Text = old;
                App.Get<TextBox>(w, "txtNew").Text = pwd;
                App.Get<TextBox>(w, "txtConfirm").Text = confirm;
                App.Get<Button>(w, "cmdChange").PerformClick();
            });
        }

        /// <summary>Types the password into the dialog's txtPassword and presses its button.</summary>
        private static void Enter(Form dialog, string button, string password)
        {
            App.Ui(() =>
            {
                App.Get<TextBox>(dialog, "txtPassword").Text = password;
                App.Get<Button>(dialog, button).PerformClick();
            });
        }

        /// <summary>
        /// LinkLabel offers no public way to raise LinkClicked, so its protected OnLinkClicked is
        /// invoked by reflection with the first link, running the form's handler as a click would.
        /// </summary>
        private static void Follow(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// Reads the record under the server's Sync lock, the same lock App.Received takes for the
        /// frame log.
        /// </summary>
        private static Stand.User User(string id)
        {
            lock (App.Server.Sync) return App.Server.Users[id];
        }

        [Fact]
        public void ChangesThePasswordAndThePin()
        {
            // In the test run this starts a child process running this same method and returns
            // true; in the child it returns false and the body below runs.
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("ALI");
            App.Click("mnuChgPwd");
            ChangePwd w = App.Form<ChangePwd>();
            // pass123 is the password App.Login used, so it is the old one here.
            Change(w, false, "pass123", "secret77", "secret77");
            // The label changes only after the server answers, so it is polled rather than read at
            // once.
            App.Until(() => Text(w, "lblMessage") == "Password changed successfully", "the password change");
            Assert.Equal("secret77", User("ALI").Password);
            // Info.Login holds the encoded form, so it is compared with Encrypt.ENCRYPT of the new
            // value.
            Assert.Equal(Encrypt.ENCRYPT("secret77"), Info.Login.Pwd);

            // The same dialog stays open and switches to PIN mode; the old PIN is 1234.
            Change(w, true, "1234", "9876", "9876");
            App.Until(() => Text(w, "lblMessage") == "PIN changed successfully", "the PIN change");
            Assert.Equal("9876", User("ALI").Pin);
            Assert.Equal(Encrypt.ENCRYPT("9876"), Info.Login.Pin);
        }

        [Fact]
        public void RefusesAMismatchedConfirmationAndAWrongOldPassword()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("ALI");
            App.Click("mnuChgPwd");
            ChangePwd w = App.Form<ChangePwd>();
            Change(w, false, "pass123", "secret77", "secret78");
            // A mismatch is caught within the click: the label is read without waiting, and no
            // ~CHANGEPWD frame reaches the server.
            Assert.Equal("Confirmation does not match the new Password", Text(w, "lblMessage"));
            Assert.Empty(App.Received("~CHANGEPWD"));

            // A wrong old password is sent and refused, and both the server record and the
            // client's stored password must stay as they were.
            Change(w, false, "wrong", "secret77", "secret77");
            App.Until(() => Text(w, "lblMessage") == "Invalid old Password", "the refusal");
            Assert.Equal("pass123", User("ALI").Password);
            Assert.Equal(Encrypt.ENCRYPT("pass123"), Info.Login.Pwd);
        }

        [Fact]
        public void AForcedChangeMustBeMadeBeforeTheSessionGoesOn()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("NEW");
            ForceChangePwd f = App.Form<ForceChangePwd>();
            // Closing is refused: the dialog stays visible until a change succeeds.
            App.Ui(() => f.Close());
            Assert.True(App.Ui(() => f.Visible));

            Change(f, false, "pass123", "fresh123", "fresh123");
            App.Until(() => !f.Visible, "the end of the forced change");
            Assert.Equal("fresh123", User("NEW").Password);
            Assert.False(User("NEW").ForcePwdChange);
            // The session has gone on once the main window's oChangePwd field no longer holds a
            // dialog.
            App.Until(() => App.Get<ChangePwd>(App.Main, "oChangePwd") == null, "the session to go on");
        }

        [Fact]
        public void AsksForTheSecondLevelPasswordUntilItIsRight()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("SEC");
            SecondLevelPwd d = App.Form<SecondLevelPwd>();
            // The prompt carries the account's name from the server, so it is awaited before
            // typing.
            App.Until(() => Text(d, "lblPrompt") == "Second level password of Secure Dealer", "the prompt");
            Enter(d, "cmdOK", "wrong");
            App.Until(() => Text(d, "lblMessage") == "Invalid second level password", "the refusal");
            // After a refusal the dialog stays open for another try.
            Assert.True(App.Ui(() => d.Visible));

            Enter(d, "cmdOK", "second9");
            App.Until(() => !d.Visible, "the dialog to close");
        }

        [Fact]
        public void LocksAndUnlocksOnlyWithTheLoginPassword()
        {
            if (Child.Fork(this)) return;
            App.Start();
            App.Login("ALI");
            // The message panel is fetched before locking so its visibility can be checked while
            // locked and after unlock.
            Panel messages = App.Ui(() => App.Get<Panel>(App.Get<MessageWindows>(App.Main, "oMessageWindow"), "pnlMessages"));
            // mnuLock shows Lock modally, which would block App.Ui until unlock, so the click is
            // posted with App.Later.
            App.Later(() => App.Click("mnuLock"));
            Lock l = App.Form<Lock>();
            Assert.True(Lock.isLocked);
            Assert.False(App.Ui(() => messages.Visible));

            Enter(l, "cmdUnlock", "pass1234");
            // The label is read without waiting, so a wrong password is refused within the click.
            Assert.Equal("Invalid Password", Text(l, "lblMessage"));
            Assert.True(App.Ui(() => l.Visible) && Lock.isLocked);

            Enter(l, "cmdUnlock", "pass123");
            App.Until(() => !l.Visible, "the unlock");
            Assert.False(Lock.isLocked);
            Assert.True(App.Ui(() => messages.Visible));
        }

        [Fact]
        public void LocksByItselfAfterTheIdleMinutes()
        {
            if (Child.Fork(this)) return;
            App.Start();
            // LockMinutes is set on the server record before login so the session takes a
            // one-minute limit.
            User("ALI").LockMinutes = 1;
            App.Login("ALI");
            // Backdating the last input by 59000 ms leaves one second of the minute, so the label
            // soon reads 1 and the lock follows without a real minute's wait.
            App.Ui(() => Main.InputWatch.LastInput = Environment.TickCount - 59000);
            ToolStripStatusLabel idle = App.Get<ToolStripStatusLabel>(App.Main, "lblIdle");
            App.Until(() => idle.Text == "Idle Time : 1", "the count down");
            Lock l = App.Form<Lock>();
            // Substring(12) skips the twelve characters of "Idle Time : "; once locked, the count
            // has gone below zero.
            Assert.True(int.Parse(App.Ui(() => idle.Text).Substring(12)) < 0);

            // The last input is reset so the idle count is back within the minute before
            // unlocking.
            App.Ui(() => Main.InputWatch.LastInput = Environment.TickCount);
            Enter(l, "cmdUnlock", "pass123");
            App.Until(() => !l.Visible && !Lock.isLocked, "the unlock");
        }

        [Fact]
        public void TheDisclaimerMustBeAccepted()
        {
            if (Child.Fork(this)) return;
            // The disclaimer setting is changed before the terminal starts, which is the order
            // App.Start applies settings in.
            App.Start(true, "ThemeDisclaimer", "True");
            App.Login("ALI");
            Disclaimer d = App.Form<Disclaimer>();
            // Closing without accepting leaves the disclaimer shown.
            App.Ui(() => d.Close());
            Assert.True(App.Ui(() => d.Visible));
            App.Ui(() => App.Get<Button>(d, "cmdAccept").PerformClick());
            App.Until(() => !d.Visible, "the disclaimer to close");
        }

        /// <summary>
        /// Runs only in the child started by EndsByItself, which already runs a server, hence
        /// withServer false; declining must end the process during the sleep, so reaching the throw
        /// means it did not.
        /// </summary>
        internal void DeclineScenario()
        {
            App.Start(false, "ThemeDisclaimer", "True");
            App.Login("ALI");
            Disclaimer d = App.Form<Disclaimer>();
            App.Ui(() => App.Get<Button>(d, "cmdDecline").PerformClick());
            Thread.Sleep(5000);
            throw new Exception("the program did not end");
        }

        [Fact]
        public void DecliningTheDisclaimerEndsTheProgram()
        {
            // Passes only if the child exits with code 0 within 120000 ms; the throw in the
            // scenario would make it exit 1.
            Child.EndsByItself(this, nameof(DeclineScenario));
        }

        /// <summary>Opens the forgot-password panel for ALI and fills it.</summary>
        private static void Forgot(string cnic, string email, string mobile)
        {
            App.Ui(() =>
            {
                // The panel is opened only on the first call; later calls refill the same boxes,
                // because the panel stays open after a refusal.
                if (!App.Get<Panel>(App.Main, "grpForgotPwd").Visible)
                {
                    App.Get<TextBox>(App.Main, "txtUserID").Text = "ALI";
                    App.Get<TextBox>(App.Main, "txtServerIP").Text = "127.0.0.1";
                    Follow(App.Get<LinkLabel>(App.Main, "lblForgotPwd"));
                }
                App.Get<TextBox>(App.Main, "txtFPCNIC").Text = cnic;
                App.Get<TextBox>(App.Main, "txtFPEmail").Text = email;
                App.Get<TextBox>(App.Main, "txtFPMobile").Text = mobile;
                App.Get<Button>(App.Main, "cmdPwdRequest").PerformClick();
            });
        }

        [Fact]
        public void AForgottenPasswordIsReissuedAndMustBeChanged()
        {
            if (Child.Fork(this)) return;
            App.Start();
            // These values match ALI's record on the server, which then issues a new password and
            // shows it in the label.
            Forgot("4210112345671", "ali@selvaria.example", "03001234567");
            App.Until(() => Text(App.Main, "lblFPMessage").StartsWith("Your new password is "), "the new password");
            string pwd = User("ALI").Password;
            Assert.NotEqual("pass123", pwd);
            Assert.Contains(pwd, Text(App.Main, "lblFPMessage"));

            App.Click("cmdBack1");
            // Logging in with the reissued password leads straight to the forced change.
            App.Login("ALI", pwd);
            App.Form<ForceChangePwd>();
        }

        [Fact]
        public void ForgotPasswordRefusesBadInputAndAWrongRecord()
        {
            if (Child.Fork(this)) return;
            App.Start();
            // Each call makes one field bad, and the label is read without waiting, so these
            // checks happen on the client within the click.
            Forgot("", "ali@selvaria.example", "03001234567");
            Assert.Equal("CNIC required/Invalid CNIC", Text(App.Main, "lblFPMessage"));
            Forgot("4210112345671", "ali@selvaria.example", "0300123");
            Assert.Equal("Mobile required/Invalid Mobile", Text(App.Main, "lblFPMessage"));
            Forgot("4210112345671", "ali.selvaria.example", "03001234567");
            Assert.Equal("Email required/Invalid Email", Text(App.Main, "lblFPMessage"));
            App.Ui(() =>
            {
                TextBox cnic = App.Get<TextBox>(App.Main, "txtFPCNIC");
                // OnKeyPress is protected, so it is invoked by reflection; the CNIC box marks a
                // letter handled, dropping it, and lets a digit through.
                MethodInfo press = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                KeyPressEventArgs letter = new KeyPressEventArgs('a'), digit = new KeyPressEventArgs('7');
                press.Invoke(cnic, new object[] { letter });
                press.Invoke(cnic, new object[] { digit });
                Assert.True(letter.Handled);
                Assert.False(digit.Handled);
            });
            // None of the bad inputs reached the server as a ~FG frame.
            Assert.Empty(App.Received("~FG"));

            // A well-formed CNIC matching no record is sent and refused by the server; afterwards
            // the request button is enabled again and the password is unchanged.
            Forgot("4210199999999", "ali@selvaria.example", "03001234567");
            App.Until(() => Text(App.Main, "lblFPMessage") == "Invalid CNIC, e-mail or mobile", "the refusal");
            Assert.True(App.Ui(() => App.Get<Button>(App.Main, "cmdPwdRequest").Enabled));
            Assert.Equal("pass123", User("ALI").Password);
        }

        [Fact]
        public void SignsUpFromABrandedLoginPanel()
        {
            if (Child.Fork(this)) return;
            // The relative path lands in the child's working folder, a fresh copy for each test,
            // so the branded server file affects only this run.
            Directory.CreateDirectory("Settings");
            File.WriteAllLines("Settings/server.inf", new[] { "ACME", "127.0.0.1" });
            // ThemeDontHaveAccount is set to show the sign-up link that the test then follows.
            App.Start(true, "ThemeShortName", "ACME", "ThemeDontHaveAccount", "True");
            App.Ui(() =>
            {
                Follow(App.Get<LinkLabel>(App.Main, "lblDontHaveAccount"));
                App.Get<TextBox>(App.Main, "txtSUName").Text = "Zara Khan";
                App.Get<TextBox>(App.Main, "txtSUCity").Text = "Lahore";
                App.Get<TextBox>(App.Main, "txtSUCountry").Text = "Pakistan";
                App.Get<TextBox>(App.Main, "txtSUEmail").Text = "ali@selvaria.example";
                App.Get<TextBox>(App.Main, "txtSUMobile").Text = "0321-5551234";
                App.Get<Button>(App.Main, "cmdSignSubmit").PerformClick();
            });
            // After a refusal or a failed connect the panel is open again for a corrected request.
            void Resubmit(string reply, params string[] boxAndText)
            {
                // Waits for the reply and then for backgroundFP to finish, since a click during
                // the request would not start another; boxAndText pairs field names with new text.
                App.Until(() => Text(App.Main, "lblSUMessage") == reply, reply);
                App.Until(() => !App.Get<System.ComponentModel.BackgroundWorker>(App.Main, "backgroundFP").IsBusy, "the end of the request");
                App.Ui(() =>
                {
                    Assert.True(App.Get<TextBox>(App.Main, "txtSUName").Enabled);
                    for (int i = 0; i < boxAndText.Length; i += 2) App.Get<TextBox>(App.Main, boxAndText[i]).Text = boxAndText[i + 1];
                    App.Get<Button>(App.Main, "cmdSignSubmit").PerformClick();
                });
            }
            Resubmit("Invalid e-mail, already registered", "txtSUEmail", "zara@mail.example", "txtSUServer", "127.0.0.2");
            Resubmit("Unable to Connect", "txtSUServer", "127.0.0.1");
            App.Until(() => Text(App.Main, "lblSUMessage") == "Request SU0001 received, you will be contacted at zara@mail.example", "the answer");
            // Exactly one sign-up was stored, with city and country joined by a hyphen and DESKTOP
            // last; the refused and failed attempts left none.
            Assert.Equal(new[] { "Zara Khan", "zara@mail.example", "Lahore-Pakistan", "0321-5551234", "DESKTOP" }, Stand.ForgotSession.SignUps.Single());
        }

        [Fact]
        public void ABrandedThemeShowsItsSplashWhileStarting()
        {
            if (Child.Fork(this)) return;
            // App.Start blocks until the main window loads, so it runs on another thread while
            // this one watches for the splash.
            Thread start = new Thread(() => App.Start(true, "ThemeShortName", "ACME", "ThemeSplash", "True"));
            start.Start();
            Splash splash = null;
            // onUi is false because App.Main is still unset while the splash shows, so App.Ui
            // cannot run the check.
            App.Until(() => (splash = Application.OpenForms.OfType<Splash>().FirstOrDefault(f => f.Visible)) != null, "the splash", 60000, false);
            // Assert.Same requires the very theme images to be shown.
            Assert.Same(Program.oTheme.ImageSplashUP, App.Get<PictureBox>(splash, "picUp").Image);
            Assert.Same(Program.oTheme.ImageSplashDown, App.Get<PictureBox>(splash, "picDown").Image);
            // After the join the main window has loaded, so the splash must be gone and the login
            // panel shown.
            start.Join();
            Assert.False(splash.Visible);
            App.Ui(() => Assert.True(App.Get<Panel>(App.Main, "grpLogin").Visible));
        }
    }
}
