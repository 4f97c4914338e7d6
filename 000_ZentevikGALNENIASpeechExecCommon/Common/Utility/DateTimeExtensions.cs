using System;
using System.Globalization;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Extension methods on dates as the dictation properties hold them; DateTime.MinValue means "not set".
    /// </summary>
    public static partial class DateTimeExtensions
    {
        public static bool isEmptyDate(this DateTime date)
        {
            return date == DateTime.MinValue;
        }

        /// <summary>The date and time as the worklist shows them: short date and short time of the user's culture.</summary>
        public static string dateTimeToDisplayedDateTimeString(this DateTime date)
        {
            return date.ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
