using System.Globalization;

namespace Zentevik.GALNENIA.SpeechExec.Common.Resources
{
    /// <summary>
    /// The language the program shows its texts in; worker threads take it over so that their
    /// messages come in the same language.
    /// </summary>
    public static partial class CultureInfoManager
    {
        private static CultureInfo s_current;

        public static CultureInfo CurrentSpeechExecCultureInfo
        {
            get { return s_current ?? CultureInfo.CurrentUICulture; }
            set { s_current = value; }
        }
    }
}
