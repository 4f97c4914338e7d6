using System;

namespace Zentevik.GALNENIA.SpeechExec.Common.Utility
{
    /// <summary>
    /// Conversions of dictation lengths and times.
    /// </summary>
    public static partial class DateHelper
    {
        /// <summary>
        /// A length in milliseconds as a time span of whole seconds, half a second rounded up: 239600 ms
        /// (3:59.6) gives 4:00.
        /// </summary>
        public static TimeSpan intMillisecToTimeSpanSecondRounded(int milliseconds)
        {
            return TimeSpan.FromSeconds(Math.Round(milliseconds / 1000.0, MidpointRounding.AwayFromZero));
        }
    }
}
