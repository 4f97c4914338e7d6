/*
 * Plain window derived from WndBase rather than the help-enabled base. It shows offline website
 * licence information by binding the supplied view model and sets no help id.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using System.Windows;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndOfflineWebsiteLicenseInfo.xaml
    /// </summary>
    public partial class WndOfflineWebsiteLicenseInfo : SpExec.Core.UI.Wpf.Windows.WndBase
    {
        public WndOfflineWebsiteLicenseInfo(OfflineWebsiteLicenseInfoVM vm)
        {
            Trace.LogEnter(nameof(WndOfflineWebsiteLicenseInfo), nameof(WndOfflineWebsiteLicenseInfo));
            this.InitializeComponent();

            DataContext = vm;
        }
    }
}
