/*
 * Opens the two-step sign-in screen for the signed-in test user and checks what it shows and how
 * it handles codes. Launcher.Get reads its non-public controls by field name and Launcher.Call
 * runs the submit handler directly; a code from the server's Totp for the shown key turns the
 * setting on, and a wrong or empty one leaves it off and clears the box.
 */
extern alias server;

using System;
using System.Windows.Forms;
using App.Security;
using ClientConnect;
using server::GameServer;
using Guna.UI2.WinForms;
using Xunit;

namespace Tests
{
    public class TwoFactorTests
    {
        private static TwoFactorForm Open()
        {
            Launcher.SignIn();
            TwoFactorForm form = new TwoFactorForm();
            form.Show();
            return form;
        }

        private static void Submit(TwoFactorForm form, string code)
        {
            form.Get<Guna2TextBox>("codeTextBox").Text = code;
            form.Call("SubmitButton_Click", form.Get<Guna2Button>("submitButton"), EventArgs.Empty);
        }

        [Fact]
        public void ScreenShowsTheMaskedAccountAndTheKeyThenTheRightCodeTurnsItOn()
        {
            TwoFactorForm form = Open();

            Assert.Equal("pl********@example.com", form.Get<Label>("emailLabel").Text);
            Assert.Equal("678", form.Get<Label>("phoneLabel").Text);
            Assert.Equal("JBSWY3DPEHPK3PXP", form.Get<Label>("keyLabel").Text);
            Assert.NotNull(form.Get<Guna2PictureBox>("qrPictureBox").Image);
            Assert.True(form.Get<Guna2PictureBox>("qrPictureBox").Visible);

            Submit(form, Server.Totp("JBSWY3DPEHPK3PXP", DateTime.UtcNow));

            Assert.True(ClientManager.Instance.CurrentUser.IsTFA);
            Assert.False(form.Get<Label>("keyLabel").Visible);
            Assert.False(form.Get<Guna2PictureBox>("qrPictureBox").Visible);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(null)]
        public void WrongOrEmptyCodeLeavesTwoStepSignInOff(int? offset)
        {
            TwoFactorForm form = Open();
            // The wrong code shifts the current one by 500000 modulo 1000000 and pads it to six
            // digits, 123456 becoming 623456, so it never matches; offset only picks the empty
            // case.
            string code = offset == null ? string.Empty : ((int.Parse(Server.Totp("JBSWY3DPEHPK3PXP", DateTime.UtcNow)) + 500000) % 1000000).ToString("D6");

            Submit(form, code);

            Assert.False(ClientManager.Instance.CurrentUser.IsTFA);
            Assert.True(form.Get<Label>("keyLabel").Visible);
            Assert.Equal(string.Empty, form.Get<Guna2TextBox>("codeTextBox").Text);
        }
    }
}
