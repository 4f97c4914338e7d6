/*
 * Builds a borderless, topmost notification window that stays out of the taskbar. Its title bar is
 * laid out with fixed pixel bounds in the constructor: an icon, a title label and two glyph
 * buttons drawn at run time. OnLoad puts the window at the lower right of the primary screen's
 * working area with MaxTransparency opacity. When AutomaticallyClose is set, OnLoad also starts
 * one timer that first waits and then fades the window step by step until the window closes
 * itself. The nested NotifyButtonPanel draws a frame while the mouse is over it; the close button
 * closes the form and the other button forwards its clicks as ContextMenuButtonClick, with the
 * form as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NotificationDialogs
{
    /// <summary>
    /// A borderless pop-up at the lower right of the screen with a title bar (icon, title, context-menu and close
    /// buttons). It shows at MaxTransparency opacity; with AutomaticallyClose it starts fading ShowBeforeFadeOut ms
    /// after it appeared, one step every FadeOutStep ms, is gone after FadeOutDuration ms and closes.
    /// </summary>
    public class FrmNotifyWindowBase : FrmBase
    {
        /// <summary>
        /// The title-bar controls are protected, so derived windows can reach them; their bounds
        /// put the close button at x 278 to 294 of a 300-pixel-wide title bar.
        /// </summary>
        protected Panel panTitleBar;
        protected PictureBox pictIcon;
        protected Label lblTitle;
        protected NotifyButtonPanel panContextMenuButton;
        protected NotifyButtonPanel panCloseButton;

        /// <summary>
        /// One timer serves both phases: its first tick ends the display time and every later tick
        /// is a fade step, with m_bFading telling which phase it is in. The timer is disposed in
        /// Dispose because it is not added to a components container.
        /// </summary>
        private readonly Timer m_timFade = new Timer();
        private bool m_bFading;

        public event EventHandler ContextMenuButtonClick;

        public FrmNotifyWindowBase()
        {
            panTitleBar = new Panel();
            panTitleBar.Name = "panTitleBar";
            panTitleBar.Bounds = new Rectangle(0, 0, 300, 28);
            panTitleBar.BackColor = SystemColors.GradientInactiveCaption;

            pictIcon = new PictureBox();
            pictIcon.Name = "pictIcon";
            pictIcon.Bounds = new Rectangle(4, 4, 20, 20);
            pictIcon.SizeMode = PictureBoxSizeMode.Zoom;
            pictIcon.BackColor = panTitleBar.BackColor;

            lblTitle = new Label();
            lblTitle.Name = "lblTitle";
            lblTitle.Bounds = new Rectangle(28, 6, 224, 16);
            lblTitle.BackColor = panTitleBar.BackColor;

            // Each button gets its own freshly drawn 16 x 16 bitmap as its background image.
            panContextMenuButton = new NotifyButtonPanel(drawButtonImage(false));
            panContextMenuButton.Name = "panContextMenuButton";
            panContextMenuButton.Bounds = new Rectangle(256, 6, 16, 16);
            panContextMenuButton.BackColor = panTitleBar.BackColor;
            // The form, not the panel, is passed as sender; the click's EventArgs are passed on
            // unchanged.
            panContextMenuButton.Click += (s, e) => { if (ContextMenuButtonClick != null) ContextMenuButtonClick(this, e); };

            panCloseButton = new NotifyButtonPanel(drawButtonImage(true));
            panCloseButton.Name = "panCloseButton";
            panCloseButton.Bounds = new Rectangle(278, 6, 16, 16);
            panCloseButton.BackColor = panTitleBar.BackColor;
            panCloseButton.Click += (s, e) => Close();

            // The first control in a Controls collection is frontmost, so the title-bar panel,
            // added last, lies behind the icon, label and buttons that overlap it.
            Controls.AddRange(new Control[] { panCloseButton, panContextMenuButton, lblTitle, pictIcon, panTitleBar });

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            // With a manual start position Windows does not place the form itself, so the Location
            // set in OnLoad is used.
            StartPosition = FormStartPosition.Manual;

            m_timFade.Tick += onFadeTimerTick;
        }

        [Browsable(false)]
        public Image Image
        {
            get { return pictIcon.Image; }
            set { pictIcon.Image = value; }
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public bool AutomaticallyClose { get; set; }

        /// <summary>Milliseconds the window is shown before it fades.</summary>
        public int ShowBeforeFadeOut { get; set; } = 5000;

        /// <summary>Milliseconds the fading takes.</summary>
        public double FadeOutDuration { get; set; } = 1000;

        /// <summary>Milliseconds between two fading steps.</summary>
        public int FadeOutStep { get; set; } = 10;

        /// <summary>The opacity the window is shown with.</summary>
        public double MaxTransparency { get; set; } = 1.0;

        protected override void OnLoad(EventArgs e)
        {
            // WorkingArea leaves out the taskbar, so the window sits against it. For example, a
            // 300 x 120 form on a 1920 x 1040 working area at the origin lands at (1620, 920).
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(workingArea.Right - Width, workingArea.Bottom - Height);
            Opacity = MaxTransparency;

            // Location and opacity are set before base.OnLoad raises Load, so Load handlers can
            // still change them.
            base.OnLoad(e);

            if (AutomaticallyClose)
            {
                // A Windows Forms timer rejects an interval below 1, so a zero or negative setting
                // becomes 1 ms.
                m_timFade.Interval = Math.Max(1, ShowBeforeFadeOut);
                m_timFade.Start();
            }
        }

        private void onFadeTimerTick(object sender, EventArgs e)
        {
            // The first tick only marks the end of the display time and switches to the fade
            // interval; opacity starts dropping one step later.
            if (!m_bFading)
            {
                m_bFading = true;
                m_timFade.Interval = Math.Max(1, FadeOutStep);
                return;
            }

            // Each step removes MaxTransparency * FadeOutStep / FadeOutDuration, so the fade takes
            // about FadeOutDuration ms whatever the start opacity. With 1.0, 10 and 1000 the
            // window loses 0.01 per tick and closes after about 100 ticks. A duration below 1
            // counts as 1.
            double dOpacity = Opacity - MaxTransparency * FadeOutStep / Math.Max(1.0, FadeOutDuration);
            if (dOpacity <= 0)
            {
                // The timer is stopped before Close, so no further tick runs against the closing
                // form.
                m_timFade.Stop();
                Close();
                return;
            }
            Opacity = dOpacity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timFade.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>A 16 x 16 glyph: a cross for close, a down arrow for the context menu.</summary>
        private static Bitmap drawButtonImage(bool bClose)
        {
            // Both glyphs use the system ControlText color: a 2-pixel pen draws the cross as two
            // diagonals between (4,4) and (11,11), and the arrow is a filled triangle with its tip
            // at (8,11).
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(SystemColors.ControlText, 2))
            {
                if (bClose)
                {
                    g.DrawLine(pen, 4, 4, 11, 11);
                    g.DrawLine(pen, 11, 4, 4, 11);
                }
                else
                {
                    g.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(4, 6), new Point(12, 6), new Point(8, 11) });
                }
            }
            return bmp;
        }

        /// <summary>
        /// A flat image button of the title bar: framed while the mouse is over it.
        /// </summary>
        public class NotifyButtonPanel : Panel
        {
            /// <summary>
            /// True while the mouse is over the button; OnPaintBackground reads it.
            /// </summary>
            private bool m_bHot;

            public NotifyButtonPanel(Image image)
            {
                BackgroundImage = image;
                BackgroundImageLayout = ImageLayout.Center;
                Cursor = Cursors.Hand;
            }

            /// <summary>Shows the button as not hovered again (e.g. after its menu has closed).</summary>
            public void ResetAndRedraw()
            {
                m_bHot = false;
                Invalidate();
            }

            protected override void OnMouseEnter(EventArgs e)
            {
                m_bHot = true;
                // Invalidate forces a repaint, so the frame appears at once.
                Invalidate();
                base.OnMouseEnter(e);
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                ResetAndRedraw();
                base.OnMouseLeave(e);
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
                // The frame is drawn after the base has painted the background image, as a
                // one-pixel solid Highlight border around the client area.
                base.OnPaintBackground(e);
                if (m_bHot)
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
            }
        }
    }
}
