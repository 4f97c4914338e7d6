using SpExec.WebDrive.Client.Folders.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes
{
    /// <summary>
    /// The to-do list of the cloud service: the dictations of its folders that wait for work, in one list.
    /// </summary>
    internal partial class WebDriveToDoFolderNode : VirtualFolderNode, IOnlineOfflineTreenode
    {
        internal WebDriveToDoFolderNode(string key, string baseText, FolderItem[] toDoFolders)
            : base(key, baseText, toDoFolders)
        {
        }
    }
}
