/*
 * Skip-registration warning window that only loads its XAML and makes the supplied view model its
 * DataContext, so all behaviour comes from the view model and markup.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndWarningSkipRegistration.xaml
    /// </summary>
    public partial class WndWarningSkipRegistration : SpExec.Core.UI.Wpf.Windows.WndBase
    {
        public WndWarningSkipRegistration(WarningSkipRegistrationVM vm)
        {
            this.InitializeComponent();
            DataContext = vm;
        }
    }
}
