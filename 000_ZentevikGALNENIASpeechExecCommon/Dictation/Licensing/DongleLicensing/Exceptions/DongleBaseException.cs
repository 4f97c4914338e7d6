using System;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    /// <summary>
    /// Base of the smart-key (dongle) licensing errors; LocalizedMessage is the text shown.
    /// </summary>
    public partial class DongleBaseException : Exception
    {
        public DongleBaseException(string localizedMessage)
            : base(localizedMessage)
        {
            LocalizedMessage = localizedMessage;
        }

        public string LocalizedMessage { get; }
    }
}
