/*
 * Code-behind for a welcome page; its constructor calls Trace.LogEnter, then loads its XAML.
 */
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class WelcomePage : UserControl
    {
        public WelcomePage()
        {
            Trace.LogEnter("WelcomePage", "WelcomePage");
            InitializeComponent();
        }
    }
}
