namespace Zentevik.GALNENIA.SpeechExec.Internal.SELogging
{
    /// <summary>
    /// Set once the startup banner has been written, so that it is written once per process.
    /// </summary>
    public static class StartupTimeLogFlag
    {
        public static bool AssemblyInfoHasBeenLogged { get; set; }
    }
}
