/*
 * Signs in through the login form against the test server: the right password hides the form,
 * opens exactly one launcher window, records player1 as the signed-in user with update checks on,
 * and lists only S1; a wrong password shows the server's message on the form and opens no
 * launcher.
 */
using System.Linq;
using System.Windows.Forms;
using ClientConnect;
using GunnyClient.RALVOTO;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        [Fact]
        public void RightPasswordOpensTheLauncherWithTheSavedServer()
        {
            Launcher.Start();
            formLogin login = Launcher.Login("player1", "secret123");

            PlayGame11 game = Application.OpenForms.OfType<PlayGame11>().Single();
            Assert.False(login.Visible);
            Assert.True(game.Visible);
            Assert.Equal("player1", formLogin.SignedInUser);
            Assert.True(formLogin.CheckForUpdates);
            Assert.Equal("player1", ClientManager.Instance.CurrentUser.UserName);
            Assert.Equal(new object[] { "S1 - Online" }, game.serverComboBox.Items.Cast<object>());
        }

        [Fact]
        public void WrongPasswordShowsTheServersMessageAndStays()
        {
            Launcher.Start();
            formLogin login = Launcher.Login("player1", "not-the-password");

            Assert.Equal("Wrong user name or password.", login.messageLabel.Text);
            Assert.Empty(Application.OpenForms.OfType<PlayGame11>());
        }
    }
}
