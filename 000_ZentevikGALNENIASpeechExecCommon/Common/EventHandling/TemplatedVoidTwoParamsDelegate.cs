namespace Zentevik.GALNENIA.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// A handler taking two values.
    /// </summary>
    public delegate void TemplatedVoidTwoParamsDelegate<T1, T2>(T1 arg1, T2 arg2);
}
