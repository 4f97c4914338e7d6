namespace SpeechExec.Core.UI.Resources.FontAwesomeUtilities
{
    /// <summary>
    /// Helpers for the icon font of the user interface.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
