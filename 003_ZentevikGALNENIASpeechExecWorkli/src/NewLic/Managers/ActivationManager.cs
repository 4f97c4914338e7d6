using System;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers
{
    /// <summary>
    /// Leads the product-key activation through the NewLic windows: the startup activation, the
    /// activation online or offline (request and response code), the progress of each request
    /// to the licence server, the activation-count warnings and the registration. A request that
    /// fails ends in FrmNewLicError with its reason.
    /// </summary>
    internal partial class ActivationManager
    {
        public static ActivationManager I => ObjectFactory.GetInstance<ActivationManager>();

        /// <summary>In the trial: the days left, with the offer to activate now.</summary>
        public void ShowStartupActivation(int remainingTrialDays)
        {
            Trace.LogEnter(nameof(ActivationManager), nameof(ShowStartupActivation), "{0}", remainingTrialDays);
            new WndStartupActivation(new StartupActivationVM(remainingTrialDays)).ShowDialog();
        }

        public void ShowActivation()
        {
            Trace.LogEnter(nameof(ActivationManager), nameof(ShowActivation));
            new WndLicenseActivation(new LicenseActivationVM()).ShowDialog();
        }

        /// <summary>Activates the key with the licence server; true once the server has accepted it.</summary>
        public bool ActivateOnline(string productKey)
        {
            Trace.LogEnter(nameof(ActivationManager), nameof(ActivateOnline));
            int remainingActivations;
            if (!RunRequest(Strings.ProgressActivating, () => LicenseController.I.ActivateProductKey(productKey), out remainingActivations))
            {
                return false;
            }
            OnActivated(productKey, remainingActivations);
            return true;
        }

        /// <summary>
        /// Activates the key through the activation website: the user takes the request code
        /// there and enters the response code it gives. True once the response code is accepted.
        /// </summary>
        public bool ActivateOffline(string productKey)
        {
            Trace.LogEnter(nameof(ActivationManager), nameof(ActivateOffline));
            string requestCode = LicenseController.I.GetOfflineRequestCode(productKey);
            if (new WndOfflineWebsiteLicenseInfo(new OfflineWebsiteLicenseInfoVM(requestCode)).ShowDialog() != true)
            {
                return false;
            }
            ResponseCodeInputVM responseCodeVM = new ResponseCodeInputVM(requestCode);
            int remainingActivations;
            if (new WndResponseCodeInput(responseCodeVM).ShowDialog() != true ||
                !RunRequest(Strings.ProgressActivating, () => LicenseController.I.ActivateOffline(productKey, responseCodeVM.ResponseCode.Trim()), out remainingActivations))
            {
                return false;
            }
            OnActivated(productKey, remainingActivations);
            return true;
        }

        /// <summary>Registers the activated licence; true once the server has accepted it.</summary>
        public bool Register(string productKey, string name, string email, string company)
        {
            Trace.LogEnter(nameof(ActivationManager), nameof(Register));
            int unused;
            return RunRequest(Strings.ProgressRegistering, () =>
            {
                LicenseController.I.RegisterLicense(productKey, name, email, company);
                return 0;
            }, out unused);
        }

        /// <summary>True when the user confirms skipping the registration.</summary>
        public bool ConfirmSkipRegistration()
        {
            return new WndWarningSkipRegistration(new WarningSkipRegistrationVM()).ShowDialog() == true;
        }

        /// <summary>
        /// Keeps the accepted key in the user settings, warns when one or no activation is left
        /// for other computers, then offers the registration.
        /// </summary>
        private void OnActivated(string productKey, int remainingActivations)
        {
            UserSettController.QuickAccess.WL_ProductKey = productKey;
            if (remainingActivations == 1)
            {
                new WndWarningOneRemainingActivation(new WarningOneRemainingActivationVM(productKey)).ShowDialog();
            }
            else if (remainingActivations == 0)
            {
                new WndWarningNoRemainingActivations(new WarningNoRemainingActivationsVM(productKey)).ShowDialog();
            }
            new WndRegisterLicense(new RegisterLicenseVM(productKey)).ShowDialog();
        }

        /// <summary>
        /// Runs the request while WndProgress shows it. After a failure, once the user closes the
        /// progress window, FrmNewLicError shows the reason and offers the reset of the local
        /// licence store.
        /// </summary>
        private bool RunRequest(string message, Func<int> request, out int result)
        {
            ProgressVM progressVM = new ProgressVM(message, request);
            WndProgress wndProgress = new WndProgress(progressVM);
            progressVM.Completed += wndProgress.Close;
            wndProgress.Loaded += (sender, e) => progressVM.Start();
            wndProgress.ShowDialog();
            result = progressVM.Result;
            if (progressVM.Error == null)
            {
                return true;
            }
            using (FrmNewLicError frmError = new FrmNewLicError(progressVM.Error.Message, progressVM.Error.ToString()))
            {
                frmError.ShowResetButton = true;
                frmError.ShowDialog();
            }
            return false;
        }
    }
}
