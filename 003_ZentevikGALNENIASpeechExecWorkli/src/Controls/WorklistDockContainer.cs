/*
 * Builds the body of the main window and manages the panes docked around the dictation grid. The
 * constructor creates the folder tree and devices tree inside one left panel, creates the upload
 * queue panel, and places the grid under a caption bar. Only the grid pane is added to the control
 * directly. InitializeDockLayout then hands the tree panel and the upload queue to the dock
 * manager. After that, ShowPanel, ToggleShowPanel and storePaneVisibility find the panes by the
 * WorklistPanelType names given to them in the constructor. InitializeGridCaptionTooltip must run
 * before either tooltip setter, because it creates the tooltip manager they use. Showing or hiding
 * a pane updates the toolbar's checked items, and SaveDockLayout writes each pane's visibility to
 * the local preferences under the user's role.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolTip;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// The body of the main window: the dictation grid under its caption (the folder shown), and the
    /// panes docked around it, each keyed by its WorklistPanelType name: on the left the folder tree
    /// with the devices tree below it, at the bottom the upload queue. The panes' visibility is kept
    /// in the local preferences (as the view menu's items).
    /// </summary>
    internal partial class WorklistDockContainer : UserControl
    {
        /// <summary>
        /// The default sizes are used both by the constructor and by ResetDockLayout, so a reset
        /// returns exactly to the first layout.
        /// </summary>
        private const int DefaultTreePaneWidth = 260;
        private const int DefaultDevicesTreeHeight = 160;
        private const int DefaultUploadQueueHeight = 160;

        private readonly UltraDockManager m_dockManager = new UltraDockManager();
        /// <summary>
        /// One panel carries both trees and has the FolderTree key, so hiding the FolderTree pane
        /// hides the devices tree with it.
        /// </summary>
        private readonly Panel m_treesPane = new Panel();
        private readonly Panel m_gridPane = new Panel();
        private readonly Panel m_gridCaptionBar = new Panel();
        private readonly UltraLabel m_gridCaption = new UltraLabel();
        private readonly PictureBox m_gridCaptionImage = new PictureBox();
        /// <summary>
        /// Stays null until InitializeGridCaptionTooltip runs.
        /// </summary>
        private UltraToolTipManager m_toolTipManager;
        /// <summary>
        /// Not readonly because ReinitializeFileListGrid swaps in a new grid.
        /// </summary>
        private WorklistGrid m_fileGrid;

        public WorklistDockContainer()
        {
            FolderTree = new FolderTreePane { Dock = DockStyle.Fill };
            DevicesTree = new FolderTreePane { Dock = DockStyle.Bottom, Height = DefaultDevicesTreeHeight };
            // The Name matches the key that the pane lookups build with type.ToString(), which is
            // how the upload queue is found again once docked.
            UploadQueuePanel = new UploadQueuePanel { Name = WorklistPanelType.UploadQueue.ToString(), Height = DefaultUploadQueueHeight };

            // The tree panel's Name likewise matches the key used for
            // WorklistPanelType.FolderTree.
            m_treesPane.Name = WorklistPanelType.FolderTree.ToString();
            m_treesPane.Width = DefaultTreePaneWidth;
            m_treesPane.Controls.Add(FolderTree);
            // WinForms docks the most recently added control first, so DevicesTree takes the
            // bottom strip and FolderTree fills the rest above it.
            m_treesPane.Controls.Add(DevicesTree);

            m_gridCaption.Dock = DockStyle.Fill;
            m_gridCaption.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            // Bold copy of this control's own font.
            m_gridCaption.Font = new Font(Font, FontStyle.Bold);
            m_gridCaptionImage.Dock = DockStyle.Right;
            m_gridCaptionImage.Width = 24;
            m_gridCaptionImage.SizeMode = PictureBoxSizeMode.Zoom;
            // Hidden until SetGridCaptionImage is given an image.
            m_gridCaptionImage.Visible = false;
            m_gridCaptionBar.Dock = DockStyle.Top;
            m_gridCaptionBar.Height = 26;
            m_gridCaptionBar.Controls.Add(m_gridCaption);
            // Added after the label so the image is docked right first and the label fills the
            // remaining width.
            m_gridCaptionBar.Controls.Add(m_gridCaptionImage);

            m_fileGrid = new WorklistGrid { Dock = DockStyle.Fill };
            m_gridPane.Dock = DockStyle.Fill;
            m_gridPane.Controls.Add(m_fileGrid);
            // Added after the grid so the caption bar is docked at the top first and the grid
            // fills the space below it.
            m_gridPane.Controls.Add(m_gridCaptionBar);

            // The tree panel and the upload queue are not added here; the dock manager places them
            // in InitializeDockLayout.
            Controls.Add(m_gridPane);
        }

        internal UltraDockManager DockManager
        {
            get { return m_dockManager; }
        }

        internal FolderTreePane FolderTree { get; }

        internal FolderTreePane DevicesTree { get; }

        internal UploadQueuePanel UploadQueuePanel { get; }

        internal WorklistGrid FileGrid
        {
            get { return m_fileGrid; }
        }

        /// <summary>The caption above the grid: the name of the folder shown.</summary>
        internal UltraLabel GridCaption
        {
            get { return m_gridCaption; }
        }

        /// <summary>Docks the panes and fills the folder tree.</summary>
        internal void InitializeDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeDockLayout");

            m_dockManager.HostControl = this;
            m_dockManager.DockControls(new Control[] { UploadQueuePanel }, DockedLocation.DockedBottom);
            m_dockManager.DockControls(new Control[] { m_treesPane }, DockedLocation.DockedLeft);

            // The controller receives the inner trees of both panes; the folder tree is filled
            // from there.
            FolderTreeController.initialize(FolderTree.Tree, DevicesTree.Tree);
        }

        /// <summary>Gives the tree panes their titles.</summary>
        internal void InitializeFolderToolbars()
        {
            Trace.LogEnter("WorklistDockContainer", "InitializeFolderToolbars");

            FolderTree.Caption = MainWindowStrings.PANE_FOLDERS;
            DevicesTree.Caption = MainWindowStrings.PANE_DEVICES;
        }

        internal void InitializeGridCaptionTooltip()
        {
            // Must exist before SetGridCaptionTooltip or SetGridCaptionImageTooltip is called.
            m_toolTipManager = new UltraToolTipManager();
            m_toolTipManager.ContainingControl = this;
        }

        internal void SetGridCaptionTooltip(string text)
        {
            m_toolTipManager.SetUltraToolTip(m_gridCaption, new UltraToolTipInfo { ToolTipTextFormatted = text });
        }

        /// <summary>The image beside the caption (e.g. a warning); none for null.</summary>
        internal void SetGridCaptionImage(Image image)
        {
            m_gridCaptionImage.Image = image;
            // Since the label fills the bar, hiding the image on null gives the caption text the
            // whole width.
            m_gridCaptionImage.Visible = (image != null);
        }

        internal void SetGridCaptionImageTooltip(string text)
        {
            m_toolTipManager.SetUltraToolTip(m_gridCaptionImage, new UltraToolTipInfo { ToolTipTextFormatted = text });
        }

        /// <summary>Puts a new dictation grid in place of the current one.</summary>
        internal void ReinitializeFileListGrid()
        {
            Trace.LogEnter("WorklistDockContainer", "ReinitializeFileListGrid");

            // The old grid is kept until its display settings have been copied to the new one.
            WorklistGrid oldGrid = m_fileGrid;

            m_fileGrid = new WorklistGrid { Dock = DockStyle.Fill };
            // Initialize runs first because it sets GridLinesVisible to its default (true);
            // copying afterwards keeps the old grid's choice, for example false.
            m_fileGrid.Initialize();
            m_fileGrid.GridLinesVisible = oldGrid.GridLinesVisible;
            m_fileGrid.UseAppStyling = oldGrid.UseAppStyling;
            m_fileGrid.StyleLibraryName = oldGrid.StyleLibraryName;
            m_fileGrid.StyleSetName = oldGrid.StyleSetName;
            m_fileGrid.TabStop = oldGrid.TabStop;

            // The old grid is removed before the new one is added, so the pane never holds two
            // fill-docked grids.
            m_gridPane.Controls.Remove(oldGrid);
            m_gridPane.Controls.Add(m_fileGrid);
            // A newly added control is docked first and would take the whole pane; bringing it to
            // the front lets the caption bar keep its top strip.
            m_fileGrid.BringToFront();
            // Disposed only after it has left the pane and its settings have been copied.
            oldGrid.Dispose();
        }

        internal void ShowPanel(WorklistPanelType type, bool show)
        {
            DockableControlPane pane = m_dockManager.ControlPanes[type.ToString()];

            if (pane != null)
            {
                // Closed is the reverse of shown.
                pane.Closed = !show;
                // Keeps the menu and toolbar check marks in line with the new state.
                UpdatePaneStateToolCheckedState(pane);
            }
        }

        /// <summary>Shows a hidden pane or hides a shown one; true when it is shown now.</summary>
        internal bool ToggleShowPanel(WorklistPanelType type)
        {
            DockableControlPane pane = m_dockManager.ControlPanes[type.ToString()];

            if (pane == null)
            {
                // A pane that cannot be found counts as not shown.
                return false;
            }

            // A closed pane (Closed true) is asked to show, and an open one to hide; the return
            // value reads Closed after that change.
            ShowPanel(type, pane.Closed);
            return !pane.Closed;
        }

        /// <summary>The view menu's item of the pane (and the toolbar's) is checked while the pane is shown.</summary>
        internal void UpdatePaneStateToolCheckedState(DockableControlPane pane)
        {
            // Only the two pane keys have tools; the devices tree has none of its own because it
            // lives in the tree panel.
            if (pane.Key == WorklistPanelType.FolderTree.ToString())
            {
                MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_TREE.ID, !pane.Closed);
            }
            else if (pane.Key == WorklistPanelType.UploadQueue.ToString())
            {
                // The upload queue pane drives two tools, and both are checked or unchecked
                // together.
                MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_UPLOAD_QUEUE.ID, !pane.Closed);
                MainToolbarController.setStateToolCheckedState(FunctionalityID.FUNC_WEBDRIVE_UPLOADS.ID, !pane.Closed);
            }
        }

        /// <summary>Stores which panes are shown.</summary>
        internal void SaveDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "SaveDockLayout");

            // Each pane's visibility is stored under its view menu item.
            storePaneVisibility(WorklistPanelType.FolderTree, FunctionalityID.MNU_VIEW_TREE);
            storePaneVisibility(WorklistPanelType.UploadQueue, FunctionalityID.MNU_VIEW_UPLOAD_QUEUE);
        }

        /// <summary>Back to the first layout: the folder tree shown, the upload queue hidden, the default sizes.</summary>
        internal void ResetDockLayout()
        {
            Trace.LogEnter("WorklistDockContainer", "ResetDockLayout");

            // Sizes are reset before the panes are shown or hidden.
            m_treesPane.Width = DefaultTreePaneWidth;
            DevicesTree.Height = DefaultDevicesTreeHeight;
            UploadQueuePanel.Height = DefaultUploadQueueHeight;

            ShowPanel(WorklistPanelType.FolderTree, true);
            ShowPanel(WorklistPanelType.UploadQueue, false);

            // Saving at the end makes the stored preferences match the reset layout.
            SaveDockLayout();
        }

        private void storePaneVisibility(WorklistPanelType type, FunctionalityID viewItem)
        {
            DockableControlPane pane = m_dockManager.ControlPanes[type.ToString()];

            if (pane != null)
            {
                // Stored per user role, under the view item's LocalizationID, with true when the
                // pane is open.
                LocalPreferencesManager.I.storeUIItemInfo(RoleInfo.UserRoleAsInt, new UIItemInfo(viewItem.LocalizationID, !pane.Closed));
            }
        }
    }
}
