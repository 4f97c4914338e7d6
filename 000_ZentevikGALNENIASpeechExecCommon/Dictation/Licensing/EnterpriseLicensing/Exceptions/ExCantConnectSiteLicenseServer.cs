/*
 * Signals that the site licence server could not be reached, passing the message and any inner
 * exception on to the enterprise licensing base.
 */
using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions
{
    /// <summary>The site licence server cannot be reached.</summary>
    public partial class ExCantConnectSiteLicenseServer : EnterpriseLicenseBaseException
    {
        public ExCantConnectSiteLicenseServer(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
