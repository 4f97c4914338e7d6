using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions.FileOperation;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility.Exceptions
{
    /// <summary>A dictation could not be copied or moved.</summary>
    public partial class FileCopyException : FileOperationException
    {
        public FileCopyException(string sMessage, string sLocalizedMessage) : base(sMessage, sLocalizedMessage) { }
    }
}
