using System.Drawing;

namespace SpeechExec.Core.UI.WinForms.Styling
{
    /// <summary>
    /// Colours of the program's look, and the name of the style library its controls take their look from.
    /// </summary>
    public static partial class StyleConstants
    {
        public static readonly Color DefaultWindowBackgroundColor = Color.FromArgb(230, 242, 251);
        public static readonly Color DefaultForeColor = Color.FromArgb(42, 90, 125);

        /// <summary>The style library the controls' StyleLibraryName names.</summary>
        public const string NEWSTYLESET = "NEWSTYLESET";
    }
}
