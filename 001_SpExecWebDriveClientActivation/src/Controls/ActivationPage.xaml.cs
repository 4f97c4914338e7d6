using System.Windows;
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class ActivationPage : UserControl
    {
        public ActivationPage()
        {
            // Logs page construction for tracing the activation flow.
            Trace.LogEnter("ActivationPage", "ActivationPage");
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the cursor in the activation code box as soon as the page appears.
            txtActivationId.Focus();
        }
    }
}
