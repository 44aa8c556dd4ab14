/*
 * Checks helpers outside the sign-in flow: the RC4 transform against a fixed vector, the size and
 * ink of the rendered text image, the byte file round trip, and the email and phone masks.
 */
using System;
using System.Drawing;
using System.IO;
using App.Cryptography;
using GunnyClient.RALVOTO;
using RalvoTo;
using Xunit;

namespace Tests
{
    public class UtilityTests
    {
        [Fact]
        public void Rc4MatchesThePublishedVector()
        {
            byte[] cipher = Rc4Cipher.Transform(System.Text.Encoding.ASCII.GetBytes("Key"), System.Text.Encoding.ASCII.GetBytes("Plaintext"));

            Assert.Equal("BBF316E8D940AF0AD3", BitConverter.ToString(cipher).Replace("-", string.Empty));
        }

        [Fact]
        public void RenderTextImageDrawsTheTextWithRoomForTheGlow()
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            using (Bitmap image = (Bitmap)PlayGame11.RenderTextImage("HeroOne", font, Color.Black, Color.White, 9))
            using (Graphics measure = Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF size = measure.MeasureString("HeroOne", font);
                // Size is the measured text truncated to whole pixels plus the glow margin, 9, in
                // each dimension.
                Assert.Equal((int)size.Width + 9, image.Width);
                Assert.Equal((int)size.Height + 9, image.Height);
                bool drawn = false;
                // The text is black, so a fully opaque pixel with red below 64 is taken as drawn
                // ink.
                for (int x = 0; x < image.Width && !drawn; x++)
                {
                    for (int y = 0; y < image.Height && !drawn; y++)
                    {
                        Color pixel = image.GetPixel(x, y);
                        drawn = pixel.A == 255 && pixel.R < 64;
                    }
                }
                Assert.True(drawn);
            }
        }

        [Fact]
        public void SaveBytesThenReadBytesGivesTheSameBytes()
        {
            PlayGame11 game = Launcher.SignIn();
            string path = Path.GetTempFileName();
            byte[] bytes = { 0, 1, 2, 250, 255 };

            game.SaveBytes(bytes, path);

            Assert.Equal(bytes, game.ReadBytes(path));
            // Another stream holds the file open with FileShare.Read, so this read passes only if
            // ReadBytes opens it read-only with read sharing.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(bytes, game.ReadBytes(path));
            }
            File.Delete(path);
        }

        [Fact]
        public void MasksKeepOnlyWhatTheScreenShows()
        {
            // The name part keeps its first two characters and the other eight become stars; null
            // gives an empty string.
            Assert.Equal("pl********@example.com", Utils.MaskEmail("player.one@example.com"));
            Assert.Equal(string.Empty, Utils.MaskEmail(null));
            // The last 3 digits stay; the shorter 12 comes back unchanged.
            Assert.Equal("*******678", Utils.MaskPhone("0912345678", 3, "*"));
            Assert.Equal("12", Utils.MaskPhone("12", 3, "*"));
            Assert.Equal(string.Empty, Utils.MaskPhone(null, 3, "*"));
        }
    }
}
