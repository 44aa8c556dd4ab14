/*
 * Drives the launcher window after sign-in: choosing a server loads the game window with the
 * session in its FlashVars, while an offline server or a refused play key keeps the server panel,
 * and the menu brings the list back. Other tests cover the keep-alive timer, the balance and VIP
 * refresh, the money and VIP display methods, maximize toggling and the launch URL builders.
 * Handlers such as OnServerSelected are run through Launcher.Call rather than real clicks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClientConnect;
using GunnyClient.Config.Class;
using GunnyClient.frm;
using GunnyClient.RALVOTO;
using Xunit;

namespace Tests
{
    public class PlayTests
    {
        /// <summary>
        /// The eight server buttons, all disabled while a game runs and all enabled on the server
        /// list.
        /// </summary>
        private static Button[] ServerButtons(PlayGame11 game)
        {
            return new[] { game.alternateServerButton, game.defaultServerButton, game.server6Button, game.server5Button, game.server4Button, game.server3Button, game.server2Button, game.server1Button };
        }

        [Fact]
        public void PlayLoadsTheServerIntoTheGameWindow()
        {
            PlayGame11 game = Launcher.Play();

            // The stub control reports 4 once LoadMovie runs; 0, as in the offline tests, means it
            // was never called.
            Assert.Equal(4, game.gameWindow.FlashProperty_ReadyState);
            Assert.StartsWith(Launcher.Server.BaseUrl + "flash/", game.gameWindow.MovieUrl);
            Assert.Contains("player1", game.gameWindow.FlashVars);
            Assert.Contains(ClientManager.Instance.PlayKey, game.gameWindow.FlashVars);
            Assert.True(game.gameWindow.Visible);
            Assert.False(game.serverPanel.Visible);
            Assert.All(ServerButtons(game), button => Assert.False(button.Enabled));
            Assert.Equal(1, ClientManager.Instance.CurrentServerId);
            // The balance is shown with thousands separators and a trailing dollar sign.
            Assert.Equal("150,000$", game.balanceButton.Text);
        }

        [Fact]
        public void OfflineServerShowsItsMaintenanceNotice()
        {
            PlayGame11 game = Launcher.SignIn("newbie", "welcome1");
            string notice = null;

            // The notice text is read and the form closed from WhenOpen's timer, so
            // OnServerSelected can return even if it waits on the notice.
            Launcher.WhenOpen<FormThongBao>(form => { notice = form.NoticeText; form.Close(); }, () => game.Call("OnServerSelected", game.playButton, EventArgs.Empty));

            Assert.Equal("Server 2 is under maintenance until 18:00.", notice);
            Assert.Equal(0, game.gameWindow.FlashProperty_ReadyState);
            Assert.True(game.serverPanel.Visible);
        }

        [Fact]
        public void RefusedPlayKeyKeepsTheServerPanel()
        {
            PlayGame11 game = Launcher.SignIn();
            // MoneyFrozen serves as the saved server id, as in ServerListTests; server 2 is marked
            // online and the list reloaded so the press goes on to ask for a play key.
            ClientManager.Instance.CurrentUser.MoneyFrozen = 2;
            ClientManager.Instance.Servers.Single(server => server.ServerId == 2).Offline = false;
            game.Call("LoadServerList");

            game.Call("OnServerSelected", game.playButton, EventArgs.Empty);

            Assert.Equal(0, game.gameWindow.FlashProperty_ReadyState);
            Assert.Null(ClientManager.Instance.PlayKey);
            Assert.True(game.serverPanel.Visible);
        }

        [Fact]
        public void ServersButtonBringsTheServerListBack()
        {
            PlayGame11 game = Launcher.Play();

            // The servers button sits behind the menu, which is opened first; PerformClick works
            // because the window is shown.
            game.menuButton.PerformClick();
            game.serversButton.PerformClick();

            Assert.True(game.serverPanel.Visible);
            Assert.All(ServerButtons(game), button => Assert.True(button.Enabled));
            Assert.Null(ClientManager.Instance.PlayKey);
            Assert.Equal(new object[] { "S1 - Online" }, game.serverComboBox.Items.Cast<object>());
        }

        [Fact]
        public void KeepAliveReachesTheServerEveryThirtySeconds()
        {
            PlayGame11 game = Launcher.Play();

            Assert.True(game.keepAliveTimer.Enabled);
            Assert.Equal(30000.0, game.keepAliveTimer.Interval);
            // 30000 ms is thirty seconds; the handler is then run once by reflection instead of
            // waiting for a tick.
            game.Call("SendKeepAlive", game.keepAliveTimer, null);
            Assert.True(Launcher.Server.LastKeepAlive("player1") > DateTime.UtcNow.AddMinutes(-1));
        }

        [Fact]
        public void UpdateAddressUnderTheSameSettingCodeStillPlays()
        {
            PlayGame11 game = Launcher.SignIn();
            string feed = Path.GetTempFileName();
            File.WriteAllText(feed, "<item><version>0.0.0.0</version><url></url></item>");
            ClientManager.Instance.Settings = new[] { new Config_Launcher_DefaultValue { Code = "஑ฒ", Value = feed } }.ToList();

            game.Call("OnServerSelected", game.playButton, EventArgs.Empty);

            Assert.Equal(4, game.gameWindow.FlashProperty_ReadyState);
            Assert.Null(game.keepAliveTimer);
            File.Delete(feed);
        }

        [Fact]
        public void RaisedBalanceShowsWithinSecondsWithTheVipRecord()
        {
            PlayGame11 game = Launcher.Play();

            // Only the server changes; the window has to notice through pageRefreshTimer, whose
            // ticks Until lets run for up to five seconds.
            Launcher.Server.SetBalance("player1", 200000);

            Assert.True(game.pageRefreshTimer.Enabled);
            Assert.True(Launcher.Until(() => game.MoneyButton.Text == "200,000$"));
            Assert.Equal("200,000$", game.balanceButton.Text);
            Assert.Equal(200000, ClientManager.Instance.money_old);
            Assert.True(Launcher.Until(() => game.vipLabel.Visible));
            // The label ends with experience/needed, here 250 of 1000, which the bar's Value and
            // Maximum repeat.
            Assert.EndsWith("250/1000", game.vipLabel.Text);
            Assert.Equal(1000, game.expProgress.Maximum);
            Assert.Equal(250, game.expProgress.Value);
        }

        [Fact]
        public void UpdateMoneyDisplayFollowsTheBalance()
        {
            PlayGame11 game = Launcher.SignIn();
            // Both fields hold the same record, so later edits to player_vip also show in
            // player_vip_target.
            ClientManager.Instance.player_vip = ClientManager.Instance.player_vip_target = new PlayerVip { VIPLevel = 3, VIPExp = 250, Exp = 1000 };

            // From 150000 to 100000 the money button shows the new total and LastMoney follows it.
            game.LastMoney = 150000;
            ClientManager.Instance.CurrentUser.TotalMoney = 100000;
            game.UpdateMoneyDisplay();
            Assert.Equal("100,000$", game.MoneyButton.Text);
            Assert.Equal(100000, game.LastMoney);
            Assert.True(game.vipLabel.Visible);

            // With the money button emptied and no change in balance, only balanceButton is
            // refreshed.
            game.MoneyButton.Text = string.Empty;
            game.UpdateMoneyDisplay();
            Assert.Equal("100,000$", game.balanceButton.Text);
            Assert.Equal(string.Empty, game.MoneyButton.Text);

            // With LastMoney 0 the balance button shows 300,000$ and LastMoney stays 0 instead of
            // taking the new total.
            game.LastMoney = 0;
            ClientManager.Instance.CurrentUser.TotalMoney = 300000;
            game.UpdateMoneyDisplay();
            Assert.Equal("300,000$", game.balanceButton.Text);
            Assert.Equal(0, game.LastMoney);
        }

        [Fact]
        public void UpdateVipIconShowsEachLevelAndHidesWithoutARecord()
        {
            PlayGame11 game = Launcher.SignIn();

            ClientManager.Instance.player_vip = ClientManager.Instance.player_vip_target = new PlayerVip { VIPLevel = 18, VIPExp = 17000, Exp = 19000 };
            game.UpdateVipIcon(0);
            Assert.False(game.vipIconBox.Visible);

            game.UpdateVipIcon(18);
            Assert.True(game.vipLabel.Visible);
            Assert.EndsWith("17000/19000", game.vipLabel.Text);
            Assert.Equal(17000, game.expProgress.Value);

            // At level 19 the icon replaces the label and bar.
            ClientManager.Instance.player_vip.VIPLevel = 19;
            game.UpdateVipIcon(19);
            Assert.True(game.vipIconBox.Visible);
            Assert.False(game.vipLabel.Visible);
            Assert.False(game.expProgress.Visible);

            ClientManager.Instance.player_vip = null;
            game.UpdateVipIcon(3);
            Assert.False(game.vipIconBox.Visible);
            Assert.False(game.vipLabel.Visible);
        }

        [Fact]
        public void DoubleClickTogglesMaximize()
        {
            Launcher.Start();
            // Created but never shown; ToggleMaximize is called with the form as sender.
            PlayGame11 game = new PlayGame11();

            game.Call("ToggleMaximize", game, null);
            Assert.Equal(FormWindowState.Maximized, game.WindowState);
            game.Call("ToggleMaximize", game, null);
            Assert.Equal(FormWindowState.Normal, game.WindowState);
        }

        [Fact]
        public void LaunchUrlTokenAndArgumentsCarryTheSession()
        {
            PlayGame11 game = Launcher.SignIn();

            Assert.StartsWith("http://host/flash/", game.BuildLaunchUrl("http://host/flash/"));
            string token = game.BuildSessionToken("KEY123", "http://host/config.xml");
            string arguments = game.BuildLaunchArguments("KEY123", "http://host/flash/", "http://host/config.xml");
            foreach (string text in new[] { token, arguments })
            {
                // Both strings end with the user, play key, a 17-digit number and the config URL,
                // each split by one character; the dots in the pattern match any character.
                Assert.Matches("player1.KEY123.[0-9]{17}.http://host/config.xml$", text);
            }
            Assert.StartsWith("http://host/flash/", arguments);
        }
    }
}
