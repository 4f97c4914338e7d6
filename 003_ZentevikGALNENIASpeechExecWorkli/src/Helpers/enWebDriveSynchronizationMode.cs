namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>How a file operation on cloud dictations is passed on to the cloud service; Off: not by the operation itself.</summary>
    internal enum enWebDriveSynchronizationMode
    {
        Off
    }
}
