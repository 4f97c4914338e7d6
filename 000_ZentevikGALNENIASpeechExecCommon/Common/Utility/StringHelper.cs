namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Helpers for building texts.
    /// </summary>
    public static partial class StringHelper
    {
        /// <summary>Appends the postfix to a text that is not empty, e.g. a separator before the next item.</summary>
        public static void addPostfixIfNotEmpty(ref string text, string postfix)
        {
            if (!string.IsNullOrEmpty(text))
            {
                text += postfix;
            }
        }
    }
}
