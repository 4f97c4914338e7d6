using System.Drawing;

namespace SpeechExec.Core.UI.WinForms.Styling
{
    /// <summary>
    /// Colours of the program's look.
    /// </summary>
    public static partial class StyleConstants
    {
        public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);
    }
}
