namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.ViewModels
{
    /// <summary>
    /// View models of the device configuration wizard.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
