using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>Base of the errors of the enterprise (site) licence server.</summary>
    public partial class EnterpriseLicenseBaseException : Exception
    {
        public EnterpriseLicenseBaseException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
