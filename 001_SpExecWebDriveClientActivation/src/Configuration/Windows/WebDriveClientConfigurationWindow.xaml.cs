using System;
using System.Windows;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
using SpExec.WebDrive.Client.Activation.Enums;

namespace SpExec.WebDrive.Client.Activation.Configuration.Windows
{
    /// <summary>
    /// Interaction logic for WebDriveClientConfigurationWindow.xaml
    /// </summary>
    public partial class WebDriveClientConfigurationWindow : WndBaseWithHelp, IWebDriveConfigurationWindow
    {
        public WebDriveClientConfigurationWindow(WebDriveConfigurationVM viewModel)
        {
            InitializeComponent();

            // need to set the correct owner/parent for all property changed dispatching
            viewModel.Owner = this;
            // set correct dispatcher for this window.
            viewModel.Dispatcher = Dispatcher;
            DataContext = viewModel;
            // A PasswordBox cannot be bound; it is filled here and passes changes on below.
            ProxyPasswordBox.Password = viewModel.ConnectionConfigurationVM.ProxyServerPassword;

            // Help topic number opened from this window's help support.
            HelpId = WebDriveHelpIDs.WebDriveSettings;
        }

        public bool ShowConfigurationWindow(IntPtr parentWindowHandle)
        {
            // A dialog closed without a result counts as cancelled, returning false.
            return ShowDialog(parentWindowHandle).GetValueOrDefault(false);
        }

        private void ProxyPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((WebDriveConfigurationVM)DataContext).ConnectionConfigurationVM.ProxyServerPassword = ProxyPasswordBox.Password;
        }

        public void ShowWarning(string warningMessage)
        {
            // Owned by this window so the warning stays on top of the settings dialog.
            MessageBox.Show(this,
                            warningMessage,
                            Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Warning);
        }
    }
}
