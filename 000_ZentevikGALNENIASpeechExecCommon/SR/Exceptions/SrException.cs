using System;

namespace Zentevik.GALNENIA.SpeechExec.SR.Exceptions
{
    /// <summary>Speech recognition failed; LocalizedMessage tells the user why.</summary>
    public partial class SrException : Exception
    {
        public SrException(string sMessage, string sLocalizedMessage) : base(sMessage)
        {
            LocalizedMessage = sLocalizedMessage;
        }

        public string LocalizedMessage { get; private set; }
    }
}
