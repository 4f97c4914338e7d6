/*
 * WPF window that hosts the configuration wizard, bound to the view model given at construction,
 * which also supplies its help id.
 */
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.WebDrive.Client.Activation.ViewModels;
using System;

namespace SpExec.WebDrive.Client.Activation.Windows {
    /// <summary>
    /// Interaction logic for WndConfigurationWizard.xaml
    /// </summary>
    public partial class WndConfigurationWizard: WndBaseWithHelp, IWebDriveConfigurationWizard {

        public WndConfigurationWizard(ConfigurationWizardVM vm) {
            Trace.LogEnter("WndConfigurationWizard", "WndConfigurationWizard");
            InitializeComponent();
            // Elements loaded by InitializeComponent inherit this view model as their data
            // context.
            DataContext = vm;

        }

        public override int HelpId {
            get {
                // Throws InvalidCastException if DataContext is later replaced by another type.
                return ((ConfigurationWizardVM)DataContext).HelpId;
            }
            // Assignments are discarded, so the help id always comes from the view model.
            set {
            }
        }

        public void ShowConfigurationWizard(IntPtr parentWindowHandle) {
            ShowDialog(parentWindowHandle);
        }
    }
}
