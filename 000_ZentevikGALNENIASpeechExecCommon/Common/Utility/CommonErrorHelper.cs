using System;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// The texts shown for the program's own exceptions.
    /// </summary>
    public static partial class CommonErrorHelper
    {
        /// <summary>The message of the exception and those of its inner exceptions, outermost first, one a line.</summary>
        public static string ErrorString(Exception ex)
        {
            return ExecBaseException.GetExceptionMessages(ex);
        }
    }
}
