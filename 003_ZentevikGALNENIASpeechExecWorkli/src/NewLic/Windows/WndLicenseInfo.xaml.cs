/*
 * Licence information window. Before binding, it fills the supplied view model from stored
 * licensing settings and current user settings and asks it to attach product info. Only then does
 * it make the view model its DataContext.
 */
using Zentevik.GALNENIA.SpeechExec.Common;
using SystemSettings = Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{   
    public partial class WndLicenseInfo : WndBaseWithHelp
    {
        public WndLicenseInfo(LicInfoWindowVM licInfoWndVM)
        {
            Trace.LogEnter(nameof(WndLicenseInfo), nameof(WndLicenseInfo));
            InitializeComponent();
            this.Initialize(licInfoWndVM);
        }

        private void Initialize(LicInfoWindowVM licInfoWndVM)
        {
            Trace.LogEnter(nameof(WndLicenseInfo), nameof(Initialize));
            this.HelpId = 131;

            // These four values are copied once, when the window is built. The window shows the
            // settings as they were when it opened, not later changes.
            licInfoWndVM.LicensingMode = SystemSettings.LicensingSettings.StoredLicensingMode;
            licInfoWndVM.ProductKey = UserSettController.QuickAccess.WL_ProductKey;
            licInfoWndVM.SelectedProductType = UserSettController.I.CurrentProductType;           
            licInfoWndVM.IsTurnOffAutoLoginEnabled = UserSettController.QuickAccess.WL_AutoLogon;

            // Runs after the four values are copied and before binding, so the bound view first
            // sees a view model with product info already attached.
            licInfoWndVM.AttachProductInfo();

            this.DataContext = licInfoWndVM;           
        }
    }
}
