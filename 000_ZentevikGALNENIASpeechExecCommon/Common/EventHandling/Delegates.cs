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

    /// <summary>
    /// A handler taking three values.
    /// </summary>
    public delegate void TemplatedVoidThreeParamsDelegate<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

    /// <summary>
    /// A handler taking four values and returning one.
    /// </summary>
    public delegate TR TemplatedFourParamsDelegate<TR, T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
