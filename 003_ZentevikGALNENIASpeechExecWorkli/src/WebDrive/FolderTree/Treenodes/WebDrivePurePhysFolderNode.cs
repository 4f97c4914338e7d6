using SpExec.WebDrive.Client.Folders.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes
{
    /// <summary>
    /// A node of a subfolder of a cloud folder (its local copy on disk).
    /// </summary>
    internal partial class WebDrivePurePhysFolderNode : PurePhysFolderNode, IOnlineOfflineTreenode
    {
        internal WebDrivePurePhysFolderNode(string folderPath, string baseText, FolderType folderType)
            : base(folderPath, baseText, folderType)
        {
        }

        protected override PurePhysFolderNode createSubFolderNode(string subFolderPath)
        {
            return new WebDrivePurePhysFolderNode(subFolderPath, System.IO.Path.GetFileName(subFolderPath), FolderType);
        }
    }
}
