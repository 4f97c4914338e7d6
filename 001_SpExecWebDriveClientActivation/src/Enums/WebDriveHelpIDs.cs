using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.Enums
{
    /// <summary>
    /// Context help topic identifiers
    /// </summary>
    [PublicAPI]
    public static class WebDriveHelpIDs
    {
        /// <summary>
        /// Help topic identifier for WebDrive activation page in configuration wizard
        /// </summary>
        public const int WebDriveActivation = 136;

        /// <summary>
        /// Help topic identifier for WebDrive change account page in configuration wizard
        /// </summary>
        public const int WebDriveChangeAccount = 137;

        /// <summary>
        /// Help topic identifier for WebDrive settings page
        /// </summary>
        public const int WebDriveSettings = 138;
    }
}
