/*
 * Holds the licensing mode, product key and product type that the licence window shows, and turns
 * them into a ProductInfoVM when AttachProductInfo is called. The three values must be set before
 * that call, because the ProductInfoVM is built from them as they are then; changing them later
 * does not touch ProductInfo until AttachProductInfo runs again. Its commands show the built
 * product info, open the key dialog and reload the stored licence afterwards, or switch automatic
 * logon off in the user settings.
 */
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// The licence information window (Help, Licensing) for product-key and cloud licensing.
    /// WndLicenseInfo fills it from the settings, then calls AttachProductInfo.
    /// </summary>
    public partial class LicInfoWindowVM : ObservableObject
    {
        /// <summary>
        /// Built once per type from the property expressions and shared by all instances, so
        /// raising a change notification reuses the same argument object.
        /// </summary>
        static readonly PropertyChangedEventArgs _LicensingModeChangedArgs = ObservableObject.CreateArgs<LicInfoWindowVM>(o => o.LicensingMode);
        static readonly PropertyChangedEventArgs _ProductKeyChangedArgs = ObservableObject.CreateArgs<LicInfoWindowVM>(o => o.ProductKey);
        static readonly PropertyChangedEventArgs _ProductInfoChangedArgs = ObservableObject.CreateArgs<LicInfoWindowVM>(o => o.ProductInfo);
        static readonly PropertyChangedEventArgs _IsTurnOffAutoLoginEnabledChangedArgs = ObservableObject.CreateArgs<LicInfoWindowVM>(o => o.IsTurnOffAutoLoginEnabled);

        private SpeechExecLicenseType _licensingMode;
        private string _productKey;
        private ProductInfoVM _productInfo;
        private bool _isTurnOffAutoLoginEnabled;

        public LicInfoWindowVM()
        {
            // ProductInfo is read when the command runs, not when it is created; it stays null
            // until AttachProductInfo has run once.
            ShowProductInfoCommand = new RelayCommand(() => LicenseInfoManager.I.ShowProductInfo(ProductInfo));
            ChangeProductKeyCommand = new RelayCommand(ChangeProductKey);
            TurnOffAutoLoginCommand = new RelayCommand(() =>
            {
                // The command has no CanExecute, so clearing the flag only changes what the view
                // has bound to IsTurnOffAutoLoginEnabled; the setting is written before that.
                UserSettController.QuickAccess.WL_AutoLogon = false;
                IsTurnOffAutoLoginEnabled = false;
            });
        }

        public SpeechExecLicenseType LicensingMode
        {
            get { return _licensingMode; }
            set
            {
                // There is no equality check: every assignment raises the notification, even with
                // the same value.
                _licensingMode = value;
                RaisePropertyChanged(_LicensingModeChangedArgs);
            }
        }

        public string ProductKey
        {
            get { return _productKey; }
            set
            {
                _productKey = value;
                RaisePropertyChanged(_ProductKeyChangedArgs);
            }
        }

        /// <summary>The product type name kept in the user settings.</summary>
        public string SelectedProductType { get; set; }

        /// <summary>True while the program logs on automatically, which the user can turn off.</summary>
        public bool IsTurnOffAutoLoginEnabled
        {
            get { return _isTurnOffAutoLoginEnabled; }
            set
            {
                _isTurnOffAutoLoginEnabled = value;
                RaisePropertyChanged(_IsTurnOffAutoLoginEnabledChangedArgs);
            }
        }

        public ProductInfoVM ProductInfo
        {
            get { return _productInfo; }
            private set
            {
                _productInfo = value;
                RaisePropertyChanged(_ProductInfoChangedArgs);
            }
        }

        public RelayCommand ShowProductInfoCommand { get; }

        public RelayCommand ChangeProductKeyCommand { get; }

        public RelayCommand TurnOffAutoLoginCommand { get; }

        /// <summary>Builds the product information from the values set so far.</summary>
        public void AttachProductInfo()
        {
            // Each call builds a new object and replaces the old one, and the ProductInfo
            // notification makes the view rebind to it.
            ProductInfo = new ProductInfoVM(LicensingMode, ProductKey, SelectedProductType);
        }

        private void ChangeProductKey()
        {
            // The stored key changes only once the licence server has accepted the new one.
            LicenseInfoManager.I.ShowProductKeyModifier(ProductKey);
            // Mode and key are read back from the stored settings, not from the dialog.
            // SelectedProductType is not reread, so the rebuilt product info keeps the earlier
            // product type.
            LicensingMode = LicensingSettings.StoredLicensingMode;
            ProductKey = UserSettController.QuickAccess.WL_ProductKey;
            AttachProductInfo();
        }
    }
}
