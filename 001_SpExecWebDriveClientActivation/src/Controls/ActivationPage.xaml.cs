/*
 * Code-behind for an activation page: when loaded it puts focus in the activation ID box, and it
 * copies both password boxes into the ActivationVM set as DataContext, since a PasswordBox cannot
 * be bound.
 */
using System.Windows;
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.WebDrive.Client.Activation.ViewModels;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class ActivationPage : UserControl
    {
        public ActivationPage()
        {
            Trace.LogEnter("ActivationPage", "ActivationPage");
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtActivationId.Focus();
        }

        // A PasswordBox cannot be bound; it passes its text on to the view model.
        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ActivationVM)DataContext).Password = txtPassword.Password;
        }

        /// <summary>
        /// The confirmation is stored apart from the password; the cast fails if DataContext is not
        /// an ActivationVM.
        /// </summary>
        private void txtPasswordConfirmation_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ActivationVM)DataContext).PasswordConfirmation = txtPasswordConfirmation.Password;
        }
    }
}
