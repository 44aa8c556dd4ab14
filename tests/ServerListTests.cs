/*
 * Uses the signed-in user's MoneyFrozen as the saved server id, runs LoadServerList, and checks
 * that exactly one server ends up in the combo box and in SelectedServers, selected at index 0.
 */
using System.Linq;
using ClientConnect;
using GunnyClient;
using GunnyClient.RALVOTO;
using Xunit;

namespace Tests
{
    public class ServerListTests
    {
        /// <summary>
        /// Saved id 2 gives S2; an unknown 9 or 0 falls back to S3; with 2 removed from the list S1
        /// is chosen; 7, inserted first, is picked under its own name.
        /// </summary>
        [Theory]
        [InlineData(2, false, "S2 - Maintenance")]
        [InlineData(9, false, "S3 - New")]
        [InlineData(2, true, "S1 - Online")]
        [InlineData(0, false, "S3 - New")]
        [InlineData(7, false, "S7 - Saved", true)]
        public void LoadServerListPicksOneServer(int savedServerId, bool savedServerMissing, string expected, bool savedServerListedFirst = false)
        {
            PlayGame11 game = Launcher.SignIn();
            ClientManager.Instance.CurrentUser.MoneyFrozen = savedServerId;
            if (savedServerMissing)
            {
                ClientManager.Instance.Servers.RemoveAll(server => server.ServerId == savedServerId);
            }
            if (savedServerListedFirst)
            {
                ClientManager.Instance.Servers.Insert(0, new Config_ListServer { ServerId = savedServerId, Name = expected });
            }

            game.Call("LoadServerList");

            Assert.Equal(new object[] { expected }, game.serverComboBox.Items.Cast<object>());
            Assert.Equal(expected, ClientManager.Instance.SelectedServers.Single().Name);
            Assert.Equal(0, game.serverComboBox.SelectedIndex);
        }
    }
}
