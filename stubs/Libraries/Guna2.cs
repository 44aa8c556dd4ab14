/* Stand-in for Guna.UI2.WinForms: only the members the launcher uses; not the real library. */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Guna.UI2.WinForms
{
    public class ControlState
    {
        public Control Parent { get; set; }
        public Color BorderColor { get; set; }
        public Color FillColor { get; set; }
        public Color ForeColor { get; set; }
        public Color PlaceholderForeColor { get; set; }
    }

    public class Guna2Panel : Panel
    {
        public Color FillColor { get; set; } = Color.Transparent;
        public int BorderRadius { get; set; }
        public ControlState ShadowDecoration { get; } = new ControlState();

        /// <summary>
        /// Fills a plain rectangle; BorderRadius and ShadowDecoration are stored but never drawn,
        /// unlike Guna, which rounds the corners and paints the shadow.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(FillColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }

    public class Guna2Button : Button
    {
        public Color BorderColor { get; set; }
        public int BorderRadius { get; set; }
        public int BorderThickness { get; set; }
        private Color fillColor = Color.FromArgb(94, 148, 255);
        public Color FillColor { get => fillColor; set { fillColor = value; Invalidate(); } }
        public ControlState CheckedState { get; } = new ControlState();
        public ControlState CustomImages { get; } = new ControlState();
        public ControlState HoverState { get; } = new ControlState();
        public ControlState ShadowDecoration { get; } = new ControlState();
        public Size ImageSize { get; set; } = new Size(20, 20);
        public new HorizontalAlignment ImageAlign { get; set; } = HorizontalAlignment.Center;

        /// <summary>
        /// Draws only the fill and centered text; border, hover and checked colors and images are
        /// ignored, where Guna paints them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(FillColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public class Guna2PictureBox : PictureBox
    {
        public ControlState ShadowDecoration { get; } = new ControlState();
    }

    public class Guna2TextBox : TextBox
    {
        public int BorderRadius { get; set; }
        /// <summary>
        /// PlaceholderText is kept but never shown in an empty box, unlike Guna.
        /// </summary>
        public string PlaceholderText { get; set; } = "";
        public Size IconLeftSize { get; set; } = new Size(20, 20);
        public ControlState DisabledState { get; } = new ControlState();
        public ControlState FocusedState { get; } = new ControlState();
        public ControlState HoverState { get; } = new ControlState();
        public ControlState ShadowDecoration { get; } = new ControlState();

        public string DefaultText
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class Guna2ControlBox : Control
    {
        public Color FillColor { get; set; } = Color.FromArgb(139, 152, 166);
        public Color IconColor { get; set; } = Color.White;
        public ControlState HoverState { get; } = new ControlState();
        public ControlState ShadowDecoration { get; } = new ControlState();

        public Guna2ControlBox()
        {
            Size = new Size(45, 29);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (var brush = new SolidBrush(FillColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            TextRenderer.DrawText(e.Graphics, "X", Font, ClientRectangle, IconColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            FindForm()?.Close();
        }
    }
}
