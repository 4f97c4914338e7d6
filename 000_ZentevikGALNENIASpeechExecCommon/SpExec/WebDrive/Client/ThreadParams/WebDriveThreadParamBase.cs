using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;

namespace SpExec.WebDrive.Client.ThreadParams
{
    /// <summary>
    /// What a cloud operation run as a cloud process gets: the progress window it reports to, and
    /// the flag it sets when it did not get through.
    /// </summary>
    public abstract partial class WebDriveThreadParamBase
    {
        public IProgressCallback ProgressForm { get; set; }

        public bool IsAborted { get; set; }
    }
}
