// Stand-in for the USB smart-key (dongle) driver: no smart key is connected to this machine;
// only a test connects one.
using System;
using System.Collections.Generic;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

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
        /// <summary>The keys a test has connected; none otherwise.</summary>
        internal static readonly List<SmartKey> ConnectedKeys = new List<SmartKey>();

        /// <summary>The connected smart keys.</summary>
        public static IList<SmartKey> GetConnectedKeys()
        {
            return ConnectedKeys.ToArray();
        }

        /// <summary>
        /// Moves the licence between the key and this computer; only a connected key can. The key
        /// then holds it (HardwareFile) or names the licence file on the computer (LicenseFile).
        /// </summary>
        public static void TransferLicense(string serialNumber, string licenseId, bool toKey, bool crashRecovery)
        {
            SmartKey key = ConnectedKeys.Find(k => k.SerialNumber == serialNumber && k.LicenseId == licenseId);
            if (key == null)
                throw new InvalidOperationException("No smart key with serial number " + serialNumber + " is connected.");
            key.LicenseState = toKey ? "HardwareFile" : "LicenseFile";
        }
    }
}
