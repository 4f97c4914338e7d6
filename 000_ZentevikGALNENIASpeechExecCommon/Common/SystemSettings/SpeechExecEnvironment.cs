namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// The environment the program runs in.
    /// </summary>
    public partial class SpeechExecEnvironment
    {
        public static SpeechExecEnvironment I { get; } = new SpeechExecEnvironment();

        /// <summary>The name of the Windows user running the program.</summary>
        public string UserName
        {
            get { return System.Environment.UserName; }
        }
    }
}
