namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
    /// <summary>The working style the settings are shown for.</summary>
    public enum SettingsWorkingStyleEnum
    {
        Standard
    }
}
