namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// How the local work folder is emptied: the dictations whose folder is known are moved after
    /// the user agreed (AskBeforeMovingDictations), or the user picks every folder in the manual
    /// synchronization dialog, the known ones preset (AlwaysShowFolderChoosingDialog).
    /// </summary>
    internal enum SynchronizationType
    {
        AskBeforeMovingDictations,
        AlwaysShowFolderChoosingDialog
    }
}
