/*
 * Checks that a fresh start, with "ALI" saved as the last client, shows the login panel and its
 * boxes and fills the user ID with that name.
 */
using System.Windows.Forms;
using Xunit;

namespace Selvaria.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensToTheLoginPanelWithTheLastUser()
        {
            if (Child.Fork(this)) return;
            // The last user is saved before App.Start so that startup has "ALI" to read back into
            // txtUserID.
            Properties.Settings.Default.LastClient = "ALI";
            Properties.Settings.Default.Save();
            Main main = App.Start(false);
            App.Ui(() =>
            {
                Assert.Equal("Selvaria(2.5.2)", main.Text);
                Assert.True(App.Get<Panel>(main, "grpLogin").Visible);
                Assert.True(App.Get<TextBox>(main, "txtPassword").Visible);
                Assert.True(App.Get<TextBox>(main, "txtServerIP").Visible);
                Assert.Equal("ALI", App.Get<TextBox>(main, "txtUserID").Text);
            });
        }
    }
}
