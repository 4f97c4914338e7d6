using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.Common.Constants
{
    /// <summary>
    /// File extensions (with the dot) the program knows.
    /// </summary>
    public static partial class ExtensionConstants
    {
        /// <summary>The extensions of the sound files that are dictations.</summary>
        public static string[] MediaExtensions
        {
            get { return (string[])DictationPropertyController.SoundFileExtensions.Clone(); }
        }
    }
}
