namespace Zentevik.GALNENIA.SpeechExec.Recorder.Types
{
    /// <summary>How the player/recorder window is shown.</summary>
    public enum enUIMode
    {
        Standard,
        Compact,
    }
}
