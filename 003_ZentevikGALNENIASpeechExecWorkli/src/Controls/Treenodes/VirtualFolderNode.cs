using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of a folder that is not on disk: it lists the dictations of other folders together.
    /// Nothing can be dropped on it.
    /// </summary>
    internal partial class VirtualFolderNode : FolderNodeBase
    {
        private readonly FolderItem[] m_sourceFolders;

        internal VirtualFolderNode(string key, string baseText, FolderItem[] sourceFolders) : base(key, baseText)
        {
            m_sourceFolders = sourceFolders;
        }

        /// <summary>A new list of the source folders' dictations.</summary>
        internal override DSFILELIST DictationList
        {
            get
            {
                DSFILELIST merged = new DSFILELIST();

                foreach (FolderItem folder in m_sourceFolders)
                {
                    merged.Merge(FolderDSManager.I.getDataSet(folder));
                }

                return merged;
            }
        }

        internal override bool IsInitialized
        {
            get { return m_sourceFolders.All(f => FolderDSManager.I.isLoaded(f)); }
        }

        protected override bool checkFolderContentsAvailable()
        {
            return true;
        }
    }
}
