using System;
using System.Linq;
using Stubs.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseIdentification;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing
{
    /// <summary>
    /// The licences on the connected USB smart keys (dongles), read and moved through the
    /// smart-key driver. The properties describe the first connected key.
    /// </summary>
    public partial class DongleLicenseManager
    {
        private SmartKey ConnectedKey => SmartKeyDriver.GetConnectedKeys().FirstOrDefault();

        public bool IsDongleConnected => ConnectedKey != null;

        /// <summary>The licence on the connected key; Empty when none is connected.</summary>
        public DongleLicenseState LicenseState
        {
            get
            {
                SmartKey key = ConnectedKey;
                return key == null ? DongleLicenseState.Empty
                    : (DongleLicenseState)Enum.Parse(typeof(DongleLicenseState), key.LicenseState);
            }
        }

        public string SerialNumber => ConnectedKey?.SerialNumber;

        /// <summary>Days left of a 30-day licence on the connected key.</summary>
        public float RemainingDays => ConnectedKey?.RemainingDays ?? 0;

        public bool IsRecoveryDongleConnected(DongleLicenseId licenseId)
        {
            return FindKey(licenseId, key => key.IsRecoveryKey) != null;
        }

        /// <summary>
        /// True when a connected key holds the licence on the key itself or a 30-day one, so that
        /// it can be downloaded to this computer; a crash-recovery download needs a full licence.
        /// </summary>
        public bool IsConnectedDongleAvailableForDownload(DongleLicenseId licenseId, bool bCrashRecovery)
        {
            return FindKey(licenseId, key => key.LicenseState == DongleLicenseState.HardwareFile.ToString() ||
                (!bCrashRecovery && key.LicenseState == DongleLicenseState.Trial.ToString())) != null;
        }

        /// <summary>
        /// Throws ExDongleLicenseNotFound unless a connected key holds a licence for the id; a
        /// 30-day licence that has run out counts as none.
        /// </summary>
        public void CheckLicense(DongleLicenseId licenseId)
        {
            if (FindKey(licenseId, key => key.LicenseState != DongleLicenseState.Empty.ToString() &&
                key.LicenseState != DongleLicenseState.OldDongle.ToString() &&
                !(key.LicenseState == DongleLicenseState.Trial.ToString() && key.RemainingDays <= 0)) == null)
            {
                throw new ExDongleLicenseNotFound(licenseId.ToString());
            }
        }

        /// <summary>Uploads the licence to the key or downloads it from there to this computer.</summary>
        public void TransferLicense(DongleLicenseId licenseId, bool bUpload, bool bCrashRecovery)
        {
            SmartKey key = FindKey(licenseId, k => true);
            if (key == null)
            {
                throw new ExDongleLicenseNotFound(licenseId.ToString());
            }
            SmartKeyDriver.TransferLicense(key.SerialNumber, key.LicenseId, bUpload, bCrashRecovery);
        }

        private static SmartKey FindKey(DongleLicenseId licenseId, Func<SmartKey, bool> condition)
        {
            return SmartKeyDriver.GetConnectedKeys().FirstOrDefault(key => key.LicenseId == licenseId.ToString() && condition(key));
        }
    }
}
