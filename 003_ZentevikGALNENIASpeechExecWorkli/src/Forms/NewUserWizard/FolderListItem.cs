/*
 * Wraps a FolderItem so that it can sit in a list. ToString supplies the visible text, and Equals
 * treats a wrapper as matching either another wrapper or a bare FolderItem that holds the same
 * item.
 */
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using System;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NewUserWizard
{
    class FolderListItem
    {
        FolderItem m_FolderItem;

        public FolderListItem(FolderItem folderItem)
        {
            Trace.LogEnter("FolderListItem", "FolderListItem");

            m_FolderItem = folderItem;
        }

        public FolderItem FolderItem
        {
            get { return m_FolderItem; }
            set { m_FolderItem = value; }
        }

        public override bool Equals(object obj)
        {
            FolderListItem other = obj as FolderListItem;
            FolderItem otherFolderItem = obj as FolderItem;
            if (other != null)
            {
                // Two wrappers are equal when their FolderItem values compare equal with ==. A
                // bare FolderItem is compared the same way.
                return (other.FolderItem == FolderItem);
            }
            else if (otherFolderItem != null)
            {
                return (otherFolderItem == FolderItem);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The path is resolved on every call. For example, the display name "Archive" with a
            // resolved path of "D:\Work" gives "Archive (D:\Work)".
            return m_FolderItem.DisplayName + " (" + DirectoryHelper.resolvePath(m_FolderItem.Path) + ")";
        }
    }
}
