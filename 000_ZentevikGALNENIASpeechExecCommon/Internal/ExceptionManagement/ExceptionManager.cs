using System;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement
{
    /// <summary>
    /// Turns exceptions into log text and publishes them to the log.
    /// </summary>
    public static class ExceptionManager
    {
        /// <summary>
        /// The type, message and stack trace of the exception and of each inner exception.
        /// </summary>
        public static string ExceptionString(Exception exception)
        {
            return exception?.ToString() ?? "";
        }

        public static void Publish(Exception exception)
        {
            Logger.Write("ERROR", "ExceptionManager", ExceptionString(exception));
        }
    }
}
