namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Reads dictation properties (the part the delivery layer calls).
    /// </summary>
    public partial interface IDictationPropertyControl
    {
        /// <summary>The properties of every dictation in the folder.</summary>
        void GetDictationPropertiesOfAllFiles(string sPath, ref IDictationProperty[] arrDictationProperties);
    }
}
