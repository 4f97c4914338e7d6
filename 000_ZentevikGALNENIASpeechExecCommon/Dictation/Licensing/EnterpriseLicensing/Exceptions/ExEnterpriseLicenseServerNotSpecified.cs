/*
 * Signals that the enterprise licence server address is missing from the settings, carrying the
 * message and an optional inner exception up to the enterprise licensing base.
 */
using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>No enterprise licence server address is set.</summary>
    public partial class ExEnterpriseLicenseServerNotSpecified : EnterpriseLicenseBaseException
    {
        public ExEnterpriseLicenseServerNotSpecified(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
