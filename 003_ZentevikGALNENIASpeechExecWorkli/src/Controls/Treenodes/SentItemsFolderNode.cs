using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of the sent items: the dictations that have been sent. Nothing is dropped there.
    /// </summary>
    internal partial class SentItemsFolderNode : SpecialPhysFolderNode
    {
        internal SentItemsFolderNode(string key, string baseText, string folderPath)
            : base(key, baseText, folderPath, FolderType.INBOX_FOLDER)
        {
        }
    }
}
