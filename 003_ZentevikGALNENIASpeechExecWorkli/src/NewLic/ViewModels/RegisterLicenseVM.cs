/*
 * Collects the name, e-mail address and company to register an activated product key. Register is
 * enabled only when both name and e-mail hold non-blank text and is rechecked when either changes;
 * the company is optional. The values go to ActivationManager.Register as typed, and the window
 * closes only when it returns true. Skip closes it only when ConfirmSkipRegistration returns true.
 */
using System.ComponentModel;
using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Managers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// Registration of an activated licence with the user's name, e-mail address and company.
    /// Skipping asks for confirmation first.
    /// </summary>
    public partial class RegisterLicenseVM : ObservableObject
    {
        static readonly PropertyChangedEventArgs _NameChangedArgs = ObservableObject.CreateArgs<RegisterLicenseVM>(o => o.Name);
        static readonly PropertyChangedEventArgs _EmailChangedArgs = ObservableObject.CreateArgs<RegisterLicenseVM>(o => o.Email);

        private string _name;
        private string _email;

        public RegisterLicenseVM(string productKey)
        {
            ProductKey = productKey;
            RegisterCommand = new RelayCommand<Window>(window =>
            {
                // Nothing is trimmed here: " Ann " is passed with its blanks, unlike the trimmed
                // keys in the activation windows.
                if (ActivationManager.I.Register(ProductKey, Name, Email, Company))
                {
                    window.Close();
                }
            }, window => !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Email))
                .ListenOn(this, x => x.Name, null).ListenOn(this, x => x.Email, null);
            SkipCommand = new RelayCommand<Window>(window =>
            {
                if (ActivationManager.I.ConfirmSkipRegistration())
                {
                    window.Close();
                }
            });
        }

        /// <summary>
        /// Fixed at construction; it is the key that the registration is sent for.
        /// </summary>
        public string ProductKey { get; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(_NameChangedArgs);
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(_EmailChangedArgs);
            }
        }

        /// <summary>
        /// No change notification and no check: an empty or null company does not block Register.
        /// </summary>
        public string Company { get; set; }

        public RelayCommand<Window> RegisterCommand { get; }

        public RelayCommand<Window> SkipCommand { get; }
    }
}
