namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The properties of one dictation (the part the delivery layer reads).
    /// </summary>
    public partial interface IDictationProperty
    {
        /// <summary>Full path of the audio file.</summary>
        string DictationFileName { get; }

        /// <summary>Full path of the property (XML) file.</summary>
        string XMLFileName { get; }
    }
}
