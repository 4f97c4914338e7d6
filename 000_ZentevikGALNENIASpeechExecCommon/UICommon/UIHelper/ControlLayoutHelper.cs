using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Lays out a row of dialog buttons after their texts have been set (e.g. translated).
    /// </summary>
    public static partial class ControlLayoutHelper
    {
        private const int ButtonTextPadding = 20;
        private const int ButtonGap = 6;

        /// <summary>
        /// bResize: every button gets the width of the widest text (at least its own width).
        /// bReposition: the buttons are placed side by side, in the given order, ending at the right
        /// edge of the rightmost of them.
        /// </summary>
        public static void AutoRepositionAndResizeButtons(bool bResize, bool bReposition, params Control[] buttons)
        {
            Control[] visible = buttons.Where(b => b != null && b.Visible).ToArray();

            if (visible.Length == 0)
            {
                return;
            }

            if (bResize)
            {
                int width = visible.Max(b => Math.Max(b.Width, TextRenderer.MeasureText(b.Text, b.Font).Width + ButtonTextPadding));

                foreach (Control b in visible)
                {
                    b.Width = width;
                }
            }

            if (bReposition)
            {
                int right = visible.Max(b => b.Right);

                for (int i = visible.Length - 1; i >= 0; i--)
                {
                    visible[i].Left = right - visible[i].Width;
                    right = visible[i].Left - ButtonGap;
                }
            }
        }
    }
}
