/*
 * Checks that logout and ClearLocalData empty the launcher's own cache and data folders but not a
 * sibling folder under AppData, and that a feed naming a newer version gets its file downloaded.
 * Each folder is first given a cache/file.txt entry so an emptied folder can be told from an
 * untouched one. The logout test answers the Yes/No question from WhenOpen's timer while the menu
 * clicks run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using ClientConnect;
using GunnyClient.Config.Class;
using GunnyClient.RALVOTO;
using Xunit;

namespace Tests
{
    public class LogoutTests
    {
        private static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Overwrites on each call, so repeated runs leave the same one file.
        /// </summary>
        private static string Fill(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "cache"));
            File.WriteAllText(Path.Combine(folder, "cache", "file.txt"), "data");
            return folder;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void LogoutClearsOnlyTheLaunchersCacheAndShowsTheLoginAgain(bool cacheExists)
        {
            PlayGame11 game = Launcher.Play();
            string other = Fill(Path.Combine(AppData, "OtherProgram"));
            if (cacheExists)
            {
                Fill(game.installDirectory);
            }
            else
            {
                // Without a cache the install folder is deleted, and the asserts check that logout
                // does not recreate it.
                Directory.Delete(game.installDirectory, true);
            }
            Fill(game.dataDirectory);
            formLogin again = null;

            // The first button of the Yes/No question answers Yes.
            Launcher.WhenOpen<Form>(box => box.Controls.OfType<Button>().First().PerformClick(), () => { game.menuButton.PerformClick(); game.logoutButton.PerformClick(); });
            // The login form hidden by the earlier sign-in is skipped; only a visible one counts.
            Assert.True(Launcher.Until(() => (again = Application.OpenForms.OfType<formLogin>().FirstOrDefault(form => form.Visible)) != null));
            again.Invoke(new MethodInvoker(again.Close));

            Assert.True(game.IsDisposed);
            Assert.Null(ClientManager.Instance.CurrentUser);
            Assert.Equal(cacheExists, Directory.Exists(game.installDirectory));
            if (cacheExists)
            {
                Assert.Empty(Directory.GetFileSystemEntries(game.installDirectory));
            }
            Assert.Empty(Directory.GetFileSystemEntries(game.dataDirectory));
            Assert.True(File.Exists(Path.Combine(other, "cache", "file.txt")));
        }

        [Fact]
        public void ClearLocalDataEmptiesTheDataFolder()
        {
            PlayGame11 game = Launcher.SignIn();
            string other = Fill(Path.Combine(AppData, "OtherProgram"));
            Fill(game.dataDirectory);

            game.ClearLocalData(true);

            Assert.Empty(Directory.GetFileSystemEntries(game.dataDirectory));
            Assert.True(File.Exists(Path.Combine(other, "cache", "file.txt")));
        }

        [Fact]
        public void NewerVersionInTheFeedIsDownloaded()
        {
            PlayGame11 game = Launcher.SignIn();
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(folder, "Setup.zip"), "new version");
            File.WriteAllText(Path.Combine(folder, "update.xml"), "<item><version>99.0.0.0</version><url>" + Path.Combine(folder, "Setup.zip") + "</url></item>");
            ClientManager.Instance.Settings = new[] { new Config_Launcher_DefaultValue { Code = "஑ฒ", Value = Path.Combine(folder, "update.xml") } }.ToList();

            game.StartAutoUpdate();

            // DownloadPath may be relative; GetFullPath resolves it against the current directory,
            // as the stub's download did.
            string downloaded = Path.Combine(Path.GetFullPath(AutoUpdater.DownloadPath), "Setup.zip");
            Assert.Equal("new version", File.ReadAllText(downloaded));
            File.Delete(downloaded);
        }
    }
}
