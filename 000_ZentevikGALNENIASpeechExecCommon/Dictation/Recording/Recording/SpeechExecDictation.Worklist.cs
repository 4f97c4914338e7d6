using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording
{
    /// <summary>
    /// The licensing the worklist's licence forms reach through the dictation layer.
    /// </summary>
    public partial class SpeechExecDictation
    {
        /// <summary>The program's licensing controller (LicenseController.I); callers cast it.</summary>
        public object EnterpriseLicensing
        {
            get { return LicenseController.I; }
        }
    }
}
