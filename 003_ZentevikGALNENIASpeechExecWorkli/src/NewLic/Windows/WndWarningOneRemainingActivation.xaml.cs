/*
 * Warning window for one remaining activation. It loads its XAML and binds the supplied view
 * model, with no other logic and, unlike most licence windows here, no trace call.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndWarningOneRemainingActivation.xaml
    /// </summary>
    public partial class WndWarningOneRemainingActivation : SpExec.Core.UI.Wpf.Windows.WndBase
    {
        public WndWarningOneRemainingActivation(WarningOneRemainingActivationVM vm)
        {
            this.InitializeComponent();
            DataContext = vm;
        }
    }
}
