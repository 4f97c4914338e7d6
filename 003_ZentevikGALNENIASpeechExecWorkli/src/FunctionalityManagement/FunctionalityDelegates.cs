namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// A handler of a plain command.
    /// </summary>
    internal delegate void DelVoidFunctionality();

    /// <summary>
    /// A handler of an audio feature; the ID carries the feature and its step.
    /// </summary>
    internal delegate void DelAudioFunctionality(FunctionalityID funcID);

    /// <summary>
    /// A handler of an adaptive playback key; the ID carries the seconds.
    /// </summary>
    internal delegate void DelAdaptivePBFunctionality(FunctionalityID funcID);

    internal delegate void DelFunctionalityEnabledChanged(FunctionalityID funcID, bool bNewEnabledState);
    internal delegate void DelFunctionalityLockedChanged(FunctionalityID funcID, bool bNewLockedState);
    internal delegate void DelFunctionalityAdded(FunctionalityID funcID);
    internal delegate void DelFunctionalityRemoved(FunctionalityID funcID);
}
