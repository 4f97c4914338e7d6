namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// The panes of the main window that can be shown and hidden; the name is the pane's key.
    /// </summary>
    internal enum WorklistPanelType
    {
        FolderTree,
        UploadQueue
    }
}
