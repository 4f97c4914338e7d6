// Stand-in for Infragistics.Win.UltraWinProgressBar.UltraProgressBar, a WinForms control that draws the bar and its text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// Shows how far Value is between Minimum and Maximum as a filled bar, with the Text written in
    /// the middle.
    /// </summary>
    public partial class UltraProgressBar : Control
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;

        public UltraProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// These theme, border-free style and style-library settings are only stored here; painting
        /// reads BorderStyle alone, while the library applies all of them to the control's look.
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }

        public ProgressBarStyle Style { get; set; }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; _maximum = Math.Max(_maximum, value); Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; _minimum = Math.Min(_minimum, value); Value = _value; }
        }

        /// <summary>The position, kept between Minimum and Maximum.</summary>
        public int Value
        {
            get { return _value; }
            set { _value = Math.Max(_minimum, Math.Min(_maximum, value)); Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            e.Graphics.Clear(BackColor);

            int range = _maximum - _minimum;
            int filled = range <= 0 ? 0 : (int)((long)(bounds.Width - 2) * (_value - _minimum) / range);

            e.Graphics.FillRectangle(SystemBrushes.Highlight, 1, 1, filled, bounds.Height - 2);

            if (BorderStyle != UIElementBorderStyle.None)
                ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            TextRenderer.DrawText(e.Graphics, Text, Font, bounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    public enum ProgressBarStyle { Default, Continuous }
}
