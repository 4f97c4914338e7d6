namespace Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings
{
    /// <summary>
    /// The dictation being worked on: the working copy and the original it was made from. Kept
    /// while the player has it open, so that it can be recovered after a crash.
    /// </summary>
    public partial class LastFileInfo
    {
        public LastFileInfo(string workFileSpec, string origFileSpec)
        {
            WorkFileSpec = workFileSpec;
            OrigFileSpec = origFileSpec;
        }

        public string WorkFileSpec { get; }

        public string OrigFileSpec { get; }
    }
}
