/*
 * Edits a replacement product key, starting from the current one, and activates it online only. OK
 * is enabled only while the key has non-blank text, is rechecked when ProductKey changes, sends
 * the trimmed key, and closes the window only when activation returns true.
 */
using System.ComponentModel;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// Replaces the product key: the new key is activated online, and the window closes once
    /// the server has accepted it.
    /// </summary>
    public partial class ProductKeyModifierVM : ObservableObject
    {
        static readonly PropertyChangedEventArgs _ProductKeyChangedArgs = ObservableObject.CreateArgs<ProductKeyModifierVM>(o => o.ProductKey);

        private string _productKey;

        public ProductKeyModifierVM(string productKey)
        {
            // The field is set directly, so no change notification is raised while the object is
            // being built.
            _productKey = productKey;
            OkCommand = new RelayCommand<Window>(window =>
            {
                // Unlike the activation window there is no offline choice here; a rejected key
                // leaves the window open.
                if (ActivationManager.I.ActivateOnline(ProductKey.Trim()))
                {
                    window.Close();
                }
            }, window => !string.IsNullOrWhiteSpace(ProductKey)).ListenOn(this, x => x.ProductKey, null);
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

        public RelayCommand<Window> OkCommand { get; }
    }
}
