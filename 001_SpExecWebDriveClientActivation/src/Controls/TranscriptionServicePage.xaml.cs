/*
 * Code-behind for a transcription service page; its constructor calls Trace.LogEnter, then loads
 * the page's XAML.
 */
using System.Windows.Controls;
using Zentevik.GALNENIA.SpeechExec;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public partial class TranscriptionServicePage : UserControl
    {
        public TranscriptionServicePage()
        {
            Trace.LogEnter("TranscriptionServicePage", "TranscriptionServicePage");
            InitializeComponent();
        }
    }
}
