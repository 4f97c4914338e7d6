// Stand-in for the USB smart-key (dongle) driver: no smart key is connected to this machine.
using System;
using System.Collections.Generic;

namespace Stubs.Licensing
{
    /// <summary>A connected smart key and the licence it holds.</summary>
    public partial class SmartKey
    {
        public string SerialNumber { get; set; }
        /// <summary>The id of the licence on the key (DongleLicenseId text).</summary>
        public string LicenseId { get; set; }
        /// <summary>The name of its DongleLicenseState: Empty, Trial, LicenseFile, HardwareFile or OldDongle.</summary>
        public string LicenseState { get; set; }
        public bool IsRecoveryKey { get; set; }
        public float RemainingDays { get; set; }
    }

    public static partial class SmartKeyDriver
    {
        /// <summary>The connected smart keys: none here.</summary>
        public static IList<SmartKey> GetConnectedKeys()
        {
            return new SmartKey[0];
        }

        /// <summary>Moves the licence between the key and this computer; only a connected key can.</summary>
        public static void TransferLicense(string serialNumber, string licenseId, bool toKey, bool crashRecovery)
        {
            throw new InvalidOperationException("No smart key with serial number " + serialNumber + " is connected.");
        }
    }
}
