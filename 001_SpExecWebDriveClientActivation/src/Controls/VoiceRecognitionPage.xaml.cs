/*
 * Code-behind for a voice recognition page; its constructor calls Trace.LogEnter, then loads the
 * page's XAML.
 */
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class VoiceRecognitionPage : UserControl
    {
        public VoiceRecognitionPage()
        {
            Trace.LogEnter("VoiceRecognitionPage", "VoiceRecognitionPage");
            InitializeComponent();
        }
    }
}
