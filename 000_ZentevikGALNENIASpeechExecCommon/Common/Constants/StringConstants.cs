namespace Zentevik.GALNENIA.SpeechExec.Common.Constants
{
    /// <summary>Fixed texts that are written to the log, not shown to the user.</summary>
    public static partial class StringConstants
    {
        public const string ERR_CLIPBOARD_OPERATION_FAILED = "The clipboard operation failed.";
    }
}
