using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of a plain folder on disk (a subfolder of a worklist folder); its key is its path.
    /// Such a folder can be renamed and deleted.
    /// </summary>
    internal partial class PurePhysFolderNode : PhysFolderNode
    {
        internal PurePhysFolderNode(string folderPath, string baseText, FolderType folderType)
            : base(folderPath, baseText, folderPath, folderType, false)
        {
        }

        protected PurePhysFolderNode(string key, string baseText, string folderPath, FolderType folderType, bool showSubfolderContentsInFileList)
            : base(key, baseText, folderPath, folderType, showSubfolderContentsInFileList)
        {
        }
    }
}
