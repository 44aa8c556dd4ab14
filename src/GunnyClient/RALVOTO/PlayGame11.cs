/*
 * Takes the player from choosing a server to running the game. Every server choice, from the combo
 * box or one of the eight buttons, goes to ConnectToServer. That method may start an update check,
 * asks for a play key, starts two background loaders and stores the key and server id on
 * ClientManager.Instance. It then reaches PrepareServerLaunch through ConnectToCurrentServer.
 * PrepareServerLaunch builds the launch strings and either runs an external client process,
 * blocking until it exits, or loads the game inside this form with a one-second refresh timer.
 * ClientManager.Instance holds the servers, settings, play key and characters, and this form's
 * fields hold the launch strings, timers and game process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using ClientConnect;
using GunnyClient.Config.Class;
using GunnyClient.frm;

namespace GunnyClient.RALVOTO
{
    public partial class PlayGame11 : Form
    {
        /// <summary>
        /// Switches between Maximized and Normal and centers the form on screen afterwards; the
        /// early return keeps the maximize branch from running right after a restore.
        /// </summary>
        private void ToggleMaximize(object sender, MouseEventArgs e)
        {
            if (base.WindowState == FormWindowState.Maximized)
            {
                base.WindowState = FormWindowState.Normal;
                this.CenterToScreen();
                return;
            }
            this.WindowState = FormWindowState.Maximized;
            base.CenterToScreen();
        }

        /// <summary>
        /// Ends the session and clears PlayKey before checking visibility, so hiding the panel also
        /// drops the current key. Opening reloads servers, re-enables all eight server buttons and
        /// refills the list.
        /// </summary>
        private void ToggleServerPanel(object sender, EventArgs e)
        {
            ClientManager.Instance.EndSession();
            ClientManager.Instance.PlayKey = null;
            if (!this.serverPanel.Visible)
            {
                try
                {
                    // A failed reload is swallowed, so the panel still opens with whatever server
                    // data ClientManager already holds.
                    ClientManager.LoadServers();
                }
                catch
                {
                }
                serverPanel.Visible = true;
                defaultServerButton.Enabled = true;
                alternateServerButton.Enabled = true;
                server1Button.Enabled = true;
                server2Button.Enabled = true;
                server3Button.Enabled = true;
                server4Button.Enabled = true;
                server5Button.Enabled = true;
                server6Button.Enabled = true;
                LoadServerList();
                return;
            }
            this.serverPanel.Visible = false;
        }

        /// <summary>
        /// When Settings is null, or anything inside the try throws, this only reloads settings and
        /// checks nothing, so a later call is needed to start the update check.
        /// </summary>
        public void StartAutoUpdate()
        {
            if (ClientManager.Instance.Settings != null)
            {
                try
                {
                    if (formLogin.CheckForUpdates)
                    {
                        // Removing the handler before adding it keeps one subscription for this
                        // form, even though both this method and ConnectToServer run the same
                        // registration.
                        AutoUpdater.CheckForUpdateEvent -= new AutoUpdater.CheckForUpdateEventHandler(HandleUpdateAvailable);
                        AutoUpdater.CheckForUpdateEvent += new AutoUpdater.CheckForUpdateEventHandler(HandleUpdateAvailable);
                        AutoUpdater.DownloadPath = StringDecoder.Decode("ਰඓཎ");
                        // AutoUpdater.Start is called once for every setting whose Code matches,
                        // so duplicate entries start more than one check.
                        foreach (Config_Launcher_DefaultValue defaultValue in ClientManager.Instance.Settings)
                        {
                            if (!(defaultValue.Code == StringDecoder.Decode("஑ฒ")))
                            {
                                continue;
                            }
                            string updateUrl = defaultValue.Value.ToString();
                            AutoUpdater.Start(updateUrl);
                        }
                    }
                }
                catch
                {
                    ClientManager.LoadSettings();
                }
                return;
            }
            ClientManager.LoadSettings();
        }

        /// <summary>
        /// An update counts only when the running assembly's FileVersion differs from
        /// args.CurrentVersion and the library also reports IsUpdateAvailable. Both conditions must
        /// hold, or the method returns before doing anything.
        /// </summary>
        private void HandleUpdateAvailable(UpdateInfoEventArgs args)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            string fileVersion = versionInfo.FileVersion;
            bool updateAvailable = args.CurrentVersion != fileVersion && args.IsUpdateAvailable;
            if (!updateAvailable)
            {
                return;
            }
            try
            {
                // After a successful download, every process named after the manifest module (with
                // the regex match removed) is killed. That set can include this launcher's own
                // process.
                if (AutoUpdater.DownloadUpdate(args))
                {
                    string processName = Regex.Replace(assembly.ManifestModule.Name, StringDecoder.Decode("෭"), string.Empty);
                    Process[] processes = Process.GetProcessesByName(processName);
                    for (int i = 0; i < processes.Length; i++)
                    {
                        processes[i].Kill();
                    }
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and execution falls through to the cleanup below.
                MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Application.Exit does not stop this method, so the folder deletion, local data
            // clearing and Show run in every case past the version check: after a successful
            // download, after a false return, and after an exception.
            string folder = System.IO.Path.Combine(dataDirectory, StringDecoder.Decode("බ"));
            DeleteMatchingFolders(folder);
            ClearLocalData(true);
            base.Show();
        }

        /// <summary>
        /// Indexes SelectedServers with the combo box's SelectedIndex, so an entry must be
        /// selected. Id 0 shows a three-second tip, an offline server shows its maintenance notice,
        /// and a positive id connects.
        /// </summary>
        private void OnServerSelected(object sender, EventArgs e)
        {
            if (ClientManager.Instance.SelectedServers[serverComboBox.SelectedIndex].ServerId == 0)
            {
                ClientManager.Instance.ShowTip(StringDecoder.Decode("ਸ඀"), 3000, true);
                return;
            }
            if (ClientManager.Instance.SelectedServers[serverComboBox.SelectedIndex].Offline)
            {
                try
                {
                    // The overlay is a borderless, half-transparent black form laid exactly over
                    // this window, dimming it while the notice is shown modally on top.
                    FormShow overlay = new FormShow();
                    using (FormThongBao notice = new FormThongBao())
                    {
                        overlay.StartPosition = FormStartPosition.Manual;
                        overlay.FormBorderStyle = FormBorderStyle.None;
                        overlay.Opacity = 0.5;
                        overlay.BackColor = Color.Black;
                        overlay.Size = Size;
                        overlay.Location = Location;
                        overlay.ShowInTaskbar = false;
                        notice.NoticeText = ClientManager.Instance.SelectedServers[serverComboBox.SelectedIndex].MaintenanceNotice;
                        overlay.Show();
                        notice.Owner = overlay;
                        // Centers the notice over this form: with Top 100, Height 600 and a notice
                        // Height of 200, Top becomes 100 + (300 - 100) = 300.
                        notice.Top = Top + (Height / 2 - notice.Height / 2);
                        notice.Left = Left + (Width / 2 - notice.Width / 2);
                        notice.ShowDialog();
                        overlay.Dispose();
                    }
                }
                catch
                {
                }
                return;
            }
            int serverId = ClientManager.Instance.SelectedServers[serverComboBox.SelectedIndex].ServerId;
            // Negative ids fall through without connecting.
            if (serverId > 0)
            {
                ConnectToServer(serverId);
            }
        }

        /// <summary>
        /// The default and alternate buttons connect to ids held in fields, while the six numbered
        /// buttons pass the fixed ids 1 to 6.
        /// </summary>
        private void OnDefaultServerClick(object sender, EventArgs e)
        {
            ConnectToServer(defaultServerId);
        }

        private void OnAlternateServerClick(object sender, EventArgs e)
        {
            ConnectToServer(alternateServerId);
        }

        private void OnServer1Click(object sender, EventArgs e)
        {
            ConnectToServer(1);
        }

        private void OnServer2Click(object sender, EventArgs e)
        {
            ConnectToServer(2);
        }

        private void OnServer3Click(object sender, EventArgs e)
        {
            ConnectToServer(3);
        }

        private void OnServer4Click(object sender, EventArgs e)
        {
            ConnectToServer(4);
        }

        private void OnServer5Click(object sender, EventArgs e)
        {
            ConnectToServer(5);
        }

        private void OnServer6Click(object sender, EventArgs e)
        {
            ConnectToServer(6);
        }

        /// <summary>
        /// Reads currentServerId, which ConnectToServer sets just before calling this.
        /// </summary>
        public void ConnectToCurrentServer()
        {
            PrepareServerLaunch(currentServerId);
        }

        /// <summary>
        /// LaunchContext carries the chosen id and this form into the two background loaders
        /// started below. The menu panel is hidden before anything else, and it stays hidden if the
        /// server list is empty and nothing happens.
        /// </summary>
        private void ConnectToServer(int serverId)
        {
            LaunchContext context = new LaunchContext();
            context.serverId = serverId;
            context.form = this;
            this.menuGradientPanel.Hide();
            if (ClientManager.Instance.Settings != null)
            {
                try
                {
                    if (formLogin.CheckForUpdates)
                    {
                        AutoUpdater.CheckForUpdateEvent -= new AutoUpdater.CheckForUpdateEventHandler(HandleUpdateAvailable);
                        AutoUpdater.CheckForUpdateEvent += new AutoUpdater.CheckForUpdateEventHandler(HandleUpdateAvailable);
                        AutoUpdater.DownloadPath = StringDecoder.Decode("ਰඓཎ");
                        foreach (Config_Launcher_DefaultValue defaultValue in ClientManager.Instance.Settings)
                        {
                            if (!(defaultValue.Code == StringDecoder.Decode("஑ฒ")))
                            {
                                continue;
                            }
                            string updateUrl = defaultValue.Value.ToString();
                            AutoUpdater.Start(updateUrl);
                        }
                    }
                }
                catch
                {
                    ClientManager.LoadSettings();
                }
            }
            else
            {
                ClientManager.LoadSettings();
            }
            try
            {
                // Searches the loaded servers for the first entry with the chosen id. The break
                // after a successful launch stops the search, so later entries with the same id
                // are used only when an earlier one is skipped.
                if (ClientManager.Instance.Servers.Count != 0)
                {
                    List<Config_ListServer> servers = ClientManager.Instance.Servers;
                    foreach (Config_ListServer server in servers)
                    {
                        if (context.serverId != server.ServerId)
                        {
                            continue;
                        }
                        // Showing the offline notice returns at once. The continue below is
                        // reached only when building or showing the notice throws, and then the
                        // search goes on to later entries.
                        if (server.Offline)
                        {
                            try
                            {
                                FormShow overlay = new FormShow();
                                using (FormThongBao notice = new FormThongBao())
                                {
                                    overlay.StartPosition = FormStartPosition.Manual;
                                    overlay.FormBorderStyle = FormBorderStyle.None;
                                    overlay.Opacity = 0.5;
                                    overlay.BackColor = Color.Black;
                                    overlay.Size = Size;
                                    overlay.Location = Location;
                                    overlay.ShowInTaskbar = false;
                                    notice.NoticeText = server.MaintenanceNotice;
                                    overlay.Show();
                                    notice.Owner = overlay;
                                    notice.Top = Top + (Height / 2 - notice.Height / 2);
                                    notice.Left = Left + (Width / 2 - notice.Width / 2);
                                    notice.ShowDialog();
                                    overlay.Dispose();
                                    return;
                                }
                            }
                            catch
                            {
                            }
                            continue;
                        }
                        Console.WriteLine(StringDecoder.Decode("ਯඩ") + server.RequestLink + StringDecoder.Decode("ਰ"));
                        string requestResult = string.Empty;
                        // RequestPlayKey reports success by its return value and fills
                        // requestResult with the key on success or a message on failure. The
                        // message is shown for one second and nothing else changes.
                        if (!ClientManager.RequestPlayKey(server.ServerId, server.RequestLink, ref requestResult))
                        {
                            ClientManager.Instance.ShowTip(serverComboBox, requestResult, 1000, true);
                            return;
                        }
                        try
                        {
                            // The character loader runs on its own thread and is not awaited, so
                            // PrepareServerLaunch may read Characters before it is filled. In that
                            // case it falls back to CurrentNickName.
                            new Thread(context.LoadCharacters).Start();
                        }
                        catch
                        {
                        }
                        serverPanel.Visible = false;
                        // PlayKey must be stored before ConnectToCurrentServer, because
                        // PrepareServerLaunch builds the session token and launch arguments from
                        // it.
                        ClientManager.Instance.PlayKey = requestResult;
                        ClientManager.Instance.CurrentServerId = context.serverId;
                        server1Button.Enabled = false;
                        server2Button.Enabled = false;
                        server3Button.Enabled = false;
                        server4Button.Enabled = false;
                        server5Button.Enabled = false;
                        server6Button.Enabled = false;
                        defaultServerButton.Enabled = false;
                        alternateServerButton.Enabled = false;
                        // Stored here so that ConnectToCurrentServer launches this same server.
                        currentServerId = context.serverId;
                        try
                        {
                            new Thread(context.LoadAccountAndVip).Start();
                        }
                        catch
                        {
                        }
                        ConnectToCurrentServer();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the search or launch is shown for one second next to the combo
                // box.
                ClientManager.Instance.ShowTip(serverComboBox, ex.Message, 1000, true);
            }
        }

        /// <summary>
        /// Downloads a page and takes the text between one marker and the last occurrence of
        /// another. If the request or parsing throws, the whole body of a second address is taken
        /// as the version instead.
        /// </summary>
        private string FetchRemoteVersion()
        {
            string version = null;
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    WebRequest webRequest = WebRequest.Create(StringDecoder.Decode("ਪයඈ࠷ࠡࠂනඨ࡬෮අූ๴இ෎෩ණ࢚උ඘ி෵ේූ࢙ෘෲ෭ர௖ූ๴཯ල෴࢜஄஌ா௘ଫ஍ே෿෴ሽ෷෸෺෽࠲ࠬ௖෹ࡀ෪෍ී෺෻ําอ"));
                    using (WebResponse webResponse = webRequest.GetResponse())
                    using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        string page = streamReader.ReadToEnd();
                        // The +9 skips past the opening marker: a marker at index 20 gives start
                        // 29, and an end marker at 35 then yields six characters. A missing
                        // opening marker gives start -1 + 9 = 8.
                        int start = page.IndexOf(StringDecoder.Decode("੆")) + 9;
                        int end = page.LastIndexOf(StringDecoder.Decode("ળϨ"));
                        version = page.Substring(start, end - start);
                    }
                }
                catch
                {
                    // This fallback is not wrapped in its own try, so a failure here leaves the
                    // method as an exception.
                    version = webClient.DownloadString(StringDecoder.Decode("ਪයඈ࠷ࠡࠂනඨ࡬෮අූ๴இ෎෩ණண௎ෝాූ๻ූ๴཯ල෴࢜஄஌ா௘ଫ஍ே෿෴ሽ෷෸෺෽࠲ࠬ௖෹ࡀ෪෍ී෺෻ําอ"));
                }
            }
            return version.Trim();
        }

        /// <summary>
        /// Unsubscribes before Close so this handler cannot run again for the same Process. The
        /// null check covers a repeated call after the field was cleared.
        /// </summary>
        private void OnGameExited(object sender, EventArgs e)
        {
            try
            {
                base.Show();
                if (gameProcess != null)
                {
                    gameProcess.Exited -= new EventHandler(OnGameExited);
                    gameProcess.Close();
                    gameProcess = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends a fixed suffix to the server's flash link.
        /// </summary>
        public string BuildLaunchUrl(string flash)
        {
            return flash + StringDecoder.Decode("ਯ෈භ෷");
        }

        /// <summary>
        /// Joins the user name, key, timestamp and config with one separator. The timestamp is the
        /// first 13 digits of DateTime.Now.Ticks followed by a value from 8312 to 8999, because
        /// Next's upper bound is exclusive. For example, ticks 638400000000000000 give
        /// "6384000000000", and appending 8500 makes "63840000000008500".
        /// </summary>
        public string BuildSessionToken(string key, string config)
        {
            string ticks = DateTime.Now.Ticks.ToString().Substring(0, 13);
            return StringDecoder.Decode("ਜ") + ClientManager.Instance.CurrentUser.UserName + StringDecoder.Decode("ਜ") + key + StringDecoder.Decode("ਜ") + ticks + random.Next(8312, 9000) + StringDecoder.Decode("ਜ") + config;
        }

        /// <summary>
        /// Uses the same layout as BuildSessionToken but leads with the flash link instead of a
        /// separator. It uses a fresh Random on each call rather than the random field.
        /// </summary>
        public string BuildLaunchArguments(string key, string flash, string config)
        {
            Random random = new Random();
            string ticks = DateTime.Now.Ticks.ToString().Substring(0, 13);
            return flash + StringDecoder.Decode("ਜ") + ClientManager.Instance.CurrentUser.UserName + StringDecoder.Decode("ਜ") + key + StringDecoder.Decode("ਜ") + ticks + random.Next(8312, 9000) + StringDecoder.Decode("ਜ") + config;
        }

        private void PrepareServerLaunch(int serverId)
        {
            // These static fields record the server and user being launched before any lookup, so
            // they are set even when no server matches.
            PlayGame11.launchServerId = serverId;
            PlayGame11.launchUserName = ClientManager.Instance.CurrentUser.UserName;
            try
            {
                List<Config_ListServer> servers = ClientManager.Instance.Servers;
                foreach (Config_ListServer current in servers)
                {
                    if (current.ServerId != serverId)
                    {
                        continue;
                    }
                    NickSuffix = current.Name.ToString();
                    try
                    {
                        // Reads settings with the same Code that StartAutoUpdate uses. A timer
                        // starts only if that entry's Value parses as true. Any earlier timer is
                        // disposed first, so only one thirty-second SendKeepAlive timer runs.
                        foreach (Config_Launcher_DefaultValue setting in ClientManager.Instance.Settings)
                        {
                            if (setting.Code == StringDecoder.Decode("஑ฒ") && bool.TryParse(setting.Value, out bool keepAlive) && keepAlive)
                            {
                                keepAliveTimer?.Dispose();
                                keepAliveTimer = new System.Timers.Timer(30000.0);
                                keepAliveTimer.Elapsed += new ElapsedEventHandler(SendKeepAlive);
                                keepAliveTimer.Start();
                            }
                        }
                        flashLink = current.LinkFlash;
                        configXml = current.Configxml;
                        Console.WriteLine(StringDecoder.Decode("ਯඩ") + current.RequestLink + StringDecoder.Decode("ਰ"));
                        try
                        {
                            // If building any launch string throws, the failure is swallowed and
                            // the fields keep their previous values.
                            launchUrl = BuildLaunchUrl(flashLink.ToString());
                            sessionToken = BuildSessionToken(ClientManager.Instance.PlayKey, configXml);
                            launchArguments = BuildLaunchArguments(ClientManager.Instance.PlayKey, flashLink.ToString(), configXml);
                        }
                        catch
                        {
                        }
                        // With the toggle checked, the form hides and the game runs as a separate
                        // process. Otherwise it loads inside this form further down.
                        if (hideWindowToggle.Checked)
                        {
                            Hide();
                            byte[] ico = GunnyClient.Properties.Resources.ico;
                            BinaryWriter binaryWriter = null;
                            try
                            {
                                // Writes the embedded icon bytes into a file in the temp folder;
                                // any write failure is ignored.
                                binaryWriter = new BinaryWriter(System.IO.File.OpenWrite(Path.GetTempPath() + StringDecoder.Decode("ਠඃ")));
                                binaryWriter.Write(ico);
                                binaryWriter.Flush();
                                binaryWriter.Close();
                            }
                            catch
                            {
                            }
                            finally
                            {
                                binaryWriter?.Close();
                            }
                            // Wraps the launch arguments in a fixed prefix and suffix and starts
                            // the client through the shell.
                            ProcessStartInfo startInfo = new ProcessStartInfo(clientExecutablePath, StringDecoder.Decode("ਤༀȄ") + launchArguments + StringDecoder.Decode("ਤ"))
                            {
                                UseShellExecute = true
                            };
                            gameProcess = new Process();
                            gameProcess.StartInfo = startInfo;
                            gameProcess.EnableRaisingEvents = true;
                            gameProcess.Exited += new EventHandler(OnGameExited);
                            gameProcess.Start();
                            // After the client goes idle, the loop pumps this form's messages
                            // until the game has a main window, because the title below is set on
                            // that handle.
                            if (gameProcess.WaitForInputIdle())
                            {
                                while (gameProcess.MainWindowHandle == IntPtr.Zero)
                                {
                                    Application.DoEvents();
                                }
                            }
                            // When there are several characters, each overwrites the title in
                            // turn, so the last one in Characters is the one shown.
                            if (ClientManager.Instance.Characters.Count != 0)
                            {
                                foreach (ListNickName nickName in ClientManager.Instance.Characters)
                                {
                                    CurrentNickName = nickName.NickName;
                                    SetWindowText(gameProcess.MainWindowHandle, StringDecoder.Decode("ਤ") + ClientManager.Instance.Title + StringDecoder.Decode("ਜ") + nickName.NickName + StringDecoder.Decode("ਜ") + NickSuffix);
                                }
                            }
                            else
                            {
                                SetWindowText(gameProcess.MainWindowHandle, StringDecoder.Decode("ਤ") + ClientManager.Instance.Title + StringDecoder.Decode("ਜ") + CurrentNickName + StringDecoder.Decode("ਜ") + NickSuffix);
                            }
                            // Blocks the UI thread until the game closes, then shows the server
                            // panel again, re-enables the buttons, shows the form and stops the
                            // keep-alive timer. OnGameExited also runs for the same exit.
                            gameProcess.WaitForExit();
                            serverPanel.Visible = true;
                            server1Button.Enabled = true;
                            server2Button.Enabled = true;
                            server3Button.Enabled = true;
                            server4Button.Enabled = true;
                            server5Button.Enabled = true;
                            server6Button.Enabled = true;
                            defaultServerButton.Enabled = true;
                            alternateServerButton.Enabled = true;
                            base.Show();
                            keepAliveTimer?.Stop();
                            return;
                        }
                        try
                        {
                            Console.WriteLine(launchUrl);
                            // Loads the game in-process with the URL and token, then replaces any
                            // earlier refresh timer with a one-second RefreshBalance timer.
                            LoadGame(launchUrl, sessionToken);
                            pageRefreshTimer?.Dispose();
                            pageRefreshTimer = new System.Timers.Timer(1000.0);
                            pageRefreshTimer.Elapsed += new ElapsedEventHandler(RefreshBalance);
                            pageRefreshTimer.Start();
                            UpdateMoneyDisplay();
                        }
                        catch (Exception)
                        {
                            // If embedded loading fails, all server buttons are disabled and the
                            // keep-alive timer stops.
                            server1Button.Enabled = false;
                            server2Button.Enabled = false;
                            server3Button.Enabled = false;
                            server4Button.Enabled = false;
                            server5Button.Enabled = false;
                            server6Button.Enabled = false;
                            defaultServerButton.Enabled = false;
                            alternateServerButton.Enabled = false;
                            keepAliveTimer?.Stop();
                        }
                        try
                        {
                            // Draws the nickname and server name as a bold size-10 black-on-white
                            // image. With several characters, the last one drawn is what remains.
                            if (ClientManager.Instance.Characters.Count != 0)
                            {
                                foreach (ListNickName nickName in ClientManager.Instance.Characters)
                                {
                                    CurrentNickName = nickName.NickName;
                                    avatarBox.Image = RenderTextImage(StringDecoder.Decode("਒") + nickName.NickName + StringDecoder.Decode("ਜ") + NickSuffix, new Font(StringDecoder.Decode("਑෮"), 10f, FontStyle.Bold), Color.Black, Color.White, 9);
                                }
                            }
                            else
                            {
                                avatarBox.Image = RenderTextImage(StringDecoder.Decode("਒") + CurrentNickName + StringDecoder.Decode("ਜ") + NickSuffix, new Font(StringDecoder.Decode("਑෮"), 10f, FontStyle.Bold), Color.Black, Color.White, 9);
                            }
                        }
                        catch
                        {
                        }
                    }
                    catch (Exception)
                    {
                        // Stops the keep-alive timer on any failure for this server. Because this
                        // path has no break, the loop then goes on to later entries with the same
                        // id.
                        keepAliveTimer?.Stop();
                    }
                }
            }
            catch
            {
            }
        }
    }
}
