namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Reads dictation properties.
    /// </summary>
    public partial interface IDictationPropertyControl
    {
        /// <summary>The properties of every dictation in the folder.</summary>
        void GetDictationPropertiesOfAllFiles(string sPath, ref IDictationProperty[] arrDictationProperties);
    }
}
