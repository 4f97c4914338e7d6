using System.Windows;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels
{
    /// <summary>Asks whether to skip the registration; Skip closes with true.</summary>
    public partial class WarningSkipRegistrationVM : ObservableObject
    {
        public WarningSkipRegistrationVM()
        {
            SkipCommand = new RelayCommand<Window>(window => window.DialogResult = true);
        }

        public RelayCommand<Window> SkipCommand { get; }
    }
}
