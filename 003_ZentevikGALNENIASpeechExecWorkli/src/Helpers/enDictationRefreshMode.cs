namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// When the worklist's entries of copied or moved dictations are refreshed: after each file, or
    /// by the caller once the whole operation is done.
    /// </summary>
    internal enum enDictationRefreshMode
    {
        REFRESH_ONE_BY_ONE,
        REFRESH_AT_END,
    }

    /// <summary>Whether a copy creates the target folders that do not exist.</summary>
    internal enum enCopyDictationsCreateTargetFolders
    {
        NO,
        YES,
    }
}
