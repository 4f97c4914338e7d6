namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive
{
    /// <summary>The cloud client's state in this run of the worklist.</summary>
    internal sealed class WebDriveFunctionality
    {
        internal static WebDriveFunctionality I { get; } = new WebDriveFunctionality();

        /// <summary>Whether the start has activated a cloud account (then the user is told so).</summary>
        internal bool ActivatedDuringStartup { get; set; }
    }
}
