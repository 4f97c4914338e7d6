namespace Zentevik.GALNENIA.SpeechExec.AudioManager.Domain.Configuration
{
    /// <summary>
    /// Device configuration types of the audio manager.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
