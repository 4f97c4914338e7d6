namespace Zentevik.GALNENIA.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// A handler taking one value.
    /// </summary>
    public delegate void TemplatedVoidDelegate<T>(T arg);
}
