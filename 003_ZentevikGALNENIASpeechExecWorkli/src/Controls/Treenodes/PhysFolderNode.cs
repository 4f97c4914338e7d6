using System;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes
{
    /// <summary>
    /// A node of a folder on disk. Its subfolders are its children (plain folder nodes); its
    /// dictations come from the folder data manager, which reads and watches the folder.
    /// </summary>
    internal abstract partial class PhysFolderNode : FolderNodeBase
    {
        protected PhysFolderNode(string key, string baseText, string folderPath, FolderType folderType, bool showSubfolderContentsInFileList)
            : base(key, baseText)
        {
            FolderPath = folderPath;
            FolderType = folderType;
            ShowSubfolderContentsInFileList = showSubfolderContentsInFileList;
        }

        /// <summary>A folder outside the worklist's folders (e.g. a device's) whose dictations come in like the inbox's.</summary>
        protected PhysFolderNode(string key, string baseText, string folderPath)
            : this(key, baseText, folderPath, FolderType.INBOX_FOLDER, false)
        {
        }

        internal string FolderPath { get; }

        /// <summary>The job of the folder; a subfolder has the job of the folder it is in.</summary>
        internal FolderType FolderType { get; }

        internal bool ShowSubfolderContentsInFileList { get; }

        /// <summary>The folder as the folder data manager knows it (by the node's key).</summary>
        internal FolderItem FolderItem
        {
            get { return new FolderItem(Key, FolderType, FolderPath, BaseText, true, ShowSubfolderContentsInFileList, true); }
        }

        internal override DSFILELIST DictationList
        {
            get { return FolderDSManager.I.getDataSet(FolderItem); }
        }

        internal override bool IsInitialized
        {
            get { return FolderDSManager.I.isLoaded(FolderItem); }
        }

        protected override bool checkFolderContentsAvailable()
        {
            return DirectoryHelper.directoryExistsWithTimeout(FolderPath);
        }

        /// <summary>
        /// A node for each subfolder, in name order; nodes of folders gone are removed. The subfolders'
        /// nodes get their own subfolders' nodes too, so that they show whether they can be expanded.
        /// </summary>
        protected override void refreshChildren()
        {
            refreshSubFolderNodes(FolderContentsAvailable);

            foreach (PhysFolderNode child in Nodes.OfType<PhysFolderNode>())
            {
                child.refreshSubFolderNodes(true);
            }
        }

        private void refreshSubFolderNodes(bool folderAvailable)
        {
            string[] subFolders = new string[0];

            if (folderAvailable)
            {
                try
                {
                    subFolders = Directory.GetDirectories(FolderPath).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }

            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                PurePhysFolderNode child = Nodes[i] as PurePhysFolderNode;

                if (child != null && !subFolders.Contains(child.FolderPath, StringComparer.OrdinalIgnoreCase))
                {
                    Nodes.RemoveAt(i);
                }
            }

            for (int i = 0; i < subFolders.Length; i++)
            {
                if (!Nodes.ContainsKey(subFolders[i]))
                {
                    Nodes.Insert(i, createSubFolderNode(subFolders[i]));
                }
            }
        }

        protected virtual PurePhysFolderNode createSubFolderNode(string subFolderPath)
        {
            return new PurePhysFolderNode(subFolderPath, Path.GetFileName(subFolderPath), FolderType);
        }
    }
}
