using System;

namespace Zentevik.GALNENIA.SpeechExec.Core.Exceptions
{
    /// <summary>
    /// An exception with two messages: Message for the log, LocalizedMessage for the user.
    /// </summary>
    public partial class SpeechExecLocalizedException : Exception
    {
        public SpeechExecLocalizedException(string sMessage, string sLocalizedMessage) : this(sMessage, sLocalizedMessage, null) { }

        public SpeechExecLocalizedException(string sMessage, string sLocalizedMessage, Exception innerException)
            : base(sMessage, innerException)
        {
            LocalizedMessage = sLocalizedMessage;
        }

        public string LocalizedMessage { get; private set; }
    }
}
