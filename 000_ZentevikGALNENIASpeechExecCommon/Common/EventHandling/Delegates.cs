namespace Zentevik.GALNENIA.SpeechExec.Common.EventHandling
{
    /// <summary>
    /// A handler taking one value and returning one.
    /// </summary>
    public delegate TR TemplatedDelegate<T, TR>(T arg);

    /// <summary>
    /// A handler taking nothing and returning a value.
    /// </summary>
    public delegate TR TemplatedEmptyDelegate<TR>();

    public delegate void VoidDelegate();
}
