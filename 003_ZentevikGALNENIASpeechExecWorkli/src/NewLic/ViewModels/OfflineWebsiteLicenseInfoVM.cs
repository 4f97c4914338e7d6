using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>
    /// First step of an offline activation: the request code that the user takes to the
    /// activation website, which answers with a response code. Next closes with true.
    /// </summary>
    public partial class OfflineWebsiteLicenseInfoVM : ObservableObject
    {
        public const string ActivationWebsite = "https://www.vendor.example/activation/";

        public OfflineWebsiteLicenseInfoVM(string requestCode)
        {
            RequestCode = requestCode;
            OpenWebsiteCommand = new RelayCommand(() => new ProcessHelper().Start(ActivationWebsite));
            NextCommand = new RelayCommand<Window>(window => window.DialogResult = true);
        }

        public string RequestCode { get; }

        public string WebsiteAddress => ActivationWebsite;

        public RelayCommand OpenWebsiteCommand { get; }

        public RelayCommand<Window> NextCommand { get; }
    }
}
