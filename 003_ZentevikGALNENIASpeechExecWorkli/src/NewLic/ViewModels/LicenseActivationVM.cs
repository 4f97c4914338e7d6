/*
 * Gathers a product key and the online or offline choice, then activates the key through
 * ActivationManager. The command stays disabled while the key is null, empty or only blanks, and
 * its enabled state follows changes to ProductKey. The window is closed only when activation
 * reports success; on failure it stays open with the key as typed.
 */
using System.ComponentModel;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// The activation window: the product key, and whether it is activated online or offline
    /// through the activation website. The window closes once the key is activated.
    /// </summary>
    public partial class LicenseActivationVM : ObservableObject
    {
        static readonly PropertyChangedEventArgs _ProductKeyChangedArgs = ObservableObject.CreateArgs<LicenseActivationVM>(o => o.ProductKey);
        static readonly PropertyChangedEventArgs _IsOfflineActivationChangedArgs = ObservableObject.CreateArgs<LicenseActivationVM>(o => o.IsOfflineActivation);

        private string _productKey;
        private bool _isOfflineActivation;

        public LicenseActivationVM()
        {
            // Example: "  " disables Activate, " AB12 " enables it. ListenOn is given ProductKey,
            // so the enabled state is rechecked when that property changes.
            ActivateCommand = new RelayCommand<Window>(Activate, window => !string.IsNullOrWhiteSpace(ProductKey))
                .ListenOn(this, x => x.ProductKey, null);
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

        public bool IsOfflineActivation
        {
            get { return _isOfflineActivation; }
            set
            {
                _isOfflineActivation = value;
                RaisePropertyChanged(_IsOfflineActivationChangedArgs);
            }
        }

        public RelayCommand<Window> ActivateCommand { get; }

        private void Activate(Window window)
        {
            // Only the key sent to the manager is trimmed: " AB12 " is sent as "AB12", while
            // ProductKey keeps the blanks.
            string productKey = ProductKey.Trim();
            // IsOfflineActivation picks the path: true goes to ActivateOffline, false to
            // ActivateOnline; both return whether to close.
            if (IsOfflineActivation ? ActivationManager.I.ActivateOffline(productKey) : ActivationManager.I.ActivateOnline(productKey))
            {
                window.Close();
            }
        }
    }
}
