/*
 * The sign-in window: a user name, a password and a login button. A right password hides it and
 * opens PlayGame11, and it closes when PlayGame11 does; a wrong one shows the server's message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GunnyClient.RALVOTO;

namespace ClientConnect
{
    public class formLogin : Form
    {
        /// <summary>
        /// The signed-in user's name.
        /// </summary>
        public static string SignedInUser;

        /// <summary>
        /// Set by a successful login: the launcher then checks for updates.
        /// </summary>
        public static bool CheckForUpdates;

        internal TextBox userTextBox;

        internal TextBox passwordTextBox;

        internal Button loginButton;

        internal Label messageLabel;

        private Label userLabel;

        private Label passwordLabel;

        public formLogin()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// On failure the window stays open and shows the server's text. On success the name and
        /// update flag are set before PlayGame11 is built, so the game form can read them as soon
        /// as it loads.
        /// </summary>
        internal void LoginButton_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            if (!ClientManager.Instance.Login(this.userTextBox.Text, this.passwordTextBox.Text, ref message))
            {
                this.messageLabel.Text = message;
                return;
            }
            formLogin.SignedInUser = this.userTextBox.Text;
            formLogin.CheckForUpdates = true;
            PlayGame11 game = new PlayGame11();
            // Subscribing before Show ties this hidden window's life to the game window: closing
            // the game closes this too.
            game.FormClosed += new FormClosedEventHandler(this.Game_FormClosed);
            this.Hide();
            game.Show();
        }

        /// <summary>
        /// Without this, the hidden login window would stay alive after the game window closed.
        /// </summary>
        private void Game_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.userLabel = new Label();
            this.userTextBox = new TextBox();
            this.passwordLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.loginButton = new Button();
            this.messageLabel = new Label();
            this.SuspendLayout();
            this.userLabel.Location = new Point(20, 23);
            this.userLabel.Size = new Size(80, 20);
            this.userLabel.Text = "User name";
            this.userTextBox.Location = new Point(110, 20);
            this.userTextBox.Size = new Size(200, 20);
            this.userTextBox.TabIndex = 0;
            this.passwordLabel.Location = new Point(20, 53);
            this.passwordLabel.Size = new Size(80, 20);
            this.passwordLabel.Text = "Password";
            this.passwordTextBox.Location = new Point(110, 50);
            this.passwordTextBox.Size = new Size(200, 20);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.loginButton.Location = new Point(110, 80);
            this.loginButton.Size = new Size(200, 30);
            this.loginButton.TabIndex = 2;
            this.loginButton.Text = "Login";
            this.loginButton.Click += new EventHandler(this.LoginButton_Click);
            this.messageLabel.ForeColor = Color.Red;
            this.messageLabel.Location = new Point(20, 120);
            this.messageLabel.Size = new Size(290, 40);
            this.AcceptButton = this.loginButton;
            this.ClientSize = new Size(330, 170);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.userTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ClientManager.Instance.Title;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
