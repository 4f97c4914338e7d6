namespace SpeechExec.Core.UI.WinForms.Styling
{
    /// <summary>
    /// The name of the style library the worklist's controls take their look from.
    /// </summary>
    public static partial class StyleConstants
    {
        /// <summary>The style library the controls' StyleLibraryName names.</summary>
        public const string NEWSTYLESET = "NEWSTYLESET";
    }
}
