using SpExec.Common.Environment;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// The edition question the worklist's licensing forms ask.
    /// </summary>
    public partial class AppType
    {
        /// <summary>True when the program runs as the Enterprise edition (ApplicationInfo.I.Level).</summary>
        public bool IsEnterprise
        {
            get { return ApplicationInfo.I.Level == ApplicationLevel.Enterprise; }
        }
    }
}
