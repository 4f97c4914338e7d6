namespace Zentevik.GALNENIA.SpeechExec.Common.IDs
{
    /// <summary>
    /// The jobs of the worklist's folders: AUTH_* are the author's, TRAN_* and
    /// TRANSCRIBE_FINISHED_FOLDER the transcriptionist's, the inbox is both roles'.
    /// </summary>
    public enum FolderType
    {
        INBOX_FOLDER,
        AUTH_FINISH_FOLDER,
        AUTH_SUSPENDED_FOLDER,
        AUTH_ARCHIVE_FOLDER,
        TRAN_PENDING_FOLDER,
        TRAN_SUSPENDED_FOLDER,
        TRANSCRIBE_FINISHED_FOLDER,
        TRAN_ARCHIVE_FOLDER
    }
}
