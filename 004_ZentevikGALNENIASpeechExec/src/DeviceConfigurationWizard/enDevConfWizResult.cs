namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    /// <summary>
    /// Outcome of a device wizard operation.
    /// </summary>
    public enum enDevConfWizResult
    {
        Success,
        Error,
        Cancelled,
        NoDeviceConnected,
        TooManyDevicesConnected,
        /// <summary>
        /// The connected device is of a model the wizard does not know.
        /// </summary>
        UnknownLFHNumber,
        /// <summary>
        /// The connected foot control is of another make.
        /// </summary>
        VECDeviceConnected,
        WirelessOutOfRange
    }
}
