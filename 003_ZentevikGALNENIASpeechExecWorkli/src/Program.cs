using System;
using System.Configuration;
using System.Windows.Forms;
using SpExec.Common.Environment;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist
{
    /// <summary>
    /// The worklist program's start: the command line, the edition and role of this installation
    /// (appSettings ApplicationLevel and ApplicationRole), the user's settings, the licence check,
    /// the function registry, the cloud and delivery controllers, then the main window and the
    /// device controller that reports to it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        internal static void Main(string[] args)
        {
            WorklistMainClass.CommandLineInfo = new CommandLineInfo(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                ApplicationInfo.I.Level = (ApplicationLevel)Enum.Parse(typeof(ApplicationLevel), ConfigurationManager.AppSettings["ApplicationLevel"]);
                ApplicationInfo.I.Role = (Role)Enum.Parse(typeof(Role), ConfigurationManager.AppSettings["ApplicationRole"]);
                AppType.I.IsAuthor = ApplicationInfo.I.Role == Role.Dictation;

                UserSettController.Initialize();

                // Without a licence the program runs in its trial period; an expired trial or an
                // invalid licence throws, and the worklist is not opened.
                int? trialDaysLeft = checkLicence();
                if (trialDaysLeft != null)
                {
                    FrmTrialInfo.show(null, trialDaysLeft.Value);
                }

                WorklistAppType appType = AppType.I.IsAuthor ? WorklistAppType.Dictation : WorklistAppType.Transcription;

                WebDriveStartup.Initialize();

                FunctionalityController.initialize();
                FunctionalityController.registerAppDependentFunctionalities(appType);
                FunctionalityController.registerRoleDependentFunctionalities(appType, RoleInfo.UserRole);

                DeliveryController.initialize();

                runMainWindow();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                DPMAutoDownloadHelper.deinitialize();
                DPMController.deinitialize();
                DeliveryController.deinitialize();
            }
        }

        /// <summary>
        /// Checks the licence; with a licence key (dongle) the user may request a missing licence
        /// (FrmLicenseRequest) and have it checked again, and is told when the crash-recovery key
        /// provides it. Returns the trial days left, or null with a licence in force.
        /// </summary>
        private static int? checkLicence()
        {
            while (true)
            {
                try
                {
                    int? trialDaysLeft = LicenseController.I.CheckLicenseAtStartup();
                    if (LicensingSettings.StoredLicensingMode == SpeechExecLicenseType.Dongle)
                    {
                        LicenseInfoManager.I.ShowRecoveryLicenseInfo(null);
                    }
                    return trialDaysLeft;
                }
                catch (ExInvalidLicense) when (LicensingSettings.StoredLicensingMode == SpeechExecLicenseType.Dongle)
                {
                    if (!LicenseInfoManager.I.RequestDongleLicense(null))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the main window, starts the device support that reports to it, runs it until the
        /// program ends and deinitializes it.
        /// </summary>
        private static void runMainWindow()
        {
            using (FrmWorkListMain mainForm = new FrmWorkListMain())
            {
                WorklistMainClass.I.NormalMainForm = mainForm;
                WebDriveStartup.storeActivatedAccount();
                MainToolbarController.initialize(mainForm.ToolbarMan);

                // The pocket device's ready notice is handed to the main window's thread, so the
                // device support starts once the window has its handle (a device plugged in before
                // the start reports ready once the window's message loop runs).
                _ = mainForm.Handle;
                DPMController.initialize();
                DPMAutoDownloadHelper.initialize();
                DPMFolderNode.attach(mainForm.DeviceFolderTree);

                mainForm.Initialize();
                mainForm.enableFolderTreeEvents();

                Application.Run(mainForm);

                mainForm.Deinitialize();
            }
        }
    }
}
