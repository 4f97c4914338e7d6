using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of a folder of dictations. Its text is the folder's name (BaseText) followed by the
    /// number of its dictations once they have been read (IsInitialized). DictationList is what the
    /// dictation grid shows for it.
    /// </summary>
    internal abstract partial class FolderNodeBase : TreeNodeBase
    {
        private bool m_folderContentsAvailable = true;

        protected FolderNodeBase(string key, string baseText) : base(key, baseText)
        {
            BaseText = baseText;
        }

        internal string BaseText { get; private set; }

        /// <summary>The folder's dictations (read on first use).</summary>
        internal abstract DSFILELIST DictationList { get; }

        /// <summary>The dictations have been read.</summary>
        internal abstract bool IsInitialized { get; }

        /// <summary>Whether the folder could be reached when its info was last refreshed.</summary>
        internal bool FolderContentsAvailable
        {
            get { return m_folderContentsAvailable; }
        }

        /// <summary>Reads the dictations (the folder tree does this in the background).</summary>
        internal void initialize()
        {
            _ = DictationList;
        }

        internal void refreshInfo()
        {
            refreshInfo(null);
        }

        /// <summary>
        /// Takes the folder's state as it is now: whether it can be reached (doesFolderExist when it
        /// is known, else checked), its text and its subfolders. The folder tree controller is told
        /// when the selected folder is lost or comes back.
        /// </summary>
        internal void refreshInfo(bool? doesFolderExist)
        {
            Trace.LogEnter("FolderNodeBase", "refreshInfo", "{0}", BaseText);

            bool wasAvailable = m_folderContentsAvailable;
            m_folderContentsAvailable = doesFolderExist ?? checkFolderContentsAvailable();

            Text = (m_folderContentsAvailable && IsInitialized) ? string.Format("{0} ({1})", BaseText, DictationList.DICTATION.Rows.Count) : BaseText;

            refreshChildren();

            if (wasAvailable != m_folderContentsAvailable)
            {
                FolderTreeController.OnFolderAvailabilityChanged(this, m_folderContentsAvailable);
            }
        }

        protected abstract bool checkFolderContentsAvailable();

        /// <summary>Brings the child nodes in line with the folder; nothing for a folder without children.</summary>
        protected virtual void refreshChildren()
        {
        }
    }
}
