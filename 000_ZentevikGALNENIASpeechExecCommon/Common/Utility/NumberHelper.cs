using System.Globalization;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Numbers as the program writes them into names and settings.
    /// </summary>
    public static partial class NumberHelper
    {
        /// <summary>The number in the culture-independent form, e.g. 1234 gives "1234" in every culture.</summary>
        public static string intToInnerString(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
