using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// What the author's notification about a received dictation shows: its name and state, and the attached files
    /// in the receiving folder, which can be saved when SaveAttachmentsEnabled.
    /// </summary>
    internal sealed class AuthorMailNotifParam
    {
        internal string DictationName;

        internal enDictationState DictationState;

        internal bool SaveAttachmentsEnabled;

        internal string ReceivingPath;

        /// <summary>Full paths.</summary>
        internal string[] Attachments;
    }
}
