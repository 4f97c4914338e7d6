/*
 * Licence registration window that loads its XAML and binds the supplied view model as
 * DataContext. It derives from the help-enabled base but assigns no help id itself.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.ViewModels;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;
using System.Windows.Controls;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.NewLic.Windows
{
    /// <summary>
    /// Interaction logic for WndRegisterLicense.xaml
    /// </summary>
    public partial class WndRegisterLicense : WndBaseWithHelp
    {
        public WndRegisterLicense(RegisterLicenseVM vm)
        {
            Trace.LogEnter(nameof(WndRegisterLicense), nameof(WndRegisterLicense));
            InitializeComponent();
            DataContext = vm;
        }
    }
}
