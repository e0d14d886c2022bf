/*
 * Hosts a borderless TextBox beside an optional PictureBox icon and draws its own one-pixel
 * border. LayoutParts places both parts whenever the icon, its visibility or the size changes, and
 * OnPaint draws the border. The error style borrows the inner box to show a message. While it is
 * on, the chosen colour and masking stay in fields but are not applied, Text reads as empty and
 * the border is red. Entering the box or setting Text restores them and empties the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElmeRen.ControlBase
{
    /// <summary>
    /// A text box with an optional icon on its left, a coloured border, and an error style that
    /// shows a message in red until the user enters the box.
    /// </summary>
    public class ABTextBox : UserControl
    {
        private PictureBox m_iconBox;
        private TextBox m_textBox;
        /// <summary>
        /// Alpha 0, the default Transparent, makes OnPaint skip the border.
        /// </summary>
        private Color m_borderColor = Color.Transparent;
        /// <summary>
        /// This is the colour to restore after the error style, which shows red instead.
        /// </summary>
        private Color m_textForeColor = Color.Black;
        private bool m_showIcon = true;
        /// <summary>
        /// The wanted masking is kept apart from the inner box's PasswordChar, because the error
        /// style unmasks the box.
        /// </summary>
        private bool m_isPasswordBox;
        private bool m_isErrorStyle;

        public ABTextBox()
        {
            // ResizeRedraw repaints the whole control on resize, so the border follows the new
            // edges.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            m_iconBox = new PictureBox();
            m_iconBox.SizeMode = PictureBoxSizeMode.AutoSize;
            m_iconBox.BackColor = Color.Transparent;
            m_textBox = new TextBox();
            m_textBox.BorderStyle = BorderStyle.None;
            // Entering the box ends the error style, so the message disappears once the user
            // clicks or tabs in.
            m_textBox.Enter += new EventHandler(textBox_Enter);
            Controls.Add(m_iconBox);
            Controls.Add(m_textBox);
            LayoutParts();
        }

        public Image ControlIcon
        {
            get { return m_iconBox.Image; }
            set { m_iconBox.Image = value; LayoutParts(); }
        }

        public bool ShowIcon
        {
            get { return m_showIcon; }
            set { m_showIcon = value; LayoutParts(); }
        }

        /// <summary>
        /// The size of the whole control; the icon and the text box are laid out inside it.
        /// </summary>
        public Size ControlSize
        {
            get { return Size; }
            set { Size = value; LayoutParts(); }
        }

        public Color TextBackColor
        {
            get { return m_textBox.BackColor; }
            set { m_textBox.BackColor = value; }
        }

        public Color TextForeColor
        {
            get { return m_textForeColor; }
            set
            {
                m_textForeColor = value;
                // During the error style the colour is only stored; ClearErrorStyle applies it
                // later.
                if (!m_isErrorStyle)
                    m_textBox.ForeColor = value;
            }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        public bool IsPasswordBox
        {
            get { return m_isPasswordBox; }
            set
            {
                m_isPasswordBox = value;
                if (!m_isErrorStyle)
                    m_textBox.PasswordChar = value ? '*' : '\0';
            }
        }

        /// <summary>
        /// The typed text; empty while the error style shows.
        /// </summary>
        public override string Text
        {
            // During the error style the box holds the message, so callers see empty text rather
            // than the message.
            get { return m_isErrorStyle ? string.Empty : m_textBox.Text; }
            set
            {
                // Clearing must come first, because ClearErrorStyle empties the box and would wipe
                // the new text.
                ClearErrorStyle();
                m_textBox.Text = value;
            }
        }

        /// <summary>
        /// Shows the message in the box in red, unmasked, with a red border.
        /// </summary>
        public void SetErrorStyle(string message)
        {
            m_isErrorStyle = true;
            m_textBox.PasswordChar = '\0';
            m_textBox.ForeColor = Color.Red;
            m_textBox.Text = message;
            Invalidate();
        }

        private void ClearErrorStyle()
        {
            // Without the error style nothing changes, so a later Enter keeps the typed text.
            if (m_isErrorStyle)
            {
                m_isErrorStyle = false;
                m_textBox.Text = string.Empty;
                m_textBox.ForeColor = m_textForeColor;
                m_textBox.PasswordChar = m_isPasswordBox ? '*' : '\0';
                Invalidate();
            }
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            ClearErrorStyle();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        private void LayoutParts()
        {
            // LayoutParts can be reached through OnResize before the constructor creates the
            // parts. Checking m_textBox also covers m_iconBox, which is created first.
            if (m_textBox == null)
                return;
            int left = 4;
            bool showIcon = m_showIcon && m_iconBox.Image != null;
            m_iconBox.Visible = showIcon;
            if (showIcon)
            {
                // The icon is centred vertically: a 16-pixel icon in a 24-pixel control sits at y
                // 4, and its Right of 18 puts the text at x 22.
                m_iconBox.Location = new Point(2, (Height - m_iconBox.Height) / 2);
                left = m_iconBox.Right + 4;
            }
            m_textBox.Location = new Point(left, (Height - m_textBox.Height) / 2);
            // A 4-pixel right margin is kept, and the width is clamped at 0: a control 20 wide
            // with left 22 gives 0, not -6.
            m_textBox.Width = Math.Max(0, Width - left - 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color border = m_isErrorStyle ? Color.Red : m_borderColor;
            if (border.A != 0)
            {
                using (Pen pen = new Pen(border))
                {
                    // Width-1 and Height-1 keep the right and bottom lines of a one-pixel pen
                    // inside the control.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
