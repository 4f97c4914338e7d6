using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient.Exceptions
{
    /// <summary>The licence server refused a request; the message is the server's reason.</summary>
    public partial class ExLicenseRequestRefused : Exception
    {
        public ExLicenseRequestRefused(string message)
            : base(message)
        {
        }
    }
}
