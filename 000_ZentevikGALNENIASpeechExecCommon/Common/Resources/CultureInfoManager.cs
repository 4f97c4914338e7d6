using System.Globalization;

namespace Zentevik.GALNENIA.SpeechExec.Common.Resources
{
    /// <summary>
    /// The language the program shows its texts in; worker threads take it over so that their
    /// messages come in the same language.
    /// </summary>
    public static partial class CultureInfoManager
    {
        public static CultureInfo CurrentSpeechExecCultureInfo => CultureInfo.CurrentUICulture;
    }
}
