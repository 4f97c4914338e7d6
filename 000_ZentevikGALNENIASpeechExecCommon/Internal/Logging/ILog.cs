namespace Zentevik.GALNENIA.SpeechExec.Internal.Logging
{
    /// <summary>
    /// A named logger: one level check and one write method per level.
    /// </summary>
    public interface ILog
    {
        bool IsInfoEnabled { get; }
        bool IsDebugEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsWarnEnabled { get; }
        bool IsUsageLogEnabled { get; }

        void Info(string message);
        void Debug(string message);
        void Error(string message);
        void Warn(string message);
        void Fatal(string message);
        void UsageLog(string message);
    }
}
