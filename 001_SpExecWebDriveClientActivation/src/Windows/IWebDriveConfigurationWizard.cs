using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.Windows
{
    /// <summary>
    /// Interface for showing WebDrive configuration wizard
    /// </summary>
    [PublicAPI]
    public interface IWebDriveConfigurationWizard
    {
        /// <summary>
        /// Shows SpeechLive configuration wizard window
        /// </summary>
        void ShowConfigurationWizard(nint parentWindowHandle);
    }
}
