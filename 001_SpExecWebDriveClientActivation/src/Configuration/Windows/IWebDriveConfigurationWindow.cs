using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.Configuration.Windows
{
    /// <summary>
    /// Interface for showing WebDrive configuration window
    /// </summary>
    [PublicAPI]
    public interface IWebDriveConfigurationWindow
    {
        /// <summary>
        /// Shows WebDrive configuration window with preset parent window handle
        /// </summary>
        /// <param name="parentWindowHandle">Parent window handle</param>
        /// <returns>True if configuration has been changed, false otherwise</returns>
        bool ShowConfigurationWindow(nint parentWindowHandle);

        /// <summary>
        /// Shows the warning to user about not configured Speech Recognition
        /// </summary>
        /// <param name="warningMessage">Text of warning message</param>
        void ShowWarning(string warningMessage);
    }
}
