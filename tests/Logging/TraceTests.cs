/*
 * Logs an error with a unique marker and an exception through the Trace facade, then reads
 * Logger.LogFilePath right after the call, so the entry, with the exception's type and message,
 * must already be in the file when LogError returns.
 */
using System;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;
using Xunit;

namespace Tests.Logging
{
    public class TraceTests
    {
        [Fact]
        public void ATraceEntryReachesTheLogFile()
        {
            // A new Guid keeps the marker from matching entries left by earlier runs in the same
            // log file.
            string marker = "entry " + Guid.NewGuid();
            Zentevik.GALNENIA.SpeechExec.Trace.LogError(marker, new InvalidOperationException("inner cause"));
            string log = File.ReadAllText(Logger.LogFilePath);
            Assert.Contains(marker, log);
            Assert.Contains("System.InvalidOperationException: inner cause", log);
        }
    }
}
