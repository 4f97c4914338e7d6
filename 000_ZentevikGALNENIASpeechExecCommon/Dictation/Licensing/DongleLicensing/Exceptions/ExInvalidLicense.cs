using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    /// <summary>
    /// The stored licence does not hold; the inner exception tells why. ErrorHelper shows
    /// FrmInvalidLicense for it.
    /// </summary>
    public partial class ExInvalidLicense : Exception
    {
        public ExInvalidLicense(Exception innerException)
            : base("The license is not valid.", innerException)
        {
        }
    }
}
