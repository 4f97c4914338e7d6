using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>The site licence server holds no valid licence for this program.</summary>
    public partial class ExInvalidSiteLicense : EnterpriseLicenseBaseException
    {
        public ExInvalidSiteLicense(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
