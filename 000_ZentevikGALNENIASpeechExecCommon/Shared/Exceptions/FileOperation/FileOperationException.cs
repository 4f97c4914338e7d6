using System;
using Zentevik.GALNENIA.SpeechExec.Core.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Shared.Exceptions.FileOperation
{
    /// <summary>A file operation (copy, move, delete...) failed; LocalizedMessage tells the user why.</summary>
    public partial class FileOperationException : SpeechExecLocalizedException
    {
        public FileOperationException(string sMessage, string sLocalizedMessage) : base(sMessage, sLocalizedMessage) { }

        public FileOperationException(string sMessage, string sLocalizedMessage, Exception inner) : base(sMessage, sLocalizedMessage, inner) { }
    }
}
