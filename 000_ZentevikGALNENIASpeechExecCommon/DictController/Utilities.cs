namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Rules on dictation states.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// True while someone has the dictation open: recording, transcribing, correcting.
        /// </summary>
        public static bool isDictationInProgress(enDictationState state)
        {
            return state == enDictationState.DICTATING || state == enDictationState.TRANSCRIBING ||
                state == enDictationState.CORRECTING;
        }
    }
}
