using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The folder trees of the main window. The folder tree shows, under its top node, the
    /// worklist's folders from the user's settings that are visible, in their order, each with its
    /// subfolders; it is built again when those folders change. The dictations of the folders are
    /// read in the background, the selected folder first. The controller knows the tree with the
    /// selection, runs the folder commands and enables them for the active folder.
    /// </summary>
    internal static partial class FolderTreeController
    {
        private static readonly List<FolderNodeBase> s_initQueue = new List<FolderNodeBase>();
        private static Thread s_initThread;
        private static DictationFoldersTree s_folderTree;
        private static DictationFoldersTree s_devicesTree;
        private static FolderItem[] s_shownFolders = new FolderItem[0];

        internal static event Action SelectedFolderDisconnected;

        internal static event Action SelectedFolderReconnected;

        /// <summary>The tree whose selection is the current one.</summary>
        internal static DictationFoldersTree SelectedTree { get; private set; }

        internal static FolderNodeBase SelectedFolderNode
        {
            get { return (SelectedTree != null) ? SelectedTree.SelectedFolderNode : null; }
        }

        /// <summary>Set while the cloud service's folders are put into the tree again.</summary>
        internal static bool IsRebuildingSELiveTree { get; set; }

        /// <summary>The text of the cloud service's top node (it names the account); empty without one.</summary>
        internal static string SpeechLiveTopNodeWithAccountName
        {
            get
            {
                TreeNode topNode = (s_folderTree != null) ? s_folderTree.Nodes[SELiveFoldersTopNode.NodeKey] : null;
                return (topNode != null) ? topNode.Text : "";
            }
        }

        /// <summary>Fills the folder tree from the user's settings and follows the selection of both trees.</summary>
        internal static void initialize(DictationFoldersTree folderTree, DictationFoldersTree devicesTree)
        {
            Trace.LogEnter("FolderTreeController", "initialize");

            s_folderTree = folderTree;
            s_devicesTree = devicesTree;
            SelectedTree = folderTree;

            lock (s_initQueue)
            {
                s_initQueue.Clear();
            }

            folderTree.AfterSelect += onTreeAfterSelect;
            devicesTree.AfterSelect += onTreeAfterSelect;

            UserSettController.UserSettingsChanged -= onUserSettingsChanged;
            UserSettController.UserSettingsChanged += onUserSettingsChanged;

            buildLocalFolderTree();
            buildSELiveFolderTree();
        }

        /// <summary>
        /// Puts the visible folders from the settings under the top node, reads their dictations in
        /// the background, and selects the folder selected last (else the first one) once the tree
        /// is shown.
        /// </summary>
        private static void buildLocalFolderTree()
        {
            Trace.LogEnter("FolderTreeController", "buildLocalFolderTree");

            FolderItem[] folders = UserSettController.I.getFolderItems().Where(f => f.Visible && f.Enabled).ToArray();

            s_shownFolders = folders.Select(f => new FolderItem(f.ID, f.FolderType, f.Path, f.DisplayName, f.Visible, f.ShowSubfolderContentsInFileList, f.Enabled)).ToArray();

            LocalFoldersTopNode topNode = new LocalFoldersTopNode(MainWindowStrings.LOCAL_FOLDERS_TOP_NODE);
            List<FolderNodeBase> folderNodes = new List<FolderNodeBase>();

            foreach (FolderItem folder in folders)
            {
                SpecialPhysFolderNode node = new SpecialPhysFolderNode(folder);
                topNode.Nodes.Add(node);
                folderNodes.Add(node);
            }

            s_folderTree.BeginUpdate();

            try
            {
                s_folderTree.Nodes.RemoveByKey(LocalFoldersTopNode.NodeKey);
                s_folderTree.Nodes.Insert(0, topNode);

                foreach (FolderNodeBase node in folderNodes)
                {
                    node.refreshInfo();
                }

                topNode.Expand();
            }
            finally
            {
                s_folderTree.EndUpdate();
            }

            queueFolderInit(folderNodes);

            if (s_folderTree.IsHandleCreated)
            {
                selectStoredFolder();
            }
            else
            {
                s_folderTree.HandleCreated += onFolderTreeHandleCreated;
            }
        }

        private static void onFolderTreeHandleCreated(object sender, EventArgs e)
        {
            s_folderTree.HandleCreated -= onFolderTreeHandleCreated;
            s_folderTree.BeginInvoke(new Action(showCountsOfFoldersRead));
            s_folderTree.BeginInvoke(new Action(selectStoredFolder));
        }

        /// <summary>The folders read before the tree had its handle show their counts (their reading could not tell the tree).</summary>
        private static void showCountsOfFoldersRead()
        {
            foreach (FolderNodeBase node in s_folderTree.Nodes.Cast<TreeNode>().SelectMany(topNode => topNode.Nodes.OfType<FolderNodeBase>()).Where(n => n.IsInitialized))
            {
                node.refreshInfo();
            }
        }

        private static void selectStoredFolder()
        {
            TreeNodeBase node = getNode(LocalPreferencesManager.I.loadSelectedFolderKey()) as FolderNodeBase;
            TreeNode topNode = s_folderTree.Nodes[LocalFoldersTopNode.NodeKey];

            if (node == null && topNode != null && topNode.Nodes.Count > 0)
            {
                node = topNode.Nodes[0] as TreeNodeBase;
            }

            if (node != null)
            {
                s_folderTree.SelectedNode = node;
            }
        }

        /// <summary>The folders shown are built again when the user's folders have changed.</summary>
        private static void onUserSettingsChanged(UserSettingsChangedEventArgs e)
        {
            FolderItem[] folders = UserSettController.I.getFolderItems().Where(f => f.Visible && f.Enabled).ToArray();

            bool unchanged = folders.Length == s_shownFolders.Length && folders.Zip(s_shownFolders, (a, b) =>
                a.ID == b.ID && a.Path == b.Path && a.DisplayName == b.DisplayName && a.FolderType == b.FolderType &&
                a.ShowSubfolderContentsInFileList == b.ShowSubfolderContentsInFileList).All(same => same);

            if (unchanged || s_folderTree == null || s_folderTree.IsDisposed)
            {
                return;
            }

            if (s_folderTree.InvokeRequired)
            {
                s_folderTree.BeginInvoke(new Action(buildLocalFolderTree));
            }
            else
            {
                buildLocalFolderTree();
            }
        }

        /// <summary>
        /// The other tree's node is unselected, so that a click on it selects it again (a click on
        /// the selected node selects nothing).
        /// </summary>
        private static void onTreeAfterSelect(object sender, SelectEventArgs e)
        {
            SelectedTree = (DictationFoldersTree)sender;
            (SelectedTree == s_folderTree ? s_devicesTree : s_folderTree).SelectedNode = null;
        }

        #region Reading the folders in the background

        private static void queueFolderInit(IEnumerable<FolderNodeBase> nodes)
        {
            lock (s_initQueue)
            {
                s_initQueue.AddRange(nodes);
                startInitThread();
            }
        }

        /// <summary>Reads the folder's dictations next.</summary>
        internal static void SetFolderInitToHighPriority(FolderNodeBase node)
        {
            Trace.LogEnter("FolderTreeController", "SetFolderInitToHighPriority", "{0}", node.BaseText);

            lock (s_initQueue)
            {
                s_initQueue.Remove(node);
                s_initQueue.Insert(0, node);
                startInitThread();
            }
        }

        private static void startInitThread()
        {
            if (s_initThread == null)
            {
                s_initThread = new Thread(initThreadProc) { IsBackground = true, Name = "FolderInit" };
                s_initThread.Start();
            }
        }

        private static void initThreadProc()
        {
            while (true)
            {
                FolderNodeBase node;

                lock (s_initQueue)
                {
                    if (s_initQueue.Count == 0)
                    {
                        s_initThread = null;
                        return;
                    }

                    node = s_initQueue[0];
                    s_initQueue.RemoveAt(0);
                }

                // A folder read already, or no longer in a tree (the tree was built again), is skipped.
                if (node.TreeView == null || node.IsInitialized)
                {
                    continue;
                }

                try
                {
                    node.initialize();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }

                DictationFoldersTree tree = node.TreeView as DictationFoldersTree;

                if (tree != null && tree.IsHandleCreated && !tree.IsDisposed)
                {
                    tree.BeginInvoke(new Action<FolderNodeBase>(onFolderInitialized), node);
                }
            }
        }

        /// <summary>Shows the count of the folder read; the selected folder is shown in the grid now.</summary>
        private static void onFolderInitialized(FolderNodeBase node)
        {
            node.refreshInfo();

            if (node == SelectedFolderNode && WorklistMainClass.I.NormalMainForm != null)
            {
                WorklistMainClass.I.NormalMainForm.UpdateBasedOnSelectedTreeNode(SelectedTree);
            }
        }

        #endregion

        /// <summary>Called by a folder node whose folder could be reached and now cannot, or the other way round.</summary>
        internal static void OnFolderAvailabilityChanged(FolderNodeBase node, bool available)
        {
            if (node != SelectedFolderNode)
            {
                return;
            }

            if (available)
            {
                SelectedFolderReconnected?.Invoke();
            }
            else
            {
                SelectedFolderDisconnected?.Invoke();
            }
        }

        /// <summary>Remembers the folder selected in the folder tree for the next start.</summary>
        internal static void saveSelectedFolder()
        {
            if (SelectedTree == s_folderTree && SelectedFolderNode != null)
            {
                LocalPreferencesManager.I.storeSelectedFolderKey(SelectedFolderNode.Key);
            }
        }

        internal static FolderNodeBase getActiveNode()
        {
            return (SelectedTree != null) ? SelectedTree.ActiveFolderNode : null;
        }

        /// <summary>The node with the key in one of the trees, or null.</summary>
        internal static TreeNodeBase getNode(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            foreach (DictationFoldersTree tree in new[] { s_folderTree, s_devicesTree })
            {
                TreeNode node = (tree != null) ? tree.Nodes.Find(key, true).FirstOrDefault() : null;

                if (node != null)
                {
                    return node as TreeNodeBase;
                }
            }

            return null;
        }

        /// <summary>
        /// Enables the folder commands that fit the tree's active folder: properties for a folder on
        /// disk, removing from the tree for a worklist folder; creating a subfolder in a folder that
        /// can be reached, renaming and deleting for a plain subfolder that can be reached, the backup
        /// for a cloud folder.
        /// </summary>
        internal static void updateFolderRelatedFunctionality(DictationFoldersTree tree, bool? doesFolderExist)
        {
            Trace.LogEnter("FolderTreeController", "updateFolderRelatedFunctionality");

            FolderNodeBase node = (tree != null) ? tree.ActiveFolderNode : null;
            PhysFolderNode physNode = node as PhysFolderNode;
            bool exists = node != null && (doesFolderExist ?? node.FolderContentsAvailable);
            bool isWorklistFolder = node is SpecialPhysFolderNode;
            bool isPlainFolder = physNode is PurePhysFolderNode && !isWorklistFolder;

            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_FOLDER_PROPERTIES, physNode != null, true);
            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_TREE_FOLDER_PROPERTIES, physNode != null, true);
            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE, isWorklistFolder, true);
            FunctionalityController.setFunctionalityEnabledState(FunctionalityID.MNU_TREE_REMOVE_FOLDER_FROM_TREE, isWorklistFolder, true);

            setContextDependentFunctionality(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER, physNode != null && exists);
            setContextDependentFunctionality(FunctionalityID.MNU_FOLDER_RENAME, isPlainFolder && exists);
            setContextDependentFunctionality(FunctionalityID.MNU_FOLDER_DELETE, isPlainFolder && exists);
            setContextDependentFunctionality(FunctionalityID.MNU_FOLDER_BACKUP_ENTIRE_WEBDRIVEFOLDER, node is WebDriveSpecialPhysFolderNode);
        }

        private static void setContextDependentFunctionality(FunctionalityID funcID, bool available)
        {
            if (available)
            {
                FunctionalityController.addContextDependentFunctionality(funcID);
            }
            else
            {
                FunctionalityController.removeContextDependentFunctionality(funcID);
            }
        }

        #region Folder commands

        /// <summary>Creates a subfolder, named by the user, in the active folder and selects it.</summary>
        internal static void createSubFolderUnderActiveFolderNode()
        {
            Trace.LogEnter("FolderTreeController", "createSubFolderUnderActiveFolderNode");

            PhysFolderNode node = getActiveNode() as PhysFolderNode;
            string name = (node != null) ? askFolderName(MainWindowStrings.TITLE_CREATE_FOLDER, "") : null;

            if (name == null)
            {
                return;
            }

            string path = Path.Combine(node.FolderPath, name);
            Directory.CreateDirectory(path);

            node.refreshInfo();
            node.Expand();
            activateNode(node.Nodes[path]);
        }

        /// <summary>Renames the active folder, a plain subfolder, as the user says and selects it.</summary>
        internal static void renameActiveFolderNode()
        {
            Trace.LogEnter("FolderTreeController", "renameActiveFolderNode");

            PurePhysFolderNode node = getActiveNode() as PurePhysFolderNode;
            FolderNodeBase parent = (node != null) ? node.Parent as FolderNodeBase : null;

            if (parent == null || node is SpecialPhysFolderNode)
            {
                return;
            }

            string name = askFolderName(MainWindowStrings.TITLE_RENAME_FOLDER, Path.GetFileName(node.FolderPath));

            if (name == null)
            {
                return;
            }

            string newPath = Path.Combine(Path.GetDirectoryName(node.FolderPath), name);

            FolderDSManager.I.removeWatchedFolder(node.Key);
            Directory.Move(node.FolderPath, newPath);

            parent.refreshInfo();
            activateNode(parent.Nodes[newPath]);
        }

        /// <summary>Deletes the active folder, a plain subfolder, with all it holds, once the user agrees.</summary>
        internal static void deleteActiveFolderNodeFromDisk()
        {
            Trace.LogEnter("FolderTreeController", "deleteActiveFolderNodeFromDisk");

            PurePhysFolderNode node = getActiveNode() as PurePhysFolderNode;
            FolderNodeBase parent = (node != null) ? node.Parent as FolderNodeBase : null;

            if (parent == null || node is SpecialPhysFolderNode)
            {
                return;
            }

            if (FormManager.MsgBox(string.Format(MainWindowStrings.MESSAGE_CONFIRM_DELETE_FOLDER, node.FolderPath), MainWindowStrings.TITLE_DELETE_FOLDER,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            FolderDSManager.I.removeWatchedFolder(node.Key);
            Directory.Delete(node.FolderPath, true);

            parent.refreshInfo();
            parent.activate();
        }

        /// <summary>Hides the active worklist folder from the tree (the folder stays in the settings and on disk).</summary>
        internal static void removeActiveFolderNodeFromTree()
        {
            Trace.LogEnter("FolderTreeController", "removeActiveFolderNodeFromTree");

            FolderItem folder = getActiveWorklistFolder();

            if (folder != null)
            {
                folder.Visible = false;
                UserSettController.I.setFolderItem(folder);
            }
        }

        /// <summary>
        /// Shows the active folder's properties; for a worklist folder the name and whether it lists
        /// the dictations of its subfolders can be changed.
        /// </summary>
        internal static void showActiveFolderNodeProperties(IWin32Window owner)
        {
            Trace.LogEnter("FolderTreeController", "showActiveFolderNodeProperties");

            PhysFolderNode node = getActiveNode() as PhysFolderNode;

            if (node == null)
            {
                return;
            }

            FolderItem folder = getActiveWorklistFolder();

            using (FrmFolderProperties frm = new FrmFolderProperties(node.BaseText, node.FolderPath,
                node.IsInitialized ? node.DictationList.DICTATION.Rows.Count : (int?)null, node.ShowSubfolderContentsInFileList, folder != null))
            {
                if (frm.ShowDialog(owner) == DialogResult.OK && folder != null)
                {
                    folder.DisplayName = (frm.FolderName.Length > 0) ? frm.FolderName : folder.DisplayName;
                    folder.ShowSubfolderContentsInFileList = frm.ShowSubfolderContents;
                    UserSettController.I.setFolderItem(folder);
                }
            }
        }

        private static FolderItem getActiveWorklistFolder()
        {
            SpecialPhysFolderNode node = getActiveNode() as SpecialPhysFolderNode;
            return (node != null) ? UserSettController.I.getFolderItems().FirstOrDefault(f => f.ID == node.Key) : null;
        }

        /// <summary>The folder name the user enters, or null when cancelled, unchanged or not valid.</summary>
        private static string askFolderName(string title, string currentName)
        {
            string name = FrmTextInput.Ask(title, MainWindowStrings.LABEL_FOLDER_NAME, currentName, false);
            name = (name != null) ? name.Trim() : null;

            if (string.IsNullOrEmpty(name) || name == currentName)
            {
                return null;
            }

            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name == "." || name == "..")
            {
                FormManager.MsgBoxError(string.Format(MainWindowStrings.MESSAGE_INVALID_FOLDER_NAME, name));
                return null;
            }

            return name;
        }

        private static void activateNode(TreeNode node)
        {
            TreeNodeBase treeNode = node as TreeNodeBase;

            if (treeNode != null)
            {
                treeNode.activate();
            }
        }

        #endregion
    }
}
