using System;
using System.IO;
using Stubs.Licensing;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient.Exceptions;

namespace Tests.Licensing
{
    /// <summary>
    /// The licence check at start and the requests to the licence server, each on a settings
    /// file of its own, as on a fresh install. The dates are the ones each test passes.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        private static readonly DateTime FirstStart = new DateTime(2024, 3, 1, 9, 30, 0);
        private readonly string m_previousSettingsFile = LicensingSettings.SettingsFilePath;

        public LicensingTests()
        {
            LicensingSettings.SettingsFilePath = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid(), "LicensingSettings.txt");
        }

        public void Dispose()
        {
            string folder = Path.GetDirectoryName(LicensingSettings.SettingsFilePath);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            LicensingSettings.SettingsFilePath = m_previousSettingsFile;
        }

        [Fact]
        public void AFreshInstallStartsInTrialWithTheFullPeriodLeft()
        {
            Assert.Equal(LicenseController.TrialPeriodDays, LicenseController.I.CheckLicenseAtStartup(FirstStart));
            Assert.Equal(SpeechExecLicenseType.Trial, LicensingSettings.StoredLicensingMode);
            // The period counts from the first start, kept in the settings file.
            Assert.Equal(10, LicenseController.I.CheckLicenseAtStartup(FirstStart.AddDays(20)));
            // A clock set back during the trial gives no days back.
            Assert.Equal(10, LicenseController.I.CheckLicenseAtStartup(FirstStart));
            Assert.Equal(1, LicenseController.I.CheckLicenseAtStartup(FirstStart.AddDays(29)));
        }

        [Fact]
        public void ATrialPastItsEndIsRefusedAtStartAndStaysRefused()
        {
            LicenseController.I.CheckLicenseAtStartup(FirstStart);
            Assert.Throws<ExTrialPeriodExpired>(() => LicenseController.I.CheckLicenseAtStartup(FirstStart.AddDays(30)));
            // Setting the clock back does not bring the trial back.
            Assert.Throws<ExTrialPeriodExpired>(() => LicenseController.I.CheckLicenseAtStartup(FirstStart.AddDays(1)));
        }

        [Fact]
        public void AProductKeyTheLicenseServerRefusesIsReportedAndLeavesTheTrial()
        {
            Assert.Throws<ExLicenseRequestRefused>(() => LicenseController.I.ActivateProductKey("7K2QD-9XW4M-PL3TB-HV8RC-Y6JNF"));
            string requestCode = LicenseController.I.GetOfflineRequestCode("7K2QD-9XW4M-PL3TB-HV8RC-Y6JNF");
            Assert.Throws<ExLicenseRequestRefused>(() => LicenseController.I.ActivateOffline("7K2QD-9XW4M-PL3TB-HV8RC-Y6JNF", requestCode));
            Assert.Equal(SpeechExecLicenseType.Trial, LicensingSettings.StoredLicensingMode);
        }

        [Fact]
        public void ALicensingModeWrittenToTheSettingsDoesNotPassTheStart()
        {
            LicensingSettings.StoredLicensingMode = SpeechExecLicenseType.SmartLicense;
            var invalid = Assert.Throws<ExInvalidLicense>(() => LicenseController.I.CheckLicenseAtStartup(FirstStart));
            Assert.IsType<ExLicenseRequestRefused>(invalid.InnerException);

            // No smart key is connected.
            LicensingSettings.StoredLicensingMode = SpeechExecLicenseType.Dongle;
            invalid = Assert.Throws<ExInvalidLicense>(() => LicenseController.I.CheckLicenseAtStartup(FirstStart));
            Assert.IsType<ExDongleLicenseNotFound>(invalid.InnerException);

            // A key whose 30-day licence has run out is refused like a key without a licence.
            var key = new SmartKey { SerialNumber = "SK-1", LicenseId = EntLicHelper.GetRequestableLicenseId().ToString(), LicenseState = "Trial" };
            SmartKeyDriver.ConnectedKeys.Add(key);
            try
            {
                invalid = Assert.Throws<ExInvalidLicense>(() => LicenseController.I.CheckLicenseAtStartup(FirstStart));
                Assert.IsType<ExDongleLicenseNotFound>(invalid.InnerException);
                key.RemainingDays = 12;
                Assert.Null(LicenseController.I.CheckLicenseAtStartup(FirstStart));
            }
            finally
            {
                SmartKeyDriver.ConnectedKeys.Clear();
            }
        }
    }
}
