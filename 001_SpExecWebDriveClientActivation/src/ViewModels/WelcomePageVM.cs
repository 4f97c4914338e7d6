using System;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.Enums;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    /// <summary>
    /// First page of the configuration wizard: the user chooses between activating with an
    /// activation code and signing in with an existing account.
    /// </summary>
    public class WelcomePageVM : ObservableObject
    {
        public WelcomePageVM()
        {
            Trace.LogEnter(nameof(WelcomePageVM), nameof(WelcomePageVM));
            RequestPageCommand = new RelayCommand<ConfigurationWizardPages>(page => ActivationPageRequested?.Invoke(page));
        }

        /// <summary>Raised with the page the user chose (Activation or ChangeUser).</summary>
        public event Action<ConfigurationWizardPages> ActivationPageRequested;

        public RelayCommand<ConfigurationWizardPages> RequestPageCommand { get; private set; }
    }
}
