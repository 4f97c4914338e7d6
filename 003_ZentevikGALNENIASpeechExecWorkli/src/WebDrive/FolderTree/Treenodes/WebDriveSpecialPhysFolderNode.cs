using SpExec.WebDrive.Client.Folders.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes
{
    /// <summary>
    /// A node of one of the cloud service's folders (its local copy on disk), given like a worklist
    /// folder; its subfolders are cloud folders too.
    /// </summary>
    internal partial class WebDriveSpecialPhysFolderNode : SpecialPhysFolderNode, IOnlineOfflineTreenode
    {
        internal WebDriveSpecialPhysFolderNode(FolderItem folderItem) : base(folderItem)
        {
        }

        protected override PurePhysFolderNode createSubFolderNode(string subFolderPath)
        {
            return new WebDrivePurePhysFolderNode(subFolderPath, System.IO.Path.GetFileName(subFolderPath), FolderType);
        }
    }
}
