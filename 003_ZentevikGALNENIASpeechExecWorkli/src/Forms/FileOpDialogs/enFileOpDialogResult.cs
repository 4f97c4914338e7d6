namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs
{
    /// <summary>
    /// The answer to the overwrite question of a file operation; the ALL answers hold for the rest
    /// of a multi-file operation.
    /// </summary>
    public enum enFileOpDialogResult
    {
        YES,
        YES_ALL,
        NO,
        NO_ALL,
        CANCEL,
    }
}
