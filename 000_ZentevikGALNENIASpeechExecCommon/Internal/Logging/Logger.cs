using System;
using System.Collections.Generic;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Internal.ExceptionManagement;

namespace Zentevik.GALNENIA.SpeechExec.Internal.Logging
{
    /// <summary>
    /// Hands out one logger per module name. Every logger appends to the one log file of the
    /// process, a line per entry with the time, the level and the module name.
    /// </summary>
    public static class Logger
    {
        private static readonly object s_lock = new object();
        private static readonly Dictionary<string, ILog> s_loggers = new Dictionary<string, ILog>();

        /// <summary>
        /// The log file: SpeechExec.log in the user's local application data.
        /// </summary>
        public static string LogFilePath { get; } = Path.Combine(DirectoryHelper.LOCAL_USER_PREF_FOLDER, "Logs", "SpeechExec.log");

        public static ILog GetLogger(string moduleName)
        {
            lock (s_lock)
            {
                if (!s_loggers.TryGetValue(moduleName, out ILog log))
                {
                    log = new FileLog(moduleName);
                    s_loggers.Add(moduleName, log);
                }
                return log;
            }
        }

        /// <summary>
        /// Logs an error for a module whose own logger is missing or has errors switched off.
        /// </summary>
        public static void LogError(string message)
        {
            Write("ERROR", "General", message);
        }

        public static void LogError(Exception exception)
        {
            Write("ERROR", "General", ExceptionManager.ExceptionString(exception));
        }

        internal static void Write(string level, string moduleName, string message)
        {
            lock (s_lock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2,-5} {3} - {4}{5}",
                        DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, level, moduleName, message, Environment.NewLine));
                }
                catch (IOException)
                {
                    // A log file that cannot be written must not stop the program.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private sealed class FileLog : ILog
        {
            private readonly string m_moduleName;

            public FileLog(string moduleName)
            {
                m_moduleName = moduleName;
            }

            public bool IsInfoEnabled => true;
            public bool IsDebugEnabled => true;
            public bool IsErrorEnabled => true;
            public bool IsWarnEnabled => true;
            public bool IsUsageLogEnabled => true;

            public void Info(string message) => Write("INFO", m_moduleName, message);
            public void Debug(string message) => Write("DEBUG", m_moduleName, message);
            public void Error(string message) => Write("ERROR", m_moduleName, message);
            public void Warn(string message) => Write("WARN", m_moduleName, message);
            public void Fatal(string message) => Write("FATAL", m_moduleName, message);
            public void UsageLog(string message) => Write("USAGE", m_moduleName, message);
        }
    }
}
