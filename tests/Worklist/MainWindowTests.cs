// Tests of the worklist main window's parts that run without the window (part 003): the folder tree
// built from the user's settings, and the dictations of a folder listed in the grid with their counts.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.API;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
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
        /// <summary>
        /// Its constructor initializes UserSettController.I from a settings file in a new temp
        /// folder and points every worklist folder there, so each test sees folders of its own.
        /// </summary>
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        /// <summary>
        /// Kept so that showTrees can place the tree on a form and Dispose can release it.
        /// </summary>
        private DictationFoldersTree m_tree;
        private DictationFoldersTree m_devicesTree;

        public void Dispose()
        {
            // A disposed tree no longer follows the settings: later tests' folders are not read into it.
            m_tree?.Dispose();
            // Clears any file a test marked as being worked on, so it does not keep entries in the
            // next test's folder lists.
            FileListController.Instance.ResetCurrentProcessingFileName();
            m_folders.Dispose();
        }

        /// <summary>
        /// FolderTreeController.initialize fills both trees from the current settings.
        /// </summary>
        private DictationFoldersTree buildFolderTree()
        {
            m_tree = new DictationFoldersTree();
            m_devicesTree = new DictationFoldersTree();
            FolderTreeController.initialize(m_tree, m_devicesTree);
            return m_tree;
        }

        [Fact]
        public void FolderTreeShowsTheVisibleFoldersOfTheSettingsWithTheirSubfolders()
        {
            // The visible folders in settings order give the expected order of the nodes.
            FolderItem[] visible = UserSettController.I.getFolderItems().Where(f => f.Visible).ToArray();
            // The author archive folder is hidden by default, as checked below, so it must have no
            // node.
            FolderItem hidden = UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER);
            // A subfolder of the first visible folder must appear as a child of its node.
            Directory.CreateDirectory(Path.Combine(visible[0].Path, "Letters"));

            DictationFoldersTree tree = buildFolderTree();

            // The top node is found by its key; its children are named by folder ID.
            TreeNode top = tree.Nodes[LocalFoldersTopNode.NodeKey];
            Assert.Equal(visible.Select(f => f.ID), top.Nodes.Cast<TreeNode>().Select(n => n.Name));
            // Each child is cast to SpecialPhysFolderNode, so a node of another type fails the
            // test.
            Assert.Equal(visible.Select(f => f.DisplayName), top.Nodes.Cast<SpecialPhysFolderNode>().Select(n => n.BaseText));
            Assert.Equal(visible[0].Path, ((PhysFolderNode)top.Nodes[0]).FolderPath);
            Assert.False(hidden.Visible);
            Assert.Null(FolderTreeController.getNode(hidden.ID));

            // The subfolder node is a PurePhysFolderNode and takes its parent's folder type.
            PurePhysFolderNode sub = Assert.IsType<PurePhysFolderNode>(top.Nodes[0].Nodes[0]);
            Assert.Equal("Letters", sub.BaseText);
            Assert.Equal(visible[0].FolderType, sub.FolderType);
        }

        /// <summary>The trees on a window, as the main window shows them.</summary>
        private Form showTrees()
        {
            Form form = new Form();
            form.Controls.Add(m_tree);
            form.Controls.Add(m_devicesTree);
            // DoEvents runs the messages queued by showing the form before the caller checks
            // anything.
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void FoldersReadBeforeTheTreeIsShownShowTheirCountsOnceItIs()
        {
            FolderItem first = UserSettController.I.getFolderItems().First(f => f.Visible);
            // One dictation in the first visible folder, whose count the node must show.
            makeDictation(first.Path, "letter.wav", 500, "A");
            TreeNode top = buildFolderTree().Nodes[LocalFoldersTopNode.NodeKey];
            // The folders are read one after the other: once the last one is, the first one's reading is over.
            FolderNodeBase last = (FolderNodeBase)top.Nodes[top.Nodes.Count - 1];
            // Waits at most 500 × 10 ms, about 5 seconds, for the last folder node to finish
            // reading.
            for (int i = 0; i < 500 && !last.IsInitialized; i++)
                System.Threading.Thread.Sleep(10);

            using (showTrees())
                Assert.Equal(first.DisplayName + " (1)", top.Nodes[0].Text);
        }

        [Fact]
        public void FolderSelectedAfterTheDeviceIsSelectedAgain()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            DictationFoldersTree tree = buildFolderTree();
            using (showTrees())
            {
                // Selecting a node in one tree clears the selection in the other and makes its own
                // tree FolderTreeController.SelectedTree, in both directions.
                TreeNodeBase folder = FolderTreeController.getNode(inbox.ID);
                tree.SelectedNode = folder;
                // A device node over the test's temp folder is added to the devices tree only so
                // it can be selected.
                m_devicesTree.Nodes.Add(new DPMFolderNode(m_folders.Dir, "Device"));
                m_devicesTree.SelectedNode = (TreeNodeBase)m_devicesTree.Nodes[0];
                Assert.Same(m_devicesTree, FolderTreeController.SelectedTree);
                Assert.Null(tree.SelectedNode);

                tree.SelectedNode = folder;
                Assert.Same(tree, FolderTreeController.SelectedTree);
                Assert.Null(m_devicesTree.SelectedNode);
            }
        }

        [Fact]
        public void GridLinesOfTheDictationGridAreShownAndHidden()
        {
            using (WorklistGrid grid = new WorklistGrid())
            {
                grid.Initialize();
                Assert.Equal(DataGridViewCellBorderStyle.Single, grid.CellBorderStyle);
                // GridLinesVisible switches CellBorderStyle between Single and None.
                grid.GridLinesVisible = false;
                Assert.Equal(DataGridViewCellBorderStyle.None, grid.CellBorderStyle);
            }
        }

        [Fact]
        public void FolderRemovedFromTheTreeIsHiddenInTheSavedSettings()
        {
            DictationFoldersTree tree = buildFolderTree();
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            // removeActiveFolderNodeFromList works on the node selected here.
            tree.SelectedNode = FolderTreeController.getNode(inbox.ID);

            FunctionalityHandlers.removeActiveFolderNodeFromList();

            Assert.Null(FolderTreeController.getNode(inbox.ID));
            // The settings are read again from the file, so the hidden flag must have been saved,
            // not only set in memory.
            UserSettController.Initialize(Path.Combine(m_folders.Dir, "UserSettings.xml"));
            Assert.False(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Visible);
        }

        [Fact]
        public void FolderRenamedToANameTheFileSystemRefuses_IsReportedAsAnErrorAndKept()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string letters = Directory.CreateDirectory(Path.Combine(inbox.Path, "Letters")).FullName;
            DictationFoldersTree tree = buildFolderTree();
            // Subfolder nodes are keyed by their full path.
            tree.SelectedNode = (TreeNodeBase)FolderTreeController.getNode(inbox.ID).Nodes[letters];
            string errorTitle = null;

            // Two dialogs are answered: the text input gets a name with a slash, and every other
            // modal form is taken as the error, whose title is recorded and which is closed with
            // OK.
            answerDialogs<Form>(FunctionalityHandlers.renameActiveFolderNode, dialog =>
            {
                if (dialog is Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FrmTextInput)
                {
                    // The input box is the single TextBox inside the dialog's first control.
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
            // The refused rename leaves the folder under its old name.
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
            // Dictations of 2 s and 1 s, one with priority 3; the text file has no properties and
            // must not be listed.
            string urgent = makeDictation(folder, "urgent.wav", 1000, "Dr. Smith", priority: 3);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a dictation");
            inbox.Path = folder;
            // The new path is saved to the settings before the tree is built, so the inbox node
            // reads the new folder.
            UserSettController.I.setFolderItem(inbox);

            buildFolderTree();
            FolderNodeBase node = (FolderNodeBase)FolderTreeController.getNode(inbox.ID);

            // As the main window does when the folder is selected.
            inGridOfFolder(node.DictationList, new string[0], grid =>
            {
                // Only the two dictations are rows; notes.txt is left out.
                Assert.Equal(2, grid.Rows.Count);
                UltraGridRow row = grid.Rows.Single(r => (string)r.Cells[WorklistGrid.FILESPEC_COLUMN].Value == urgent);
                // The row shows the file name without its folder, the author, the priority and a
                // 1000 ms sound as a one-second TimeSpan, while the full-path column is hidden.
                Assert.Equal("urgent.wav", row.Cells["WL_FILENAME"].Value);
                Assert.Equal("Dr. Smith", row.Cells["Author"].Value);
                Assert.Equal(3, row.Cells["Priority"].Value);
                Assert.Equal(TimeSpan.FromSeconds(1), row.Cells["DictationLength"].Value);
                Assert.True(grid.DisplayLayout.Bands[0].Columns[WorklistGrid.FILESPEC_COLUMN].Hidden);

                ActiveGridDictationsInfo info = MainGridController.getActiveGridDictationsInfo();
                Assert.True(info.IsInfoValid);
                Assert.Equal(2, info.RowCount);
                Assert.Equal(1, info.PriorityDictationCount);
                // The totals: 2 rows, 1 with a priority, and 2 s + 1 s = 00:00:03.
                Assert.Equal("00:00:03", info.LengthOfAllDictations);

                grid.ClearSelection();
                row.Selected = true;
                info = MainGridController.getActiveGridDictationsInfo();
                // Only the selected 1-second row counts in the selected totals.
                Assert.Equal(1, info.SelectedRowCount);
                Assert.Equal("00:00:01", info.LengthOfSelectedDictations);

                // refreshInfo sets the node text to the display name with the count of 2.
                node.refreshInfo();
                Assert.Equal(inbox.DisplayName + " (2)", node.Text);
            });

            // After inGridOfFolder has deactivated the grid controllers, no active grid gives
            // valid info.
            Assert.False(MainGridController.getActiveGridDictationsInfo().IsInfoValid);
        }

        [Fact]
        public void SelectedRowsEnableTheFunctionsOnTheSelectedDictations()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string first = makeDictation(inbox.Path, "first.wav", 500, "");
            string second = makeDictation(inbox.Path, "second.wav", 500, "");
            FunctionalityController.initialize();
            // The functions are registered for transcription before the grid exists, so their
            // state follows the selection in it.
            FunctionalityController.registerAppDependentFunctionalities(WorklistAppType.Transcription);
            Func<FunctionalityID, bool> enabled = FunctionalityController.isFunctionalityEnabled;

            // Starts with only the first dictation selected: delete and rename are both enabled.
            inGridOfFolder(FolderDSManager.I.getDataSet(inbox), new[] { first }, grid =>
            {
                Assert.True(enabled(FunctionalityID.MNU_EDIT_DELETE_DICT));
                Assert.True(enabled(FunctionalityID.MNU_EDIT_RENAME_DICT));

                // With both rows selected delete stays enabled but rename, which needs exactly
                // one, is not.
                grid.Rows.Single(r => (string)r.Cells[WorklistGrid.FILESPEC_COLUMN].Value == second).Selected = true;
                Assert.True(enabled(FunctionalityID.MNU_EDIT_DELETE_DICT));
                Assert.False(enabled(FunctionalityID.MNU_EDIT_RENAME_DICT));

                grid.ClearSelection();
                // With nothing selected neither function is enabled.
                Assert.False(enabled(FunctionalityID.MNU_EDIT_DELETE_DICT));
                Assert.False(enabled(FunctionalityID.MNU_EDIT_RENAME_DICT));
            });
        }

        [Fact]
        public void HotkeyOfTheSettingsInTheGridShowsTheSelectedDictationsProperties()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            makeDictation(inbox.Path, "first.wav", 500, "");
            string second = makeDictation(inbox.Path, "second.wav", 500, "");
            FunctionalityController.initialize();
            FunctionalityController.registerAppDependentFunctionalities(WorklistAppType.Transcription);
            // Assigns F8 to the show-properties hotkey in the live settings object, without
            // writing the file.
            UserSettController.I.SettingsObject.setItem(new HotkeySettingItem(FunctionalityID.HOTKEY_SHOW_DICT_PROPERTIES.LocalizationID, Keys.F8));
            string shown = null;

            inGridOfFolder(FolderDSManager.I.getDataSet(inbox), new[] { second }, grid => answerDialogs<FrmDictProperties>(() =>
            {
                // A WM_KEYDOWN for F8 goes through PreProcessMessage as the message loop would
                // pass it; the grid must report it as handled, and the dialog it opens is answered
                // by the timer.
                Message key = Message.Create(grid.Handle, NativeMethods.WM_KEYDOWN, (IntPtr)Keys.F8, IntPtr.Zero);
                Assert.True(grid.PreProcessMessage(ref key));
            }, dialog =>
            {
                // The title names the selected file, so the dialog shows the second dictation's
                // properties.
                shown = dialog.Text;
                ((Button)dialog.CancelButton).PerformClick();
            }));

            Assert.Equal("Dictation properties - second.wav", shown);
        }

        [Fact]
        public void FolderListFollowsItsDictationFilesButKeepsTheOneBeingWorkedOn()
        {
            // A folder item with a new ID, not one of the settings' folders, so its data set is
            // built afresh.
            FolderItem inbox = new FolderItem("TEST_" + Guid.NewGuid().ToString("N"), FolderType.INBOX_FOLDER, Path.Combine(m_folders.Dir, "Watched"), "Watched", true, false, true);
            Directory.CreateDirectory(inbox.Path);
            string first = makeDictation(inbox.Path, "first.wav", 500, "A");
            // The data set is read when first asked for and holds the one dictation.
            DSFILELIST list = FolderDSManager.I.getDataSet(inbox);
            Assert.Equal(1, list.DICTATION.Rows.Count);

            string second = makeDictation(inbox.Path, "second.wav", 500, "B");
            // Refreshing by the properties file path updates the entry of its sound, which now
            // appears with author B.
            FolderDSManager.I.refreshDictationEntry(second + ".xml");
            Assert.Equal("B", list.DICTATION.FindByFILESPEC(second)["Author"]);

            File.WriteAllText(Path.Combine(inbox.Path, "readme.txt"), "x");
            // A file that is not a dictation adds no row, so the count stays 2.
            FolderDSManager.I.refreshDictationEntry(Path.Combine(inbox.Path, "readme.txt"));
            Assert.Equal(2, list.DICTATION.Rows.Count);

            // While first is the file being worked on, deleting it with its properties and
            // refreshing keeps its row.
            FileListController.Instance.CurrentProcessingFileName = first;
            File.Delete(first);
            File.Delete(first + ".xml");
            FolderDSManager.I.refreshDictationEntry(first);
            Assert.NotNull(list.DICTATION.FindByFILESPEC(first));

            FileListController.Instance.ResetCurrentProcessingFileName();
            // After the reset the same refresh drops the row, leaving 1.
            FolderDSManager.I.refreshDictationEntry(first);
            Assert.Null(list.DICTATION.FindByFILESPEC(first));
            Assert.Equal(1, list.DICTATION.Rows.Count);
            // This folder is not among the settings' folders that WorklistTestFolders.Dispose
            // stops watching, so it is removed here.
            FolderDSManager.I.removeWatchedFolder(inbox.ID);
        }
    }
}
