using System;
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;
using SpExec.WebDrive.Client;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The View menu: showing and hiding the toolbar, the folder tree, the upload queue, the
    /// status bar and the grid lines (each remembered for the user's role), the default layout,
    /// reading the selected folder again and the columns of the list.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// Remembers whether the item is shown (the main window restores it at the next start) and
        /// checks its menu item and toolbar button.
        /// </summary>
        private static void storeViewItemState(FunctionalityID funcID, bool bVisible)
        {
            LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, new UIItemInfo(funcID.LocalizationID, bVisible));
            MainToolbarController.setStateToolCheckedState(funcID.ID, bVisible);
        }

        internal static void toggleShowToolbar()
        {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowToolbar");

            bool bVisible = !WLMainForm.MainToolbarHost.Visible;
            WLMainForm.MainToolbarHost.Visible = bVisible;
            storeViewItemState(FunctionalityID.MNU_VIEW_TOOLBAR, bVisible);
        }

        internal static void toggleShowFolderTree()
        {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowFolderTree");

            WLMainForm.ToggleShowPanel(WorklistPanelType.FolderTree);
            storeViewItemState(FunctionalityID.MNU_VIEW_TREE, WLMainForm.IsPanelVisible(WorklistPanelType.FolderTree));
        }

        /// <summary>
        /// The cloud upload queue (View menu and the cloud toolbar button).
        /// </summary>
        internal static void toggleShowUploadQueue()
        {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowUploadQueue");

            WLMainForm.ToggleShowPanel(WorklistPanelType.UploadQueue);
            storeViewItemState(FunctionalityID.MNU_VIEW_UPLOAD_QUEUE, WLMainForm.IsPanelVisible(WorklistPanelType.UploadQueue));
        }

        internal static void toggleShowStatusbar()
        {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowStatusbar");
            storeViewItemState(FunctionalityID.MNU_VIEW_STATUSBAR, WLMainForm.toggleShowStatusbar());
        }

        internal static void toggleShowGridLines()
        {
            Trace.LogEnter("FunctionalityHandlers", "toggleShowGridLines");

            if (MainGridController.ActiveController != null)
                storeViewItemState(FunctionalityID.MNU_VIEW_GRIDLINES, WLMainForm.toggleShowGridLines());
        }

        /// <summary>
        /// Puts the panes back where they were at the first start and shows the toolbar, the
        /// folder tree, the status bar and the grid lines again; the upload queue is hidden.
        /// </summary>
        internal static void resetUIToDefaults()
        {
            Trace.LogEnter("FunctionalityHandlers", "resetUIToDefaults");

            // The dock layout shows the tree, hides the upload queue and stores both.
            WLMainForm.ResetDockLayout();

            WLMainForm.MainToolbarHost.Visible = true;
            storeViewItemState(FunctionalityID.MNU_VIEW_TOOLBAR, true);
            WLMainForm.setShowStatusbar(true);
            storeViewItemState(FunctionalityID.MNU_VIEW_STATUSBAR, true);
            storeViewItemState(FunctionalityID.MNU_VIEW_GRIDLINES, WLMainForm.setShowGridLines(true));
        }

        /// <summary>
        /// Reads the selected folder again (View, Refresh); a cloud folder is synchronized with
        /// the cloud first.
        /// </summary>
        internal static void synchronize()
        {
            Trace.LogEnter("FunctionalityHandlers", "synchronize");
            refreshSelectedFolder(false);
        }

        /// <summary>
        /// Reads the selected folder again, and its dictations' properties from their files rather
        /// than from the cache.
        /// </summary>
        internal static void synchronizeWithoutCache()
        {
            Trace.LogEnter("FunctionalityHandlers", "synchronizeWithoutCache");
            refreshSelectedFolder(true);
        }

        internal static void refreshByHotkey()
        {
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER);
        }

        /// <summary>
        /// Only one refresh runs at a time; a refresh asked for meanwhile is dropped.
        /// </summary>
        private static void refreshSelectedFolder(bool bWithoutCache)
        {
            if (!FunctionalityController.SetIsRefreshExecutionRunningIfPossible())
                return;

            try
            {
                FolderNodeBase node = FolderTreeController.SelectedFolderNode;
                PhysFolderNode physNode = node as PhysFolderNode;
                if (physNode != null)
                {
                    if (ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(physNode.FolderPath))
                        WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();

                    if (bWithoutCache && Directory.Exists(physNode.FolderPath))
                    {
                        SearchOption searchOption = physNode.ShowSubfolderContentsInFileList ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                        foreach (string sFile in Directory.GetFiles(physNode.FolderPath, "*", searchOption))
                            DictContWrapper.DictPropController.RemoveFromCache(sFile);
                    }

                    FolderDSManager.I.reloadFolder(physNode.Key);
                }

                if (node != null)
                    node.refreshInfo();

                WLMainForm.refreshTreeNodeRelatedElements();
                refreshDictationList();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                FunctionalityController.SetIsRefreshExecutionNotRunningIfPossible();
            }
        }

        /// <summary>
        /// The columns of the dictation list: which are shown and in what order. The choice is
        /// stored in the user's settings and the list is shown again with it.
        /// </summary>
        internal static void showColumnSettingsDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showColumnSettingsDialog");

            try
            {
                GridControllerBase controller = MainGridController.ActiveController;
                if (controller == null || controller.Grid == null || controller.Grid.DisplayLayout.Bands.Count == 0)
                    return;

                using (FrmColumnSettings frm = new FrmColumnSettings(controller.Grid.DisplayLayout.Bands[0], FileListController.Instance.AlwaysHiddenColumnIDs))
                {
                    if (frm.ShowDialog(DialogOwner) != DialogResult.OK)
                        return;
                }

                if (controller.storeGridColumnSettings())
                    UserSettController.I.save();
                refreshDictationList();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
    }
}
