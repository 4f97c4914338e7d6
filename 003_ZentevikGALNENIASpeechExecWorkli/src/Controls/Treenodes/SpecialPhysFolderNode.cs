using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of one of the worklist's folders from the settings (inbox, finished dictations, …);
    /// its key is the folder's ID. Such a folder is not renamed or deleted from the tree, but it can
    /// be removed from the tree.
    /// </summary>
    internal partial class SpecialPhysFolderNode : PurePhysFolderNode
    {
        internal SpecialPhysFolderNode(FolderItem folderItem)
            : base(folderItem.ID, folderItem.DisplayName, DirectoryHelper.resolvePath(folderItem.Path), folderItem.FolderType,
                  folderItem.ShowSubfolderContentsInFileList)
        {
        }

        protected SpecialPhysFolderNode(string key, string baseText, string folderPath, FolderType folderType)
            : base(key, baseText, folderPath, folderType, false)
        {
        }
    }
}
