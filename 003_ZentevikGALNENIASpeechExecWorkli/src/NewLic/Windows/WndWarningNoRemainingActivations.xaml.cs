/*
 * Warning window for when no activations remain. It binds its view model and handles a hyperlink
 * click by starting a process on a fixed support web address through ProcessHelper.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using System.Windows;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndWarningNoRemainingActivations.xaml
    /// </summary>
    public partial class WndWarningNoRemainingActivations : SpExec.Core.UI.Wpf.Windows.WndBase
    {
        public WndWarningNoRemainingActivations(WarningNoRemainingActivationsVM vm)
        {           
            this.InitializeComponent();
            DataContext = vm;
        }

        #region UI Handlers

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter(nameof(WndWarningNoRemainingActivations), nameof(Hyperlink_Click));
            // A new ProcessHelper is created for each click. The address is hard-coded here, not
            // taken from the view model.
            ProcessHelper processHelper = new ProcessHelper();
            processHelper.Start("https://www.vendor.example/support/where-to-buy/");
        }

        #endregion
    }
}
