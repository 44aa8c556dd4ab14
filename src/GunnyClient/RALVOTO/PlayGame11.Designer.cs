/*
 * PlayGame11's controls, fields and background work: the server panel with its combo, play button
 * and server buttons, the game window, the top bar with balance and VIP, the menu, the timers that
 * reload the balance and keep the session alive, and the threads that load characters, balance
 * and VIP for the server being played.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using App.Security;
using ClientConnect;
using FlashPlayer;

namespace GunnyClient.RALVOTO
{
    public partial class PlayGame11 : Form
    {
        internal static int launchServerId;

        internal static string launchUserName;

        internal int currentServerId;

        internal int defaultServerId;

        internal int alternateServerId;

        internal string NickSuffix;

        internal string CurrentNickName;

        internal int LastMoney;

        internal string MoneyText;

        internal string flashLink;

        internal string configXml;

        internal string launchUrl;

        internal string sessionToken;

        internal string launchArguments;

        internal System.Timers.Timer keepAliveTimer;

        internal System.Timers.Timer pageRefreshTimer;

        internal Process gameProcess;

        private readonly Random random = new Random();

        private readonly string clientExecutablePath = ConfigurationManager.AppSettings["ClientExecutablePath"];

        /// <summary>
        /// The launcher's own cache folders, made at start; logout clears them and nothing else.
        /// </summary>
        internal readonly string installDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GunnyClient", "Install");

        internal readonly string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GunnyClient", "Data");

        internal Panel serverPanel;
        internal ComboBox serverComboBox;
        internal Button playButton;
        internal Button alternateServerButton;
        internal Button defaultServerButton;
        internal Button server6Button;
        internal Button server5Button;
        internal Button server4Button;
        internal Button server3Button;
        internal Button server2Button;
        internal Button server1Button;
        internal CheckBox hideWindowToggle;
        internal FlashPlayerControl gameWindow;
        internal Panel topPanel;
        internal PictureBox avatarBox;
        internal Button balanceButton;
        internal Button MoneyButton;
        internal PictureBox vipIconBox;
        internal Label vipLabel;
        internal ProgressBar expProgress;
        internal Button menuButton;
        internal Panel menuGradientPanel;
        internal Button serversButton;
        internal Button logoutButton;
        internal Button twoFactorButton;

        public PlayGame11()
        {
            Directory.CreateDirectory(this.installDirectory);
            Directory.CreateDirectory(this.dataDirectory);
            this.InitializeComponent();
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetWindowText(IntPtr hWnd, string text);

        private void PlayGame11_Load(object sender, EventArgs e)
        {
            this.Text = ClientManager.Instance.Title;
            this.LoadServerList();
            this.StartAutoUpdate();
        }

        private void MenuButton_Click(object sender, EventArgs e)
        {
            this.menuGradientPanel.Visible = !this.menuGradientPanel.Visible;
        }

        private void TwoFactorButton_Click(object sender, EventArgs e)
        {
            using (TwoFactorForm form = new TwoFactorForm())
            {
                form.Location = new Point(this.Left + (this.Width - form.Width) / 2, this.Top + (this.Height - form.Height) / 2);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the game window and loads the game into it; the balance seen now is the one that
        /// later changes are measured against.
        /// </summary>
        private void LoadGame(string url, string token)
        {
            this.gameWindow.Visible = true;
            this.gameWindow.LoadMovie(url, token);
            this.LastMoney = ClientManager.Instance.CurrentUser.TotalMoney;
        }

        private void StopTimers()
        {
            this.keepAliveTimer?.Stop();
            this.pageRefreshTimer?.Stop();
        }

        private void RefreshBalance(object sender, ElapsedEventArgs e)
        {
            try
            {
                ClientManager.Instance.LoadAccount();
                this.Invoke(new MethodInvoker(this.UpdateMoneyDisplay));
            }
            catch
            {
            }
        }

        private void SendKeepAlive(object sender, ElapsedEventArgs e)
        {
            try
            {
                ClientManager.Instance.KeepAlive();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads the VIP record and shows it; an account with none leaves the VIP panel as it is.
        /// </summary>
        private void RefreshVip()
        {
            try
            {
                ClientManager.Instance.LoadVip();
                if (ClientManager.Instance.player_vip != null)
                {
                    this.Invoke(new MethodInvoker(() => this.UpdateVipIcon(ClientManager.Instance.VipLevel)));
                }
            }
            catch
            {
            }
        }

        private sealed class LaunchContext
        {
            public int serverId;

            public PlayGame11 form;

            internal void LoadCharacters()
            {
                try
                {
                    ClientManager.Instance.LoadCharacters(this.serverId);
                }
                catch
                {
                }
            }

            internal void LoadAccountAndVip()
            {
                try
                {
                    ClientManager.Instance.LoadAccount();
                    ClientManager.Instance.LoadVip();
                }
                catch
                {
                }
            }
        }

        private sealed class RestartContext
        {
            public PlayGame11 form;

            public bool restart;

            internal void Run()
            {
                this.form.RestartApplication(this.restart);
            }
        }

        private void InitializeComponent()
        {
            this.serverPanel = new Panel();
            this.serverComboBox = new ComboBox();
            this.playButton = new Button();
            this.hideWindowToggle = new CheckBox();
            this.alternateServerButton = new Button();
            this.defaultServerButton = new Button();
            this.server6Button = new Button();
            this.server5Button = new Button();
            this.server4Button = new Button();
            this.server3Button = new Button();
            this.server2Button = new Button();
            this.server1Button = new Button();
            this.gameWindow = new FlashPlayerControl();
            this.topPanel = new Panel();
            this.avatarBox = new PictureBox();
            this.balanceButton = new Button();
            this.MoneyButton = new Button();
            this.vipIconBox = new PictureBox();
            this.vipLabel = new Label();
            this.expProgress = new ProgressBar();
            this.menuButton = new Button();
            this.menuGradientPanel = new Panel();
            this.serversButton = new Button();
            this.logoutButton = new Button();
            this.twoFactorButton = new Button();
            this.serverPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.menuGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.avatarBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.vipIconBox).BeginInit();
            this.SuspendLayout();
            this.serverPanel.Anchor = AnchorStyles.None;
            this.serverPanel.BackColor = Color.FromArgb(40, 44, 70);
            this.serverPanel.Controls.Add(this.serverComboBox);
            this.serverPanel.Controls.Add(this.playButton);
            this.serverPanel.Controls.Add(this.hideWindowToggle);
            this.serverPanel.Controls.Add(this.alternateServerButton);
            this.serverPanel.Controls.Add(this.defaultServerButton);
            this.serverPanel.Controls.Add(this.server6Button);
            this.serverPanel.Controls.Add(this.server5Button);
            this.serverPanel.Controls.Add(this.server4Button);
            this.serverPanel.Controls.Add(this.server3Button);
            this.serverPanel.Controls.Add(this.server2Button);
            this.serverPanel.Controls.Add(this.server1Button);
            this.serverPanel.Location = new Point(110, 70);
            this.serverPanel.Size = new Size(700, 450);
            this.serverComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.serverComboBox.Location = new Point(200, 170);
            this.serverComboBox.Size = new Size(200, 21);
            this.playButton.Location = new Point(410, 166);
            this.playButton.Size = new Size(90, 28);
            this.playButton.Text = "Play";
            this.playButton.BackColor = Color.White;
            this.playButton.Click += new EventHandler(this.OnServerSelected);
            this.hideWindowToggle.ForeColor = Color.White;
            this.hideWindowToggle.Location = new Point(200, 200);
            this.hideWindowToggle.Size = new Size(300, 20);
            this.hideWindowToggle.Text = "Play in the game client";
            this.defaultServerButton.Click += new EventHandler(this.OnDefaultServerClick);
            this.alternateServerButton.Click += new EventHandler(this.OnAlternateServerClick);
            this.server1Button.Click += new EventHandler(this.OnServer1Click);
            this.server2Button.Click += new EventHandler(this.OnServer2Click);
            this.server3Button.Click += new EventHandler(this.OnServer3Click);
            this.server4Button.Click += new EventHandler(this.OnServer4Click);
            this.server5Button.Click += new EventHandler(this.OnServer5Click);
            this.server6Button.Click += new EventHandler(this.OnServer6Click);
            foreach (Button button in new Button[] { this.alternateServerButton, this.defaultServerButton, this.server6Button, this.server5Button, this.server4Button, this.server3Button, this.server2Button, this.server1Button })
            {
                button.BackColor = Color.White;
                button.ImageAlign = ContentAlignment.MiddleLeft;
                button.Size = new Size(200, 50);
                button.Visible = false;
            }
            this.gameWindow.Dock = DockStyle.Fill;
            this.gameWindow.Visible = false;
            this.topPanel.BackColor = Color.FromArgb(24, 26, 44);
            this.topPanel.Controls.Add(this.avatarBox);
            this.topPanel.Controls.Add(this.balanceButton);
            this.topPanel.Controls.Add(this.MoneyButton);
            this.topPanel.Controls.Add(this.vipIconBox);
            this.topPanel.Controls.Add(this.vipLabel);
            this.topPanel.Controls.Add(this.expProgress);
            this.topPanel.Controls.Add(this.menuButton);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Size = new Size(920, 48);
            this.topPanel.DoubleClick += new EventHandler(this.TopPanel_DoubleClick);
            this.avatarBox.Location = new Point(8, 6);
            this.avatarBox.Size = new Size(300, 36);
            this.avatarBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.balanceButton.Location = new Point(316, 10);
            this.balanceButton.Size = new Size(120, 28);
            this.balanceButton.BackColor = Color.White;
            this.MoneyButton.Location = new Point(444, 10);
            this.MoneyButton.Size = new Size(120, 28);
            this.MoneyButton.BackColor = Color.White;
            this.vipIconBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.vipIconBox.Location = new Point(576, 6);
            this.vipIconBox.Size = new Size(36, 36);
            this.vipIconBox.Visible = false;
            this.vipLabel.ForeColor = Color.White;
            this.vipLabel.Location = new Point(616, 6);
            this.vipLabel.Size = new Size(160, 16);
            this.vipLabel.Visible = false;
            this.expProgress.Location = new Point(616, 26);
            this.expProgress.Size = new Size(160, 14);
            this.expProgress.Visible = false;
            this.menuButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.menuButton.BackColor = Color.White;
            this.menuButton.Location = new Point(812, 10);
            this.menuButton.Size = new Size(100, 28);
            this.menuButton.Text = "Menu";
            this.menuButton.Click += new EventHandler(this.MenuButton_Click);
            this.menuGradientPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.menuGradientPanel.BackColor = Color.FromArgb(24, 26, 44);
            this.menuGradientPanel.Controls.Add(this.serversButton);
            this.menuGradientPanel.Controls.Add(this.twoFactorButton);
            this.menuGradientPanel.Controls.Add(this.logoutButton);
            this.menuGradientPanel.Location = new Point(760, 48);
            this.menuGradientPanel.Size = new Size(160, 110);
            this.menuGradientPanel.Visible = false;
            this.serversButton.BackColor = Color.White;
            this.serversButton.Location = new Point(5, 5);
            this.serversButton.Size = new Size(150, 30);
            this.serversButton.Text = "Servers";
            this.serversButton.Click += new EventHandler(this.ToggleServerPanel);
            this.twoFactorButton.BackColor = Color.White;
            this.twoFactorButton.Location = new Point(5, 40);
            this.twoFactorButton.Size = new Size(150, 30);
            this.twoFactorButton.Text = "Two-step sign-in";
            this.twoFactorButton.Click += new EventHandler(this.TwoFactorButton_Click);
            this.logoutButton.BackColor = Color.White;
            this.logoutButton.Location = new Point(5, 75);
            this.logoutButton.Size = new Size(150, 30);
            this.logoutButton.Text = "Logout";
            this.logoutButton.Click += new EventHandler(this.HandleLogoutClick);
            this.BackColor = Color.FromArgb(16, 18, 30);
            this.ClientSize = new Size(920, 560);
            this.Controls.Add(this.menuGradientPanel);
            this.Controls.Add(this.serverPanel);
            this.Controls.Add(this.gameWindow);
            this.Controls.Add(this.topPanel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.PlayGame11_Load);
            this.MouseDoubleClick += new MouseEventHandler(this.ToggleMaximize);
            this.serverPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.menuGradientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.avatarBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.vipIconBox).EndInit();
            this.ResumeLayout(false);
        }

        private void TopPanel_DoubleClick(object sender, EventArgs e)
        {
            this.ToggleMaximize(sender, null);
        }
    }
}
