using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of the outbox: the dictations waiting to be sent. They are not dragged away, and
    /// nothing is dropped there.
    /// </summary>
    internal partial class OutboxFolderNode : SpecialPhysFolderNode
    {
        internal OutboxFolderNode(string key, string baseText, string folderPath)
            : base(key, baseText, folderPath, FolderType.INBOX_FOLDER)
        {
        }
    }
}
