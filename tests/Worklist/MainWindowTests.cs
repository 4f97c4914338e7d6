// Tests of the worklist main window's parts that run without the window (part 003): the folder tree
// built from the user's settings, and the dictations of a folder listed in the grid with their counts.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Tests.Workflow;
using static Tests.Workflow.WorklistTestFolders;

namespace Tests.Worklist
{
    /// <summary>The tests that replace the user's settings (UserSettController.I) run one after the other.</summary>
    [CollectionDefinition("UserSettings")]
    public class UserSettingsCollection
    {
    }

    [Collection("UserSettings")]
    public class MainWindowTests : IDisposable
    {
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        private DictationFoldersTree m_tree;

        public void Dispose()
        {
            // A disposed tree no longer follows the settings: later tests' folders are not read into it.
            m_tree?.Dispose();
            FileListController.Instance.ResetCurrentProcessingFileName();
            m_folders.Dispose();
        }

        private DictationFoldersTree buildFolderTree()
        {
            m_tree = new DictationFoldersTree();
            FolderTreeController.initialize(m_tree, new DictationFoldersTree());
            return m_tree;
        }

        [Fact]
        public void FolderTreeShowsTheVisibleFoldersOfTheSettingsWithTheirSubfolders()
        {
            FolderItem[] visible = UserSettController.I.getFolderItems().Where(f => f.Visible).ToArray();
            FolderItem hidden = UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER);
            Directory.CreateDirectory(Path.Combine(visible[0].Path, "Letters"));

            DictationFoldersTree tree = buildFolderTree();

            TreeNode top = tree.Nodes[LocalFoldersTopNode.NodeKey];
            Assert.Equal(visible.Select(f => f.ID), top.Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(visible.Select(f => f.DisplayName), top.Nodes.Cast<SpecialPhysFolderNode>().Select(n => n.BaseText));
            Assert.Equal(visible[0].Path, ((PhysFolderNode)top.Nodes[0]).FolderPath);
            Assert.False(hidden.Visible);
            Assert.Null(FolderTreeController.getNode(hidden.ID));

            PurePhysFolderNode sub = Assert.IsType<PurePhysFolderNode>(top.Nodes[0].Nodes[0]);
            Assert.Equal("Letters", sub.BaseText);
            Assert.Equal(visible[0].FolderType, sub.FolderType);
        }

        [Fact]
        public void FolderRemovedFromTheTreeIsHiddenInTheSavedSettings()
        {
            DictationFoldersTree tree = buildFolderTree();
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            tree.SelectedNode = FolderTreeController.getNode(inbox.ID);

            FunctionalityHandlers.removeActiveFolderNodeFromList();

            Assert.Null(FolderTreeController.getNode(inbox.ID));
            UserSettController.Initialize(Path.Combine(m_folders.Dir, "UserSettings.xml"));
            Assert.False(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Visible);
        }

        [Fact]
        public void FolderRenamedToANameTheFileSystemRefuses_IsReportedAsAnErrorAndKept()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string letters = Directory.CreateDirectory(Path.Combine(inbox.Path, "Letters")).FullName;
            DictationFoldersTree tree = buildFolderTree();
            tree.SelectedNode = (TreeNodeBase)FolderTreeController.getNode(inbox.ID).Nodes[letters];
            string errorTitle = null;

            answerDialogs<Form>(FunctionalityHandlers.renameActiveFolderNode, dialog =>
            {
                if (dialog is Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FrmTextInput)
                {
                    dialog.Controls[0].Controls.OfType<TextBox>().Single().Text = "a/b";
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else
                {
                    errorTitle = dialog.Text;
                    dialog.DialogResult = DialogResult.OK;
                }
            });

            Assert.Equal("Error", errorTitle);
            Assert.True(Directory.Exists(letters));
        }

        [Fact]
        public void SelectedFolderListsItsDictationsWithTheirPropertiesAndCounts()
        {
            // The inbox is moved to a folder that holds two dictations and another file.
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string folder = Path.Combine(m_folders.Dir, "Incoming");
            Directory.CreateDirectory(folder);
            makeDictation(folder, "letter.wav", 2000, "Dr. Miller");
            string urgent = makeDictation(folder, "urgent.wav", 1000, "Dr. Smith", priority: 3);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a dictation");
            inbox.Path = folder;
            UserSettController.I.setFolderItem(inbox);

            buildFolderTree();
            FolderNodeBase node = (FolderNodeBase)FolderTreeController.getNode(inbox.ID);

            // As the main window does when the folder is selected.
            inGridOfFolder(node.DictationList, new string[0], grid =>
            {
                Assert.Equal(2, grid.Rows.Count);
                UltraGridRow row = grid.Rows.Single(r => (string)r.Cells[WorklistGrid.FILESPEC_COLUMN].Value == urgent);
                Assert.Equal("urgent.wav", row.Cells["WL_FILENAME"].Value);
                Assert.Equal("Dr. Smith", row.Cells["Author"].Value);
                Assert.Equal(3, row.Cells["Priority"].Value);
                Assert.Equal(TimeSpan.FromSeconds(1), row.Cells["DictationLength"].Value);
                Assert.True(grid.DisplayLayout.Bands[0].Columns[WorklistGrid.FILESPEC_COLUMN].Hidden);

                ActiveGridDictationsInfo info = MainGridController.getActiveGridDictationsInfo();
                Assert.True(info.IsInfoValid);
                Assert.Equal(2, info.RowCount);
                Assert.Equal(1, info.PriorityDictationCount);
                Assert.Equal("00:00:03", info.LengthOfAllDictations);

                grid.ClearSelection();
                row.Selected = true;
                info = MainGridController.getActiveGridDictationsInfo();
                Assert.Equal(1, info.SelectedRowCount);
                Assert.Equal("00:00:01", info.LengthOfSelectedDictations);

                node.refreshInfo();
                Assert.Equal(inbox.DisplayName + " (2)", node.Text);
            });

            Assert.False(MainGridController.getActiveGridDictationsInfo().IsInfoValid);
        }

        [Fact]
        public void FolderListFollowsItsDictationFilesButKeepsTheOneBeingWorkedOn()
        {
            FolderItem inbox = new FolderItem("TEST_" + Guid.NewGuid().ToString("N"), FolderType.INBOX_FOLDER, Path.Combine(m_folders.Dir, "Watched"), "Watched", true, false, true);
            Directory.CreateDirectory(inbox.Path);
            string first = makeDictation(inbox.Path, "first.wav", 500, "A");
            DSFILELIST list = FolderDSManager.I.getDataSet(inbox);
            Assert.Equal(1, list.DICTATION.Rows.Count);

            string second = makeDictation(inbox.Path, "second.wav", 500, "B");
            FolderDSManager.I.refreshDictationEntry(second + ".xml");
            Assert.Equal("B", list.DICTATION.FindByFILESPEC(second)["Author"]);

            File.WriteAllText(Path.Combine(inbox.Path, "readme.txt"), "x");
            FolderDSManager.I.refreshDictationEntry(Path.Combine(inbox.Path, "readme.txt"));
            Assert.Equal(2, list.DICTATION.Rows.Count);

            FileListController.Instance.CurrentProcessingFileName = first;
            File.Delete(first);
            File.Delete(first + ".xml");
            FolderDSManager.I.refreshDictationEntry(first);
            Assert.NotNull(list.DICTATION.FindByFILESPEC(first));

            FileListController.Instance.ResetCurrentProcessingFileName();
            FolderDSManager.I.refreshDictationEntry(first);
            Assert.Null(list.DICTATION.FindByFILESPEC(first));
            Assert.Equal(1, list.DICTATION.Rows.Count);
            FolderDSManager.I.removeWatchedFolder(inbox.ID);
        }
    }
}
