using System.Windows;
using System.Windows.Controls;
using SpExec.WebDrive.Client.Activation.ViewModels;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class ChangeUserPage : UserControl
    {
        public ChangeUserPage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Selecting both fields lets typing replace any prefilled value; email gets focus
            // first.
            // The password of the current user is shown, as a PasswordBox cannot be bound.
            txtPassword.Password = ((ChangeUserVM)DataContext).Password ?? string.Empty;
            txtEmail.SelectAll();
            txtPassword.SelectAll();
            txtEmail.Focus();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ChangeUserVM)DataContext).Password = txtPassword.Password;
        }
    }
}
