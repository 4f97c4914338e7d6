using System;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing
{
    /// <summary>
    /// Checks the licence by the licensing mode stored in the settings, and asks the licence
    /// server for activations. Without a licence the program runs TrialPeriodDays days from its
    /// first start. One instance (I) serves the program; the dictation layer hands it out as
    /// EnterpriseLicensing.
    /// </summary>
    public partial class LicenseController
    {
        public const int TrialPeriodDays = 30;

        private readonly LicenseServerClient m_licenseServerClient = new LicenseServerClient();

        public static LicenseController I => ObjectFactory.GetInstance<LicenseController>();

        public DongleLicenseManager DongleLicenseManager { get; } = new DongleLicenseManager();

        /// <summary>The check at start, on today's date; see CheckLicenseAtStartup(DateTime).</summary>
        public int? CheckLicenseAtStartup()
        {
            return CheckLicenseAtStartup(DateTime.Now);
        }

        /// <summary>
        /// Returns the trial days left, or null when a licence is in force. Throws
        /// ExTrialPeriodExpired when the trial has run out, and ExInvalidLicense when the smart key
        /// or the licence server does not confirm the stored licence.
        /// </summary>
        public int? CheckLicenseAtStartup(DateTime now)
        {
            SpeechExecLicenseType mode = LicensingSettings.StoredLicensingMode;
            if (mode == SpeechExecLicenseType.Trial)
            {
                int remainingDays = GetRemainingTrialDays(now);
                if (remainingDays <= 0)
                {
                    throw new ExTrialPeriodExpired();
                }
                return remainingDays;
            }
            try
            {
                if (mode == SpeechExecLicenseType.Dongle)
                {
                    DongleLicenseManager.CheckLicense(EntLicHelper.GetRequestableLicenseId());
                }
                else
                {
                    m_licenseServerClient.ValidateLicense(mode);
                }
            }
            catch (Exception ex) when (ex is DongleBaseException || ex is ExLicenseRequestRefused)
            {
                throw new ExInvalidLicense(ex);
            }
            return null;
        }

        /// <summary>
        /// The trial days left on the given day. The first call starts the trial; a clock set back
        /// adds no days, and once run out the trial stays run out.
        /// </summary>
        public int GetRemainingTrialDays(DateTime now)
        {
            if (LicensingSettings.IsTrialExpired)
            {
                return 0;
            }
            DateTime? startDate = LicensingSettings.TrialStartDate;
            if (startDate == null)
            {
                LicensingSettings.TrialStartDate = now.Date;
                return TrialPeriodDays;
            }
            // The days count to the later of today and the latest day seen, so they never grow.
            DateTime lastSeen = LicensingSettings.TrialLastSeenDate ?? startDate.Value;
            DateTime countedDay = now.Date > lastSeen ? now.Date : lastSeen;
            LicensingSettings.TrialLastSeenDate = countedDay;
            int remainingDays = TrialPeriodDays - Math.Max(0, (int)(countedDay - startDate.Value).TotalDays);
            if (remainingDays <= 0)
            {
                LicensingSettings.IsTrialExpired = true;
                return 0;
            }
            return remainingDays;
        }

        /// <summary>
        /// Activates the product key online. Once the server accepts, the licensing mode becomes
        /// SmartLicense; returns the activations left for the key.
        /// </summary>
        public int ActivateProductKey(string productKey)
        {
            int remainingActivations = m_licenseServerClient.Activate(productKey);
            LicensingSettings.StoredLicensingMode = SpeechExecLicenseType.SmartLicense;
            return remainingActivations;
        }

        /// <summary>The request code that the activation website asks for.</summary>
        public string GetOfflineRequestCode(string productKey)
        {
            return m_licenseServerClient.CreateRequestCode(productKey);
        }

        /// <summary>Activates with the website's response code, like ActivateProductKey.</summary>
        public int ActivateOffline(string productKey, string responseCode)
        {
            int remainingActivations = m_licenseServerClient.ActivateOffline(productKey, responseCode);
            LicensingSettings.StoredLicensingMode = SpeechExecLicenseType.SmartLicense;
            return remainingActivations;
        }

        public void RegisterLicense(string productKey, string name, string email, string company)
        {
            m_licenseServerClient.Register(productKey, name, email, company);
        }
    }
}
