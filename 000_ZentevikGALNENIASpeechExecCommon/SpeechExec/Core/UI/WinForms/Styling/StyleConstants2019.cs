using System.Drawing;

namespace SpeechExec.Core.UI.WinForms.Styling
{
    /// <summary>
    /// Colours of the program's 2019 look (status bar, notification window).
    /// </summary>
    public static partial class StyleConstants2019
    {
        public static readonly Color ForeColor = Color.FromArgb(64, 64, 64);
        public static readonly Color BorderColor = Color.FromArgb(204, 204, 204);
        public static readonly Color ErrorForeColorOnLightBackground = Color.FromArgb(192, 0, 0);
        public static readonly Color SuccessForeColorOnLightBackground = Color.FromArgb(0, 128, 0);
    }
}
