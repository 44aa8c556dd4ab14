/*
 * Shows the signed-in user's two-factor settings and accepts a verification code. On load the code
 * box is cleared and RefreshView reads ClientManager.Instance.CurrentUser. It masks the email and
 * phone and switches the panel between its enabled and disabled layouts, drawing the QR image only
 * while two-factor is off. A submit passes the typed code to ClientManager.CheckTwoFactorCode,
 * shows the returned message as a tip, clears the box and refreshes again, so the panel reflects
 * CurrentUser after the check.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using RalvoTo;
using ClientConnect;
using ClientConnect.Records;
using Guna.UI2.WinForms;

namespace App.Security
{
	public class TwoFactorForm : Form
	{
		private Guna2Panel mainPanel;

		private Guna2Panel accountPanel;

		private Guna2Button statusButton;

		private Label keyLabel;

		private Label statusLabel;

		private Label phoneLabel;

		private Label emailLabel;

		private Guna2PictureBox qrPictureBox;

		private Label keyCaptionLabel;

		private Label statusCaptionLabel;

		private Label phoneCaptionLabel;

		private Label emailCaptionLabel;

		private Guna2Button submitButton;

		private Label titleLabel;

		private Guna2TextBox codeTextBox;

		private Label footerLabel;

		private Label appStoreLabel;

		private Label googlePlayLabel;

		private Label noticeLabel;

		private Guna2PictureBox appStorePictureBox;

		private Guna2PictureBox googlePlayPictureBox;
		private Guna2ControlBox closeControlBox;

		private System.ComponentModel.IContainer components = null;
		public TwoFactorForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// The Load handler is wired in InitializeComponent; this is the first time the labels are
		/// filled from CurrentUser.
		/// </summary>
		private void TwoFactorForm_Load(object sender, EventArgs e)
		{
			this.codeTextBox.Text = "";
			ClientManager.HideTip();
			this.RefreshView(true);
		}
		/// <summary>
		/// Focus changes only recolour the code box: dark red while editing, blue after leaving.
		/// </summary>
		private void CodeTextBox_Enter(object sender, EventArgs e)
		{
			if (this.codeTextBox.Text == "")
			{
				this.codeTextBox.Text = "";
			}
			this.codeTextBox.ForeColor = Color.DarkRed;
		}
		private void CodeTextBox_Leave(object sender, EventArgs e)
		{
			if (this.codeTextBox.Text == "")
			{
				this.codeTextBox.Text = "";
			}
			this.codeTextBox.ForeColor = Color.Blue;
		}
		/// <summary>
		/// An empty box only shows a tip. Otherwise both caption branches run the same check. The
		/// message arrives through the ref argument, and any current tip is hidden first. The box
		/// is then cleared and the view rebuilt whether the code passed or failed.
		/// </summary>
		private void SubmitButton_Click(object sender, EventArgs e)
		{
			if (this.codeTextBox.Text == "")
			{
				ClientManager.Instance.ShowTip(this.submitButton, "", 1000, true);
			}
			else
			{
				if (this.submitButton.Text == "")
				{
					string text = string.Empty;
					if (ClientManager.CheckTwoFactorCode(this.codeTextBox.Text, "", ref text))
					{
						ClientManager.HideTip();
						ClientManager.Instance.ShowTip(this.submitButton, text, 1000, true);
						this.codeTextBox.Text = "";
						this.RefreshView(true);
					}
					else
					{
						ClientManager.HideTip();
						ClientManager.Instance.ShowTip(this.submitButton, text, 1000, true);
						this.codeTextBox.Text = "";
						this.RefreshView(true);
					}
				}
				else
				{
					string text2 = string.Empty;
					if (ClientManager.CheckTwoFactorCode(this.codeTextBox.Text, "", ref text2))
					{
						ClientManager.HideTip();
						ClientManager.Instance.ShowTip(this.submitButton, text2, 1000, true);
						this.codeTextBox.Text = "";
						this.RefreshView(true);
					}
					else
					{
						ClientManager.HideTip();
						ClientManager.Instance.ShowTip(this.submitButton, text2, 1000, true);
						this.codeTextBox.Text = "";
						this.RefreshView(true);
					}
				}
			}
		}
		/// <summary>
		/// Shows the message and clears the box but, unlike a submit, leaves the labels and QR
		/// image as they were.
		/// </summary>
		public void ShowPairing(bool success, string message)
		{
			if (success)
			{
				ClientManager.HideTip();
				ClientManager.Instance.ShowTip(this.submitButton, message, 1000, true);
				this.codeTextBox.Text = "";
			}
			else
			{
				ClientManager.HideTip();
				ClientManager.Instance.ShowTip(this.submitButton, message, 1000, true);
				this.codeTextBox.Text = "";
			}
		}
		public void RefreshView(bool refresh)
		{
			if (refresh)
			{
				this.emailLabel.Text = Utils.MaskEmail(ClientManager.Instance.CurrentUser.Email);
				this.phoneLabel.Text = Utils.MaskPhone(ClientManager.Instance.CurrentUser.Phone, 3, "");
				UserAccount user = ClientManager.Instance.CurrentUser;
				// With two-factor on, TFA and KeyTFA are blanked on the shared CurrentUser object
				// itself. This skips the QR step below and leaves the key label empty.
				user.TFA = user.IsTFA ? "" : user.TFA;
				this.keyLabel.Text = (ClientManager.Instance.CurrentUser.KeyTFA = (ClientManager.Instance.CurrentUser.IsTFA ? "" : ClientManager.Instance.CurrentUser.KeyTFA));
				string qrCode = ClientManager.Instance.CurrentUser.TFA;
				// An empty TFA keeps whatever image was shown before.
				if (qrCode != "")
				{
					// Convert.FromBase64String throws FormatException on malformed text. Copying
					// into a new Bitmap lets the stream close, because a GDI+ image read from a
					// stream needs that stream kept open. The old image is disposed only after its
					// replacement is assigned.
					byte[] buffer = Convert.FromBase64String(qrCode);
					using (MemoryStream memoryStream = new MemoryStream(buffer))
					{
						Image previous = this.qrPictureBox.Image;
						using (Image image = Image.FromStream(memoryStream))
						{
							this.qrPictureBox.Image = new Bitmap(image);
						}
						previous?.Dispose();
						this.qrPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
					}
				}
				if (ClientManager.Instance.CurrentUser.Phone == "")
				{
					this.phoneLabel.Text = "";
				}
				if (ClientManager.Instance.CurrentUser.IsTFA)
				{
					this.statusButton.Text = "";
					this.statusLabel.Text = "";
					this.statusButton.FillColor = Color.Blue;
					this.statusButton.ForeColor = Color.White;
					this.qrPictureBox.Visible = false;
					this.submitButton.Text = "";
					this.keyCaptionLabel.Visible = false;
					this.keyLabel.Visible = false;
				}
				else
				{
					this.statusButton.Text = "";
					this.statusLabel.Text = "";
					this.statusButton.FillColor = Color.Red;
					this.statusButton.ForeColor = Color.White;
					this.qrPictureBox.Visible = true;
					this.submitButton.Text = "";
					this.keyCaptionLabel.Visible = true;
					this.keyLabel.Visible = true;
					this.statusLabel.Visible = true;
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Besides layout, this wires the Click, Enter, Leave and Load handlers the form depends
		/// on.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainPanel = new Guna.UI2.WinForms.Guna2Panel();
			this.closeControlBox = new Guna.UI2.WinForms.Guna2ControlBox();
			this.footerLabel = new System.Windows.Forms.Label();
			this.appStoreLabel = new System.Windows.Forms.Label();
			this.googlePlayLabel = new System.Windows.Forms.Label();
			this.noticeLabel = new System.Windows.Forms.Label();
			this.appStorePictureBox = new Guna.UI2.WinForms.Guna2PictureBox();
			this.googlePlayPictureBox = new Guna.UI2.WinForms.Guna2PictureBox();
			this.accountPanel = new Guna.UI2.WinForms.Guna2Panel();
			this.statusButton = new Guna.UI2.WinForms.Guna2Button();
			this.keyLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.phoneLabel = new System.Windows.Forms.Label();
			this.emailLabel = new System.Windows.Forms.Label();
			this.qrPictureBox = new Guna.UI2.WinForms.Guna2PictureBox();
			this.keyCaptionLabel = new System.Windows.Forms.Label();
			this.statusCaptionLabel = new System.Windows.Forms.Label();
			this.phoneCaptionLabel = new System.Windows.Forms.Label();
			this.emailCaptionLabel = new System.Windows.Forms.Label();
			this.submitButton = new Guna.UI2.WinForms.Guna2Button();
			this.titleLabel = new System.Windows.Forms.Label();
			this.codeTextBox = new Guna.UI2.WinForms.Guna2TextBox();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.appStorePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.googlePlayPictureBox)).BeginInit();
			this.accountPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrPictureBox)).BeginInit();
			base.SuspendLayout();
			this.mainPanel.BackColor = System.Drawing.Color.Transparent;
			this.mainPanel.BackgroundImage = GunnyClient.Properties.Resources.background;
			this.mainPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mainPanel.Controls.Add(this.closeControlBox);
			this.mainPanel.Controls.Add(this.footerLabel);
			this.mainPanel.Controls.Add(this.appStoreLabel);
			this.mainPanel.Controls.Add(this.googlePlayLabel);
			this.mainPanel.Controls.Add(this.noticeLabel);
			this.mainPanel.Controls.Add(this.appStorePictureBox);
			this.mainPanel.Controls.Add(this.googlePlayPictureBox);
			this.mainPanel.Controls.Add(this.accountPanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.FillColor = System.Drawing.Color.FromArgb(100, 200, 200, 192);
			this.mainPanel.ImeMode = System.Windows.Forms.ImeMode.On;

			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "";
			this.mainPanel.ShadowDecoration.Parent = this.mainPanel;
			this.mainPanel.Size = new System.Drawing.Size(683, 529);
			this.mainPanel.TabIndex = 2;

			// 
			// ControlBox
			// 
			this.closeControlBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.closeControlBox.FillColor = System.Drawing.Color.Maroon;
			this.closeControlBox.HoverState.Parent = this.closeControlBox;
			this.closeControlBox.IconColor = System.Drawing.Color.White;
			this.closeControlBox.Location = new System.Drawing.Point(642, 2);
			this.closeControlBox.Name = "";
			this.closeControlBox.ShadowDecoration.Parent = this.closeControlBox;
			this.closeControlBox.Size = new System.Drawing.Size(38, 36);
			this.closeControlBox.TabIndex = 45;

			this.footerLabel.AutoSize = true;
			this.footerLabel.Font = new System.Drawing.Font("Times New Roman", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.footerLabel.ForeColor = System.Drawing.Color.Maroon;
			this.footerLabel.Location = new System.Drawing.Point(8, 495);
			this.footerLabel.Name = "";
			this.footerLabel.Size = new System.Drawing.Size(663, 18);
			this.footerLabel.TabIndex = 44;
			this.footerLabel.Text = "";
			this.appStoreLabel.AutoSize = true;
			this.appStoreLabel.ForeColor = System.Drawing.Color.Maroon;
			this.appStoreLabel.Location = new System.Drawing.Point(447, 272);
			this.appStoreLabel.Name = "";
			this.appStoreLabel.Size = new System.Drawing.Size(167, 26);
			this.appStoreLabel.TabIndex = 43;
			this.appStoreLabel.Text = "";
			this.googlePlayLabel.AutoSize = true;
			this.googlePlayLabel.ForeColor = System.Drawing.Color.Maroon;
			this.googlePlayLabel.Location = new System.Drawing.Point(447, 71);
			this.googlePlayLabel.Name = "";
			this.googlePlayLabel.Size = new System.Drawing.Size(180, 26);
			this.googlePlayLabel.TabIndex = 42;
			this.googlePlayLabel.Text = "";
			this.noticeLabel.AutoSize = true;
			this.noticeLabel.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.noticeLabel.ForeColor = System.Drawing.Color.Red;
			this.noticeLabel.Location = new System.Drawing.Point(404, 45);
			this.noticeLabel.Name = "";
			this.noticeLabel.Size = new System.Drawing.Size(275, 16);
			this.noticeLabel.TabIndex = 41;
			this.noticeLabel.Text = "";
			this.appStorePictureBox.BackgroundImage = GunnyClient.Properties.Resources.qrcode_apps_apple_com;
			this.appStorePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.appStorePictureBox.Location = new System.Drawing.Point(437, 301);
			this.appStorePictureBox.Name = "";
			this.appStorePictureBox.ShadowDecoration.Parent = this.appStorePictureBox;
			this.appStorePictureBox.Size = new System.Drawing.Size(190, 169);
			this.appStorePictureBox.TabIndex = 40;
			this.appStorePictureBox.TabStop = false;
			this.googlePlayPictureBox.BackgroundImage = GunnyClient.Properties.Resources.qrcode_play_google_com;
			this.googlePlayPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.googlePlayPictureBox.Location = new System.Drawing.Point(437, 100);
			this.googlePlayPictureBox.Name = "";
			this.googlePlayPictureBox.ShadowDecoration.Parent = this.googlePlayPictureBox;
			this.googlePlayPictureBox.Size = new System.Drawing.Size(190, 169);
			this.googlePlayPictureBox.TabIndex = 39;
			this.googlePlayPictureBox.TabStop = false;
			this.accountPanel.BorderRadius = 15;
			this.accountPanel.Controls.Add(this.keyLabel);
			this.accountPanel.Controls.Add(this.statusButton);
			this.accountPanel.Controls.Add(this.statusLabel);
			this.accountPanel.Controls.Add(this.phoneLabel);
			this.accountPanel.Controls.Add(this.emailLabel);
			this.accountPanel.Controls.Add(this.qrPictureBox);
			this.accountPanel.Controls.Add(this.keyCaptionLabel);
			this.accountPanel.Controls.Add(this.statusCaptionLabel);
			this.accountPanel.Controls.Add(this.phoneCaptionLabel);
			this.accountPanel.Controls.Add(this.emailCaptionLabel);
			this.accountPanel.Controls.Add(this.submitButton);
			this.accountPanel.Controls.Add(this.titleLabel);
			this.accountPanel.Controls.Add(this.codeTextBox);
			this.accountPanel.FillColor = System.Drawing.Color.FromArgb(150, 130, 130, 158);
			this.accountPanel.Location = new System.Drawing.Point(3, 45);
			this.accountPanel.Name = "";
			this.accountPanel.ShadowDecoration.Parent = this.accountPanel;
			this.accountPanel.Size = new System.Drawing.Size(397, 436);
			this.accountPanel.TabIndex = 34;
			this.statusButton.BackColor = System.Drawing.Color.Transparent;
			this.statusButton.BorderColor = System.Drawing.SystemColors.Control;
			this.statusButton.BorderRadius = 10;
			this.statusButton.CheckedState.Parent = this.statusButton;
			this.statusButton.CustomImages.Parent = this.statusButton;
			this.statusButton.FillColor = System.Drawing.Color.Red;
			this.statusButton.Font = new System.Drawing.Font("Comic Sans MS", 8.25f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.statusButton.ForeColor = System.Drawing.Color.White;
			this.statusButton.HoverState.Parent = this.statusButton;
			this.statusButton.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.statusButton.ImageSize = new System.Drawing.Size(40, 40);
			this.statusButton.Location = new System.Drawing.Point(104, 81);
			this.statusButton.Name = "";
			this.statusButton.ShadowDecoration.Parent = this.statusButton;
			this.statusButton.Size = new System.Drawing.Size(76, 20);
			this.statusButton.TabIndex = 43;
			this.statusButton.Text = "";
			this.keyLabel.AutoSize = true;
			this.keyLabel.Font = new System.Drawing.Font("Segoe Print", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.keyLabel.ForeColor = System.Drawing.Color.Red;
			this.keyLabel.Location = new System.Drawing.Point(101, 107);
			this.keyLabel.Name = "";
			this.keyLabel.Size = new System.Drawing.Size(57, 13);
			this.keyLabel.TabIndex = 42;
			this.keyLabel.Text = "";
			this.statusLabel.AutoSize = true;
			this.statusLabel.ForeColor = System.Drawing.Color.Chartreuse;
			this.statusLabel.Location = new System.Drawing.Point(187, 85);
			this.statusLabel.Name = "";
			this.statusLabel.Size = new System.Drawing.Size(147, 13);
			this.statusLabel.TabIndex = 41;
			this.statusLabel.Text = "";
			this.phoneLabel.AutoSize = true;
			this.phoneLabel.ForeColor = System.Drawing.Color.White;
			this.phoneLabel.Location = new System.Drawing.Point(101, 62);
			this.phoneLabel.Name = "";
			this.phoneLabel.Size = new System.Drawing.Size(71, 13);
			this.phoneLabel.TabIndex = 40;
			this.phoneLabel.Text = "";
			this.emailLabel.AutoSize = true;
			this.emailLabel.ForeColor = System.Drawing.Color.White;
			this.emailLabel.Location = new System.Drawing.Point(101, 39);
			this.emailLabel.Name = "";
			this.emailLabel.Size = new System.Drawing.Size(80, 13);
			this.emailLabel.TabIndex = 39;
			this.emailLabel.Text = "";
			this.qrPictureBox.Location = new System.Drawing.Point(104, 133);
			this.qrPictureBox.Name = "";
			this.qrPictureBox.ShadowDecoration.Parent = this.qrPictureBox;
			this.qrPictureBox.Size = new System.Drawing.Size(190, 169);
			this.qrPictureBox.TabIndex = 38;
			this.qrPictureBox.TabStop = false;
			this.keyCaptionLabel.AutoSize = true;
			this.keyCaptionLabel.ForeColor = System.Drawing.Color.Yellow;
			this.keyCaptionLabel.Location = new System.Drawing.Point(6, 107);
			this.keyCaptionLabel.Name = "";
			this.keyCaptionLabel.Size = new System.Drawing.Size(86, 13);
			this.keyCaptionLabel.TabIndex = 37;
			this.keyCaptionLabel.Text = "";
			this.statusCaptionLabel.AutoSize = true;
			this.statusCaptionLabel.ForeColor = System.Drawing.Color.Yellow;
			this.statusCaptionLabel.Location = new System.Drawing.Point(60, 83);
			this.statusCaptionLabel.Name = "";
			this.statusCaptionLabel.Size = new System.Drawing.Size(32, 13);
			this.statusCaptionLabel.TabIndex = 36;
			this.statusCaptionLabel.Text = "";
			this.phoneCaptionLabel.AutoSize = true;
			this.phoneCaptionLabel.ForeColor = System.Drawing.Color.Yellow;
			this.phoneCaptionLabel.Location = new System.Drawing.Point(11, 62);
			this.phoneCaptionLabel.Name = "";
			this.phoneCaptionLabel.Size = new System.Drawing.Size(81, 13);
			this.phoneCaptionLabel.TabIndex = 35;
			this.phoneCaptionLabel.Text = "";
			this.emailCaptionLabel.AutoSize = true;
			this.emailCaptionLabel.ForeColor = System.Drawing.Color.Yellow;
			this.emailCaptionLabel.Location = new System.Drawing.Point(54, 39);
			this.emailCaptionLabel.Name = "";
			this.emailCaptionLabel.Size = new System.Drawing.Size(38, 13);
			this.emailCaptionLabel.TabIndex = 34;
			this.emailCaptionLabel.Text = "";
			this.submitButton.BackColor = System.Drawing.Color.Transparent;
			this.submitButton.BorderColor = System.Drawing.SystemColors.Control;
			this.submitButton.BorderRadius = 20;
			this.submitButton.BorderThickness = 4;
			this.submitButton.CheckedState.Parent = this.submitButton;
			this.submitButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.submitButton.CustomImages.Parent = this.submitButton;
			this.submitButton.FillColor = System.Drawing.Color.MediumBlue;
			this.submitButton.Font = new System.Drawing.Font("Comic Sans MS", 12f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.submitButton.ForeColor = System.Drawing.Color.White;
			this.submitButton.HoverState.Parent = this.submitButton;
			this.submitButton.ImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.submitButton.ImageSize = new System.Drawing.Size(40, 40);
			this.submitButton.Location = new System.Drawing.Point(47, 364);
			this.submitButton.Name = "";
			this.submitButton.ShadowDecoration.Parent = this.submitButton;
			this.submitButton.Size = new System.Drawing.Size(287, 54);
			this.submitButton.TabIndex = 20;
			this.submitButton.Text = "";
			this.submitButton.Click += new System.EventHandler(this.SubmitButton_Click);
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.titleLabel.ForeColor = System.Drawing.Color.Cyan;
			this.titleLabel.Location = new System.Drawing.Point(69, 9);
			this.titleLabel.Name = "";
			this.titleLabel.Size = new System.Drawing.Size(224, 16);
			this.titleLabel.TabIndex = 33;
			this.titleLabel.Text = "";


			this.codeTextBox.BorderRadius = 10;
			this.codeTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.codeTextBox.DefaultText = "";
			this.codeTextBox.DisabledState.BorderColor = System.Drawing.Color.FromArgb(208, 208, 208);
			this.codeTextBox.DisabledState.FillColor = System.Drawing.Color.FromArgb(226, 226, 226);
			this.codeTextBox.DisabledState.ForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
			this.codeTextBox.DisabledState.Parent = this.codeTextBox;
			this.codeTextBox.DisabledState.PlaceholderForeColor = System.Drawing.Color.FromArgb(138, 138, 138);
			this.codeTextBox.FocusedState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
			this.codeTextBox.FocusedState.Parent = this.codeTextBox;
			this.codeTextBox.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			this.codeTextBox.ForeColor = System.Drawing.Color.OrangeRed;
			this.codeTextBox.HoverState.BorderColor = System.Drawing.Color.FromArgb(94, 148, 255);
			this.codeTextBox.HoverState.Parent = this.codeTextBox;
			this.codeTextBox.IconLeftSize = new System.Drawing.Size(30, 30);
			this.codeTextBox.Location = new System.Drawing.Point(37, 317);
			this.codeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.codeTextBox.Name = "";
			this.codeTextBox.PasswordChar = '\0';
			this.codeTextBox.PlaceholderText = "";
			this.codeTextBox.SelectedText = "";
			this.codeTextBox.SelectionStart = 24;
			this.codeTextBox.ShadowDecoration.Parent = this.codeTextBox;
			this.codeTextBox.Size = new System.Drawing.Size(321, 36);
			this.codeTextBox.TabIndex = 21;
			this.codeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.codeTextBox.Enter += new System.EventHandler(this.CodeTextBox_Enter);
			this.codeTextBox.Leave += new System.EventHandler(this.CodeTextBox_Leave);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = GunnyClient.Properties.Resources.bg_star;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.CausesValidation = false;
			base.ClientSize = new System.Drawing.Size(683, 529);
			this.ControlBox = false;
			base.Controls.Add(this.mainPanel);
			base.Name = "";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			base.Load += new System.EventHandler(this.TwoFactorForm_Load);
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.appStorePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.googlePlayPictureBox)).EndInit();
			this.accountPanel.ResumeLayout(false);
			this.accountPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.qrPictureBox)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
