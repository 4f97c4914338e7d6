namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue
{
    /// <summary>Whether the user is asked before running uploads are cancelled (Yes is the default answer).</summary>
    internal enum UploadQueueCancelOption
    {
        DoNotShowWarning,
        ShowWarningWithYesAsDefault
    }
}
