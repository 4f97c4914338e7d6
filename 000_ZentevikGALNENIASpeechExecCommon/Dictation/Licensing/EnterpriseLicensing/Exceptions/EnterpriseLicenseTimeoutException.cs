using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>The enterprise licence server did not answer in time.</summary>
    public partial class EnterpriseLicenseTimeoutException : EnterpriseLicenseBaseException
    {
        public EnterpriseLicenseTimeoutException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
