extern alias server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Selvaria.Tests
{
    /// <summary>
    /// Drives the terminal in a test's own process (see Child): the stand-in trading server runs
    /// in the same process on loopback, the terminal runs on its own UI thread as Program starts
    /// it, and the test acts through its controls from the test's thread.
    /// </summary>
    public static class App
    {
        public static Main Main;
        public static server::TradeServer.Server Server;

        /// <summary>Starts the stand-in server (unless told not to) and the terminal; returns once the
        /// main window has loaded. Settings to change (a branded theme, web addresses) go first.</summary>
        public static Main Start(bool withServer = true, params string[] settings)
        {
            for (int i = 0; i < settings.Length; i += 2)
            {
                Properties.Settings.Default[settings[i]] = Properties.Settings.Default[settings[i]] is bool
                    ? (object)bool.Parse(settings[i + 1]) : settings[i + 1];
            }
            if (withServer)
            {
                Server = new server::TradeServer.Server(server::TradeServer.Server.DefaultDataFile);
                Server.Start();
            }
            Thread ui = new Thread(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Until(() => (Main = Application.OpenForms.OfType<Main>().FirstOrDefault()) != null && Main.IsHandleCreated, "the main window", 60000, false);
            Until(() => Main.Text.EndsWith("(" + Main.ApplicationVersion + ")"), "the main window to load", 60000);
            return Main;
        }

        /// <summary>Logs in through the login panel and waits until the session has started.</summary>
        public static void Login(string user, string password = "pass123")
        {
            Ui(() =>
            {
                Get<TextBox>(Main, "txtUserID").Text = user;
                Get<TextBox>(Main, "txtPassword").Text = password;
                Get<TextBox>(Main, "txtServerIP").Text = "127.0.0.1";
                Get<Button>(Main, "cmdLogin").PerformClick();
            });
            Until(() => !Get<Panel>(Main, "grpLogin").Visible && Get<ToolStripStatusLabel>(Main, "lblLoginID").Text == user, "the login of " + user);
        }

        public static void Ui(Action action)
        {
            Main.Invoke(action);
        }

        public static T Ui<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        /// <summary>Runs the action on the UI thread without waiting, for one that opens a modal dialog.</summary>
        public static void Later(Action action)
        {
            Main.BeginInvoke(action);
        }

        /// <summary>Clicks a menu item or button of the main window, named as its field.</summary>
        public static void Click(string name)
        {
            Ui(() => PerformClick(Get<object>(Main, name)));
        }

        public static void PerformClick(object item)
        {
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }

        /// <summary>A field of an object, public or not, e.g. a control of a form.</summary>
        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new ArgumentException(owner.GetType().Name + " has no field " + name);
        }

        /// <summary>Waits until the condition, evaluated on the UI thread, holds.</summary>
        public static void Until(Func<bool> condition, string what, int ms = 20000, bool onUi = true)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (true)
            {
                try
                {
                    if (onUi ? Ui(condition) : condition()) return;
                }
                catch (Exception)
                {
                    if (DateTime.Now > end) throw;
                }
                if (DateTime.Now > end) throw new TimeoutException("waited in vain for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>The open form of the type, once it shows.</summary>
        public static T Form<T>() where T : Form
        {
            T form = null;
            Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name);
            return form;
        }

        /// <summary>The caption and text of the message box that shows ("caption: text"), which is then
        /// answered with the button.</summary>
        public static string Answer(string button)
        {
            Form box = null;
            Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") && f.Visible)) != null, "a message box");
            string text = box.Text + ": " + Get<string>(box, "msgbox_text");
            box.Invoke((Action)(() => Get<Button[]>(box, "buttons").First(b => b != null && b.Text.Replace("&", "") == button).PerformClick()));
            return text;
        }

        /// <summary>The controls of the type anywhere inside the control.</summary>
        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>The frames the stand-in received that start with the tag.</summary>
        public static string[] Received(string tag)
        {
            lock (Server.Sync)
            {
                return Server.Received.Where(f => f.StartsWith(tag)).ToArray();
            }
        }
    }
}
