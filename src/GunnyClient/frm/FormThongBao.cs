/*
 * Shows a notice, the text in NoticeText, with one button that closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GunnyClient.frm
{
    /// <summary>
    /// Fixed-size dialog with no taskbar entry; it never places itself, so the caller decides where
    /// it opens.
    /// </summary>
    public class FormThongBao : Form
    {
        private Label noticeLabel;

        private Button closeButton;

        /// <summary>
        /// Lays out a 400 by 172 client area: the label spans 12 to 388 across, leaving 12 pixels
        /// each side, and the button's centre at 150 + 100/2 = 200 sits mid-width, ending 12 pixels
        /// above the bottom.
        /// </summary>
        public FormThongBao()
        {
            this.noticeLabel = new Label();
            this.closeButton = new Button();
            this.noticeLabel.Location = new Point(12, 12);
            this.noticeLabel.Size = new Size(376, 110);
            this.noticeLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.closeButton.Location = new Point(150, 130);
            this.closeButton.Size = new Size(100, 30);
            this.closeButton.Text = "OK";
            this.closeButton.Click += new EventHandler(this.CloseButton_Click);
            this.ClientSize = new Size(400, 172);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            // With Manual placement the form opens at its Location, so a caller must set that
            // before showing it.
            this.StartPosition = FormStartPosition.Manual;
            this.Controls.Add(this.noticeLabel);
            this.Controls.Add(this.closeButton);
        }

        public string NoticeText
        {
            get
            {
                return this.noticeLabel.Text;
            }
            set
            {
                this.noticeLabel.Text = value;
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
