using System.Windows;
using System.Windows.Controls;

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
            txtEmail.SelectAll();
            txtPassword.SelectAll();
            txtEmail.Focus();
        }
    }
}
