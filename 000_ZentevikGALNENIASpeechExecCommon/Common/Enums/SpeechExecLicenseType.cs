namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
    /// <summary>
    /// The licensing modes; the one in force is kept in LicensingSettings.StoredLicensingMode.
    /// </summary>
    public enum SpeechExecLicenseType
    {
        /// <summary>No licence yet: the program runs in its trial period.</summary>
        Trial = 0,
        /// <summary>A product key activated with the licence server.</summary>
        SmartLicense = 1,
        /// <summary>The licence of the cloud account.</summary>
        Cloud = 2,
        /// <summary>A licence on a USB smart key (dongle).</summary>
        Dongle = 3,
        /// <summary>A licence served by the enterprise licence server.</summary>
        EnterpriseServer = 4
    }
}
