/*
 * Shakes a form briefly, side to side, then puts it back where it was.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GunnyClient.RALVOTO
{
    public class Nudge
    {
        private readonly Form form;

        public Nudge(Form form)
        {
            this.form = form;
        }

        public void RunEffect()
        {
            Point start = this.form.Location;
            for (int i = 0; i < 10; i++)
            {
                this.form.Location = new Point(start.X + (i % 2 == 0 ? 8 : -8), start.Y);
                Application.DoEvents();
                Thread.Sleep(20);
            }
            this.form.Location = start;
        }
    }
}
