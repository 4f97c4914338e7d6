using SpExec.Common.Environment;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// Which side of the workflow the program was started for; the host sets it at start.
    /// </summary>
    public partial class AppType
    {
        public static AppType I { get; } = new AppType();

        /// <summary>True for the dictating (author) program, false for the transcription one.</summary>
        public bool IsAuthor { get; set; }

        /// <summary>True when the program runs as the Enterprise edition (ApplicationInfo.I.Level).</summary>
        public bool IsEnterprise
        {
            get { return ApplicationInfo.I.Level == ApplicationLevel.Enterprise; }
        }
    }
}
