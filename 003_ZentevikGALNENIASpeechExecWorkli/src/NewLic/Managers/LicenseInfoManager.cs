using System;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers
{
    /// <summary>
    /// Shows the licence information of the stored licensing mode (Help, Licensing) and leads the
    /// smart-key (dongle) licence dialogs: information and transfer, licence request, and the
    /// recovery licence notice.
    /// </summary>
    internal partial class LicenseInfoManager
    {
        public static LicenseInfoManager I => ObjectFactory.GetInstance<LicenseInfoManager>();

        private static DongleLicenseManager DongleLicenseManager => LicenseController.I.DongleLicenseManager;

        /// <summary>
        /// FrmLicenseInfo for a smart-key or licence-server licence, WndLicenseInfo for a product
        /// key or cloud licence, and the startup activation window during the trial.
        /// </summary>
        public void ShowLicenseInfo(IWin32Window owner)
        {
            Trace.LogEnter(nameof(LicenseInfoManager), nameof(ShowLicenseInfo));
            switch (LicensingSettings.StoredLicensingMode)
            {
                case SpeechExecLicenseType.Trial:
                    ActivationManager.I.ShowStartupActivation(LicenseController.I.GetRemainingTrialDays(DateTime.Now));
                    break;
                case SpeechExecLicenseType.Dongle:
                case SpeechExecLicenseType.EnterpriseServer:
                    using (FrmLicenseInfo frm = new FrmLicenseInfo())
                    {
                        SetDongleLicenseInfo(frm);
                        frm.TransferLicense += (bUpload, bCrashRecovery) =>
                        {
                            TransferLicense(bUpload, bCrashRecovery);
                            SetDongleLicenseInfo(frm);
                        };
                        frm.ShowDialog(owner);
                    }
                    break;
                default:
                    new WndLicenseInfo(new LicInfoWindowVM()).ShowDialog(owner != null ? owner.Handle : IntPtr.Zero);
                    break;
            }
        }

        public void ShowProductInfo(ProductInfoVM productInfoVM)
        {
            new WndProductInfo(productInfoVM).ShowDialog();
        }

        public void ShowProductKeyModifier(string productKey)
        {
            new WndProductKeyModifier(new ProductKeyModifierVM(productKey)).ShowDialog();
        }

        /// <summary>
        /// No smart key licence found: FrmLicenseRequest offers a retry, or the download of a
        /// 30-day crash-recovery licence from a connected key. True when the user asks to retry
        /// or a licence was downloaded.
        /// </summary>
        public bool RequestDongleLicense(IWin32Window owner)
        {
            Trace.LogEnter(nameof(LicenseInfoManager), nameof(RequestDongleLicense));
            using (FrmLicenseRequest frm = new FrmLicenseRequest())
            {
                frm.DownloadLicense += TransferLicense;
                return frm.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// While the recovery smart key provides the licence, FrmRecoveryLicense says so, until
        /// the user asks not to be shown it again.
        /// </summary>
        public void ShowRecoveryLicenseInfo(IWin32Window owner)
        {
            if (DongleLicenseManager.IsRecoveryDongleConnected(EntLicHelper.GetRequestableLicenseId()) &&
                !UserSettController.QuickAccess.WL_DoNotShowRecoveryLicenseInfoAgain)
            {
                using (FrmRecoveryLicense frm = new FrmRecoveryLicense(true))
                {
                    frm.ShowDialog(owner);
                }
            }
        }

        private void SetDongleLicenseInfo(FrmLicenseInfo frm)
        {
            frm.SetLicenseInfo(DongleLicenseManager.IsDongleConnected, DongleLicenseManager.LicenseState,
                DongleLicenseManager.SerialNumber, DongleLicenseManager.RemainingDays);
        }

        private void TransferLicense(bool bUpload, bool bCrashRecovery)
        {
            Trace.LogEnter(nameof(LicenseInfoManager), nameof(TransferLicense), "{0}, {1}", bUpload, bCrashRecovery);
            try
            {
                DongleLicenseManager.TransferLicense(EntLicHelper.GetRequestableLicenseId(), bUpload, bCrashRecovery);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
    }
}
