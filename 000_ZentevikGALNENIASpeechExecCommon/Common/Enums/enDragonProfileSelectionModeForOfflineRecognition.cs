namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
    /// <summary>
    /// Which Dragon profile the offline speech recognition uses; the value of the setting
    /// SR_DragonProfileSelectionModeForOfflineRecognition (-1 while not set).
    /// </summary>
    public enum enDragonProfileSelectionModeForOfflineRecognition
    {
        ProfileLastUsedInTextType = 0,
        ManuallySelectedDragonProfile = 1
    }
}
