namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// One line of a result log (e.g. the test of a delivery plug-in): what, the result, and its details.
    /// </summary>
    internal sealed class LogItem
    {
        internal string ItemName = "";

        internal string Description = "";

        internal string FullDescription = "";
    }
}
