/* Stand-in for the Flash player ActiveX control (the game window): only the members the launcher uses; not the real library. */
using System.Drawing;
using System.Windows.Forms;

namespace FlashPlayer
{
    public class FlashPlayerControl : Control
    {
        public int FlashProperty_ReadyState { get; private set; }
        public string MovieUrl { get; private set; }
        public string FlashVars { get; private set; }

        public FlashPlayerControl()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        /// <summary>
        /// Only records the URL and variables and reports ready state 4 at once; nothing is
        /// downloaded or played, unlike the real Flash control.
        /// </summary>
        public void LoadMovie(string url, string flashVars)
        {
            MovieUrl = url;
            FlashVars = flashVars;
            FlashProperty_ReadyState = 4;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            string text = "Game window (stand-in)\r\n\r\nURL: " + MovieUrl + "\r\n\r\nFlashVars: " + FlashVars;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, Color.White,
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            base.OnPaint(e);
        }
    }
}
