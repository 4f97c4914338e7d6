namespace SpeechExec.Core.WinAPI.SE
{
    /// <summary>
    /// Windows API functions of the SpeechExec programs.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
