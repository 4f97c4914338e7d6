/*
 * Licence activation window. It builds its XAML content first, then sets the supplied view model
 * as its DataContext so XAML bindings resolve against it, and it sets help id 130.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{ 
    public partial class WndLicenseActivation : WndBaseWithHelp
    {
        public WndLicenseActivation(LicenseActivationVM vm)
        {
            Trace.LogEnter(nameof(WndLicenseActivation), nameof(WndLicenseActivation));
            InitializeComponent();
            DataContext = vm;
            HelpId = 130;
        }
     }
}
