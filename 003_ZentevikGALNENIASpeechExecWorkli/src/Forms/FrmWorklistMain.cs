using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Linq;
using System.Threading.Tasks;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using Zentevik.GALNENIA.SpeechExec.Common.API;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Internal;
using Zentevik.GALNENIA.SpeechExec.Recorder.Types;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Updater;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NewUserWizard;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NotificationDialogs;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Properties;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;

using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Core.WinAPI;

using SpExec.Functionality.Main;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.AutoRefresh;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Folders.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The form also serves as the progress sink for cloud synchronization. The IProgressCallback
    /// members near the end of the class switch the status bar between the cloud text panel and the
    /// hosted progress bar. IsAborting exposes the flag that InterruptBackgroundSynchronization
    /// sets and Begin clears.
    /// </summary>
    public class FrmWorkListMain : SpecialMinimizableForm, IBarcodeScan, IProgressCallback
    {
        /// <summary>
        /// These delegate types are handed to Invoke, so a call from a worker thread runs the same
        /// method again on the UI thread. DelModalForm also carries the dialog result back to the
        /// waiting caller.
        /// </summary>
        private delegate DialogResult DelModalForm(FrmBase frm);
        private delegate void DelGridRow(UltraGridRow row);
        private delegate void DelIntPtr(IntPtr intPtr);
        private delegate void DelSWUpdatersQueryDownloadUpdate(QueryDownloadUpdateEventArgs e);
        private delegate void DelSetCursor(Cursor cursor);

        /// <summary>
        /// Column key of the upload-state column. treeFolders_AfterSelect removes it from the file
        /// list's always-hidden set only when the selected node is online/offline aware, and adds
        /// it back for every other node.
        /// </summary>
        private const string WebDriveUploadStateColumnID = "WL_WEBDRIVE_UPLOAD_STATE";

        #region StatusBarSection

        /// <summary>
        /// The status bar panels stay null until initStatusBar creates them. The preload
        /// constructor returns before that call, so code that reaches these fields on a preloaded
        /// form finds them null; resetStatusBarPanels wraps each write in its own try for this
        /// reason.
        /// </summary>
        protected UltraStatusPanel m_sbpDictNumber = null;
        protected UltraStatusPanel m_sbpPriorityDictNumber = null;
        protected UltraStatusPanel m_sbpWindowsUserName = null;
        protected UltraStatusPanel _sbpAuthorProfileText = null;
        protected UltraStatusPanel _authorProfileComboPanel = null;
        protected UltraComboEditor _authorProfileCombo = null;
        protected UltraStatusPanel _sbpFolderLoading = null;
        protected UltraProgressBar _progressWebDriveSync = null;
        protected UltraStatusPanel _sbpWebDriveProgress = null;
        protected UltraStatusPanel _sbpWebDriveText = null;

        #endregion StatusBarSection

        #region GeneralInitialization

        /// <summary>
        /// Parameterless construction runs the full initialization path with preload set to false.
        /// </summary>
        public FrmWorkListMain()
            : this(false)
        {
        }

        /// <summary>
        /// With preload true only the window handle and the designer controls are created, and the
        /// constructor returns before the docking, grid, status bar and controller wiring. With
        /// false everything is set up and the Load handler is hooked at the end.
        /// </summary>
        public FrmWorkListMain(bool preload)
        {
            // The form starts out as active, so IsActive already reads true before the first
            // WM_NCACTIVATE message reaches WndProc.
            m_bActivated = true;
            // The list is created before the preload check, so AddLoadingFolder and
            // RemoveLoadingFolder can lock it on a preloaded form as well.
            _currentlyLoadingFolders = new SafeList<FolderItem>();

            Trace.LogEnter("FrmWorkListMain", "FrmWorkListMain", "{0}", preload);

            if (preload)
            {
                // Early creation of window handle, so other threads 
                // will not try to open forms before main window is closed 
                // and no event messages will be sent during closing which may
                // light to deadlock.
                CreateHandle();

                // Avoid brief flash of window during startup (client is launched to 
                // primary screen and is moved then to secondary)
                this.Location = new System.Drawing.Point(0, 0);
            }

            // inserted here for correct language initialization.
            InitializeComponent();

            if (preload)
            {
                // In preload mode only partial initialization (skipping all controls 
                // which are time consuming or depend on other things (registry)).
                return;
            }

            // Dock layout and folder toolbars are built first because every later step reads the
            // panes, trees and grid that dockContainer exposes.
            dockContainer.InitializeDockLayout();
            dockContainer.InitializeFolderToolbars();

            dockContainer.FileGrid.Initialize();

            // The minimum size is 800 x 600 scaled by the DPI factor. A factor of 1.5 gives 1200 x
            // 900, and the cast to int truncates, so a factor of 1.33 gives 1064 x 798.
            var scaleFactor = DpiHelper.GetScaleFactor(true);
            this.MinimumSize = new Size((int)(800f * scaleFactor),
                (int)(600f * scaleFactor));

            // Set the application icons
            this.Icon = AppSpecificResources.AppIcon;

            // initStatusBar creates the panels that resetStatusBarPanels writes to and subscribes
            // to client state changes, so it runs before initFileList hooks grid events that call
            // resetStatusBarPanels.
            initStatusBar();
            initGridLabelToolTip();

            base.RestoreSizeInFirstPaint = true;

            setAppTitle();

            initFileList();

            // Dictations selected in the upload queue take the selection from the dictation grid.
            dockContainer.UploadQueuePanel.RowsSelected += OnQueuePanelRowsSelected;

            // The tray menu is not built once. It is built each time by
            // onTrayIconWrapper_RequestMenuItems, which reads the player and window state at the
            // moment the request arrives.
            m_trayIconWrapper.RequestMenuItems += new TrayIconRequestMenuItems(onTrayIconWrapper_RequestMenuItems);

            initToolbar();

            // Both trees and the file grid share the same drag-drop controllers. The disabled
            // folder types attached here are attached again after every client state change.
            TreeDragDropController.I.attachControl(dockContainer.FolderTree.Tree);
            TreeDragDropController.I.attachControl(dockContainer.DevicesTree.Tree);
            GridDragDropController.I.attachControl(dockContainer.FileGrid);
            GridDragDropController.I.AttachDisabledDragDropFolderTypes();

            // Copy and paste accept every media extension plus .xml, which is the list handed to
            // CopyPasteController.
            List<string> formats = new List<string>();

            formats.AddRange(ExtensionConstants.MediaExtensions);
            formats.Add(".xml");

            CopyPasteController.I.Initialize(formats.ToArray());

            // WinForms help and WPF window help both go to Help.I, so either kind of window opens
            // the same help.
            HelpWrapperObject = Help.I;
            SpExec.Core.UI.Wpf.Windows.WndBaseWithHelp.HelpWrapper = Help.I;
            HelpID = 2;
            // The toolbar's text visibility is read from user settings before the WPF toolbar is
            // bound to its view model.
            WorklistMainClass.I.MainToolbarVM.IsToolbarButtonTextVisible = UserSettController.QuickAccess.WL_ToolbarDisplayToolbarItemText;
            mainToolbar.DataContext = WorklistMainClass.I.MainToolbarVM;
            // The Load handler only hooks the first paint of the main menu bar. The heavier
            // startup actions wait for that paint.
            Load += FrmWorkListMain_Load;
        }

        /// <summary>
        /// Folders whose dictations are currently being collected. Access is guarded by SyncRoot,
        /// and the list feeds the folder-loading icon in the status bar. Adding a duplicate or
        /// removing a folder that is not listed changes nothing, so the panel only updates on a
        /// real change.
        /// </summary>
        private SafeList<FolderItem> _currentlyLoadingFolders;

        private void FrmWorkListMain_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "FrmWorkListMain_Load");

            // Toolbars[0] is the TB_MNU main menu bar added in InitializeComponent.
            this.TM.Toolbars[0].UIElement.Control.Paint += MainMenu_OnPaint;
        }

        /// <summary>
        /// The handler runs only once because it unsubscribes before running the startup actions,
        /// so later repaints do not repeat them. A failure in the startup actions is logged and
        /// shown to the user instead of escaping from the paint event.
        /// </summary>
        private void MainMenu_OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                this.TM.Toolbars[0].UIElement.Control.Paint -= MainMenu_OnPaint;
            }
            catch { }

            try
            {
                PerformActionsAtMainWindowDisplay();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        public void setAppTitle()
        {
            Trace.LogEnter("FrmWorkListMain", "setAppTitle");
            base.Text = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
        }

        /// <summary>
        /// Uses a synchronous Invoke, so a worker thread that calls this waits until the cursor has
        /// been set on the UI thread.
        /// </summary>
        internal void SetCursor(Cursor cursor)
        {
            Trace.LogEnter("FrmWorkListMain", "SetCursor");

            if (InvokeRequired)
            {
                Invoke(new DelSetCursor(SetCursor), new object[] { cursor });
            }
            else
            {
                this.Cursor = cursor;
            }
        }

        internal UltraToolbarsManager ToolbarMan
        {
            get { return this.TM; }
        }

        /// <summary>
        /// These properties return the inner tree controls, not the dock panels that host them.
        /// </summary>
        internal DictationFoldersTree FolderTree
        {
            get { return this.dockContainer.FolderTree.Tree; }
        }

        internal DictationFoldersTree DeviceFolderTree
        {
            get { return this.dockContainer.DevicesTree.Tree; }
        }


        internal UltraStatusBar StatusBar
        {
            get { return this.SB; }
        }

        /// <summary>
        /// Controlled by WndProc
        /// </summary>
        public bool IsActive
        {
            get { return this.m_bActivated; }
        }

        /// <summary>
        /// Only written from outside. OnClosing copies the value to
        /// WorklistMainClass.I.LoggedOffApplication.
        /// </summary>
        private bool _bLoggedOffApplication = false;
        internal bool LoggedOffApplication
        {
            set { _bLoggedOffApplication = value; }
        }

        public ElementHost MainToolbarHost
        {
            get
            {
                return wpfToolbarHost;
            }
        }

        /// <summary>
        /// Set in WndProc when a WM_QUERYENDSESSION is allowed to proceed. While it is true,
        /// OnClosing asks no confirmation question and only requests that delivery stop.
        /// </summary>
        public bool IsSystemShuttingDown { get; protected set; }

        #endregion

        #region GeneralControlEventhandling
        /// <summary>
        /// Restores panel visibility from the stored UI preferences. The folder tree defaults to
        /// visible and the upload queue to hidden. A queue stored as visible is hidden again when
        /// the cloud client state does not allow it. The window then follows the cloud client state
        /// that holds now, which may have been reached before the window subscribed to its changes.
        /// </summary>
        internal void Initialize()
        {
            Trace.LogEnter("FrmWorkListMain", "Initialize");

            // Each pane's toggle tool is first synced with whether that pane is really open,
            // before the stored preferences change any visibility below.
            foreach (DockableControlPane pane in dockContainer.DockManager.ControlPanes)
            {
                dockContainer.UpdatePaneStateToolCheckedState(pane);
            }

            UIItemInfo uiItemInfo = LocalPreferencesManager.I.loadUIItemInfo(
                RoleInfo.UserRoleAsInt,
                FunctionalityID.MNU_VIEW_TREE.LocalizationID);

            bool visible = (uiItemInfo != null) ? uiItemInfo.Visible : true;

            ShowPanel(WorklistPanelType.FolderTree, visible);

            uiItemInfo = LocalPreferencesManager.I.loadUIItemInfo(
               RoleInfo.UserRoleAsInt,
               FunctionalityID.MNU_VIEW_UPLOAD_QUEUE.LocalizationID);

            visible = (uiItemInfo != null) ? uiItemInfo.Visible : false;

            // The menu's checked state follows the stored preference, not the panel. A queue that
            // the client state hides just below still shows as chosen in the menu.
            MainToolbarController.setStateToolCheckedState(FunctionalityID.MNU_VIEW_UPLOAD_QUEUE.ID, visible);

            ShowPanel(WorklistPanelType.UploadQueue, visible);

            if (visible)
            {
                var clientStateController = ObjectFactory.GetInstance<ClientStateController>(true);

                switch (clientStateController.ClientState)
                {
                    case AggregatedClientState.Unknown:
                    case AggregatedClientState.WebDriveFeatureHasBeenTurnedOff:
                    case AggregatedClientState.WebDriveUnavailableInternalError:
                        HideUploadQueuePanelByClientState();
                        break;
                }
            }

            // This replays the current state through the change handler. Because a hide above sets
            // _uploadQueueHiddenByClientState, a later Online or Offline state reopens the queue,
            // and the handler also starts or stops automatic refresh and sets the cloud status
            // text.
            FrmWorkListMain_AggregatedClientStateChanged(new ClientStateChangedEventArgs(ObjectFactory.GetInstance<ClientStateController>(true).ClientState));
        }

        /// <summary>
        /// Removes the grid event subscriptions made in initFileList. Each removal sits in its own
        /// try, so a failure on the first does not skip the second.
        /// </summary>
        internal void Deinitialize()
        {
            Trace.LogEnter("FrmWorkListMain", "Deinitialize");

            try
            {
                MainGridController.ActiveGridChanged -= new EventHandler(onActiveGridChanged);
            }
            catch { }
            try
            {
                MainGridController.ActiveGridSelectionChanged -= new EventHandler(onActiveGridSelectionChanged);
            }
            catch { }
        }

        internal void toggleShowDpmTree()
        {
            Trace.LogEnter("FrmWorkListMain", "toggleShowDpmTree");
        }

        internal void showHideDpmTree(bool visible, bool saveChangeToUserXml)
        {
            Trace.LogEnter("FrmWorkListMain", "showHideDpmTree", "{0}", visible);
        }

        /// <summary>
        /// The parameterless overload also refreshes the priority count. Selection changes call the
        /// false overload and leave the priority panel as it is.
        /// </summary>
        internal void resetStatusBarPanels()
        {
            Trace.LogEnter("FrmWorkListMain", "resetStatusBarPanels");
            resetStatusBarPanels(true);
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues itself with BeginInvoke and
        /// returns at once, without waiting for the panels to update.
        /// </summary>
        internal void resetStatusBarPanels(bool bUpdatePriorityInfo)
        {
            Trace.LogEnter("FrmWorkListMain", "resetStatusBarPanels", "{0}", bUpdatePriorityInfo);

            // The disposed check comes first, so calls that arrive during teardown do nothing,
            // even those queued by BeginInvoke that run later.
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new TemplatedVoidDelegate<bool>(resetStatusBarPanels), new object[] { bUpdatePriorityInfo });
            }
            else
            {
                ActiveGridDictationsInfo dictationCounterInfo;

                try
                {
                    // If the counters cannot be read, every panel keeps its previous text.
                    dictationCounterInfo = MainGridController.getActiveGridDictationsInfo();
                }
                catch (Exception)
                {
                    return;
                }

                // Example: with 12 rows and an overall length L the total reads "12 (L)", while no
                // rows gives just "0". The selected part is built the same way from the selected
                // rows.
                string sTotal = dictationCounterInfo.RowCount.ToString();

                if (dictationCounterInfo.RowCount > 0)
                {
                    sTotal = sTotal + " (" + dictationCounterInfo.LengthOfAllDictations + ")";
                }

                string sSelected = dictationCounterInfo.SelectedRowCount.ToString();

                if (dictationCounterInfo.SelectedRowCount > 0)
                {
                    sSelected = sSelected + " (" + dictationCounterInfo.LengthOfSelectedDictations + ")";
                }

                try
                {
                    // When IsInfoValid is false the counter panels are set to empty text rather
                    // than keeping stale numbers.
                    m_sbpDictNumber.Text = (dictationCounterInfo.IsInfoValid) ?
                        string.Format(WLStrings.X_DICTATIONS_TOTAL_Y_SELECTED, sTotal, sSelected) : "";
                }
                catch { }

                try
                {
                    if (bUpdatePriorityInfo)
                    {
                        m_sbpPriorityDictNumber.Text = (dictationCounterInfo.IsInfoValid) ?
                            string.Format(WLStrings.X_PRIORITY_DICTATIONS_TOTAL, dictationCounterInfo.PriorityDictationCount) : "";
                    }
                }
                catch { }

                try
                {
                    // This panel receives the active author profile name from user settings,
                    // whenever the panel exists.
                    if (m_sbpWindowsUserName != null)
                    {
                        m_sbpWindowsUserName.Text = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                    }
                }
                catch { }

                if (_sbpAuthorProfileText != null)
                {
                    try
                    {
                        _sbpAuthorProfileText.Text = WLStrings.LABEL_ACTIVE_AUTHOR_PROFILE;
                    }
                    catch { }
                }
            }
        }

        internal void ResetDockLayout()
        {
            Trace.LogEnter("FrmWorkListMain", "ResetDockLayout");
            dockContainer.ResetDockLayout();
        }

        /// <summary>
        /// The queue is reopened only when this flag shows that a client state hid it. A queue the
        /// user closed stays closed when the client comes back online.
        /// </summary>
        private void ShowUploadQueuePanelByClientState()
        {
            if (_uploadQueueHiddenByClientState)
            {
                _uploadQueueHiddenByClientState = false;
                dockContainer.ShowPanel(WorklistPanelType.UploadQueue, true);
            }
        }

        /// <summary>
        /// True only between a hide caused by the client state and the next show. It keeps
        /// automatic hiding apart from the user's own choice.
        /// </summary>
        private bool _uploadQueueHiddenByClientState = false;

        /// <summary>
        /// Set at the end of PerformActionsAtMainWindowDisplay. Before that, tree selections do not
        /// rebuild the worklist grid.
        /// </summary>
        private bool _isWorklistDisplayed = false;

        /// <summary>
        /// The flag is recorded only if the queue was open. A queue that was already closed is
        /// therefore never reopened by ShowUploadQueuePanelByClientState.
        /// </summary>
        private void HideUploadQueuePanelByClientState()
        {
            if (IsPanelVisible(WorklistPanelType.UploadQueue))
            {
                _uploadQueueHiddenByClientState = true;
                dockContainer.ShowPanel(WorklistPanelType.UploadQueue, false);
            }
        }

        internal bool ToggleShowPanel(WorklistPanelType type)
        {
            Trace.LogEnter("FrmWorkListMain", "ToggleShowPanel");
            return dockContainer.ToggleShowPanel(type);
        }

        internal void ShowPanel(WorklistPanelType type, bool show)
        {
            Trace.LogEnter("FrmWorkListMain", "ShowPanel", "{0}", show);
            dockContainer.ShowPanel(type, show);
        }

        internal bool IsPanelVisible(WorklistPanelType type)
        {
            Trace.LogEnter("FrmWorkListMain", "IsPanelVisible");
            // Pane keys are the WorklistPanelType names, so the enum overload simply forwards the
            // name.
            return IsPanelVisible(type.ToString());
        }

        internal bool IsPanelVisible(string key)
        {
            Trace.LogEnter("FrmWorkListMain", "IsPanelVisible", "{0}", key);
            var pane = dockContainer.DockManager.ControlPanes[key];
            // A pane that does not exist counts as hidden.
            return (pane != null) && !pane.Closed;
        }

        /// <summary>
        /// Updated in WndProc from WM_NCACTIVATE and read through IsActive.
        /// </summary>
        protected bool m_bActivated;

        #endregion

        #region EventHandlers
        /// <summary>
        /// A change of the whole active grid recounts the totals and the priority count.
        /// </summary>
        private void onActiveGridChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onActiveGridChanged");
            resetStatusBarPanels();
        }

        private void onActiveGridSelectionChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onActiveGridSelectionChanged");
            resetStatusBarPanels(false);
        }

        private void OnQueuePanelRowsSelected()
        {
            Trace.LogEnter("FrmWorkListMain", "OnQueuePanelRowsSelected");

            //  Clear selection in main window's dictation grid
            FileListController.Instance.FileListGrid.SelectedRows.Clear();
        }



        #endregion EventHandlers

        #region misc
        /// <summary>
        /// The toolbar controller asks this form for checked states through
        /// onRequestStateButtonCheckedState. The toolbar host's visibility changes only when a
        /// preference is stored; otherwise it keeps its designer value.
        /// </summary>
        private void initToolbar()
        {
            Trace.LogEnter("FrmWorkListMain", "initToolbar");

            // Register ToolCheckedStateChanged on MainToolbar's own code
            MainToolbarController.RequestStateButtonCheckedState += new DelRequestStateButtonCheckedState(onRequestStateButtonCheckedState);

            UIItemInfo uiItemInfo = LocalPreferencesManager.I.loadUIItemInfo(
                RoleInfo.UserRoleAsInt,
                FunctionalityID.MNU_VIEW_TOOLBAR.LocalizationID);

            if (uiItemInfo != null)
            {
                this.MainToolbarHost.Visible = uiItemInfo.Visible;
            }
        }

        private void initFileList()
        {
            Trace.LogEnter("FrmWorkListMain", "initFileList");

            // The file list controller now drives the dock container's grid. Registering it with
            // MainGridController lets setShowGridLines and the status bar counters reach it.
            FileListController.Instance.attachGrid(this.dockContainer.FileGrid);

            MainGridController.addGridController(FileListController.Instance);
            MainGridController.ActiveGridChanged += new EventHandler(onActiveGridChanged);
            MainGridController.ActiveGridSelectionChanged += new EventHandler(onActiveGridSelectionChanged);

            UIItemInfo uiItemInfo = LocalPreferencesManager.I.loadUIItemInfo(
                RoleInfo.UserRoleAsInt,
                FunctionalityID.MNU_VIEW_GRIDLINES.LocalizationID);

            this.dockContainer.FileGrid.UseAppStyling = true;
            this.dockContainer.FileGrid.StyleLibraryName = "NEWSTYLESET";
            this.dockContainer.FileGrid.StyleSetName = "FILELISTGRID";

            // Grid lines change only when a preference is stored. setShowGridLines applies the
            // value to every registered grid controller, which at this point includes the file
            // list.
            if (uiItemInfo != null)
            {
                setShowGridLines(uiItemInfo.Visible);
            }

            // A disconnect or reconnect of the selected folder redraws the grid caption and the
            // grid contents through refreshTreeNodeRelatedDictationElements.
            FolderTreeController.SelectedFolderReconnected += FolderTreeController_SelectedFolderReconnected;
            FolderTreeController.SelectedFolderDisconnected += FolderTreeController_SelectedFolderDisconnected;
        }

        /// <summary>
        /// This event may be raised on a worker thread. The synchronous Invoke makes the raising
        /// thread wait until the grid has been refreshed on the UI thread.
        /// </summary>
        private void FolderTreeController_SelectedFolderDisconnected()
        {
            Trace.LogEnter("FrmWorkListMain", "FolderTreeController_SelectedFolderDisconnected");

            if (this.InvokeRequired)
            {
                Invoke(new Action(FolderTreeController_SelectedFolderDisconnected));
            }
            else
            {
                refreshTreeNodeRelatedDictationElements();
            }
        }

        /// <summary>
        /// Handled in the same way as the disconnect event above.
        /// </summary>
        private void FolderTreeController_SelectedFolderReconnected()
        {
            Trace.LogEnter("FrmWorkListMain", "FolderTreeController_SelectedFolderReconnected");

            if (this.InvokeRequired)
            {
                Invoke(new Action(FolderTreeController_SelectedFolderReconnected));
            }
            else
            {
                refreshTreeNodeRelatedDictationElements();
            }
        }

        private void initGridLabelToolTip()
        {
            Trace.LogEnter("FrmWorkListMain", "initGridLabelToolTip");

            this.dockContainer.InitializeGridCaptionTooltip();
        }

        /// <summary>
        /// Adding a folder that is already listed leaves the list and the panel untouched. The
        /// status bar update runs after the lock is released, since it may only post itself to the
        /// UI thread.
        /// </summary>
        internal void AddLoadingFolder(FolderItem folder)
        {
            Trace.LogEnter("FrmWorkListMain", "AddLoadingFolder");

            bool needsUpdate = false;

            lock (_currentlyLoadingFolders.SyncRoot)
            {
                if (!_currentlyLoadingFolders.Contains(folder))
                {
                    _currentlyLoadingFolders.Add(folder);
                    needsUpdate = true;
                }
            }

            if (needsUpdate)
            {
                UpdateLoadingFolderPanelInStatusBar();
            }
        }

        /// <summary>
        /// Removing a folder that is not listed does nothing. When the last folder is removed, the
        /// loading icon is hidden.
        /// </summary>
        internal void RemoveLoadingFolder(FolderItem folder)
        {
            Trace.LogEnter("FrmWorkListMain", "RemoveLoadingFolder");

            bool needsUpdate = false;

            lock (_currentlyLoadingFolders.SyncRoot)
            {
                if (_currentlyLoadingFolders.Contains(folder))
                {
                    _currentlyLoadingFolders.Remove(folder);
                    needsUpdate = true;
                }
            }

            if (needsUpdate)
            {
                UpdateLoadingFolderPanelInStatusBar();
            }
        }

        /// <summary>
        /// When called from a worker thread it posts itself with BeginInvoke. The tooltip is
        /// rebuilt from the list as it stands when the posted call runs, so several quick changes
        /// all show the latest contents.
        /// </summary>
        private void UpdateLoadingFolderPanelInStatusBar()
        {
            Trace.LogEnter("FrmWorkListMain", "UpdateLoadingFolderPanelInStatusBar");

            try
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }

                if (InvokeRequired)
                {
                    BeginInvoke(new Action(UpdateLoadingFolderPanelInStatusBar));
                    return;
                }

                string tooltip = "";

                // Example: two folders loading give a tooltip of two lines, one collecting text
                // per folder display name, and the icon is shown. An empty list hides the icon and
                // clears the tooltip.
                if (_currentlyLoadingFolders.Count > 0)
                {
                    foreach (FolderItem folder in _currentlyLoadingFolders)
                    {
                        tooltip += string.Format(WLStrings.TEXT_COLLECTING_DICTATIONS_IN + Environment.NewLine, folder.DisplayName);
                    }

                    _sbpFolderLoading.Visible = true;
                }
                else
                {
                    _sbpFolderLoading.Visible = false;
                }

                _sbpFolderLoading.ToolTipText = tooltip;
            }
            catch { }
        }





        /// <summary>
        /// Panels are added from left to right: loading icon, dictation counts, priority count,
        /// cloud text, cloud progress bar, then profile name. The progress bar starts with a range
        /// of 0 to 100 until SetRange changes it.
        /// </summary>
        private void initStatusBar()
        {
            Trace.LogEnter("FrmWorkListMain", "initStatusBar");

            lblBottomSeparator.Appearance.BorderAlpha = Alpha.Opaque;
            lblBottomSeparator.Appearance.BorderColor = StyleConstants2019.BorderColor;

            SB.StyleLibraryName = "NEWSTYLESET";
            SB.StyleSetName = "ULTRASTATUSBAR_WORKLIST";

            // A fixed 16-pixel icon panel that stays hidden until a folder starts loading.
            _sbpFolderLoading = SB.Panels.Add(PanelStyle.Custom);
            _sbpFolderLoading.Appearance.Image = WLResources.mnu_view_refresh_actual_folder_s;
            _sbpFolderLoading.SizingMode = PanelSizingMode.Fixed;
            _sbpFolderLoading.Width = 16;
            _sbpFolderLoading.Visible = false;

            // The count panels trim their text with an ellipsis instead of wrapping when the bar
            // is narrow.
            m_sbpDictNumber = SB.Panels.Add(PanelStyle.Custom);
            m_sbpDictNumber.SizingMode = PanelSizingMode.Spring;
            m_sbpDictNumber.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
            m_sbpDictNumber.WrapText = DefaultableBoolean.False;

            m_sbpPriorityDictNumber = SB.Panels.Add(PanelStyle.Custom);
            m_sbpPriorityDictNumber.SizingMode = PanelSizingMode.SpringAtLeast;
            m_sbpPriorityDictNumber.Appearance.TextTrimming = TextTrimming.EllipsisCharacter;
            m_sbpPriorityDictNumber.WrapText = DefaultableBoolean.False;

            _sbpWebDriveText = SB.Panels.Add(PanelStyle.Custom);
            _sbpWebDriveText.SizingMode = PanelSizingMode.Spring;

            _progressWebDriveSync = new UltraProgressBar();
            _progressWebDriveSync.UseOsThemes = DefaultableBoolean.False;
            _progressWebDriveSync.BorderStyle = UIElementBorderStyle.Solid;
            _progressWebDriveSync.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            _progressWebDriveSync.Minimum = 0;
            _progressWebDriveSync.Maximum = 100;
            _progressWebDriveSync.StyleSetName = "ULTRAPROGRESS_SPEECHLIVESYNCPROGRESS_2019";
            _progressWebDriveSync.StyleLibraryName = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.NEWSTYLESET;

            // The progress bar lives inside a 220-pixel container panel. Begin and End just swap
            // this panel with the cloud text panel.
            _sbpWebDriveProgress = SB.Panels.Add(PanelStyle.ControlContainer);
            _sbpWebDriveProgress.Padding = new Size(2, 2);
            _sbpWebDriveProgress.Width = 220;
            _sbpWebDriveProgress.Control = _progressWebDriveSync;

            // The subscription is made here, before Initialize replays the current state, so later
            // changes are not missed. The handler needs the cloud panels created just above.
            ObjectFactory.GetInstance<ClientStateController>(true).AggregatedClientStateChanged += FrmWorkListMain_AggregatedClientStateChanged;

            m_sbpWindowsUserName = SB.Panels.Add(PanelStyle.Custom);
            m_sbpWindowsUserName.SizingMode = PanelSizingMode.Spring;

            // Status bar visibility is restored only when an item is stored. setShowStatusbar
            // shows or hides the separator label together with the status bar.
            UIItemInfo uiItemInfo = LocalPreferencesManager.I.loadUIItemInfo(
                RoleInfo.UserRoleAsInt,
                FunctionalityID.MNU_VIEW_STATUSBAR.LocalizationID);

            if (uiItemInfo != null)
            {
                setShowStatusbar(uiItemInfo.Visible);
            }
        }

        /// <summary>
        /// A raising thread does not wait, because the handler posts itself with BeginInvoke. The
        /// disposed check follows the marshalling step, so the posted call checks the form's state
        /// at the moment it runs.
        /// </summary>
        private void FrmWorkListMain_AggregatedClientStateChanged(ClientStateChangedEventArgs args)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<ClientStateChangedEventArgs>(FrmWorkListMain_AggregatedClientStateChanged), new object[] { args });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            switch (args.ClientState)
            {
                // Offline and Online both reopen a queue that the client state had hidden and
                // start the auto-refresher if none is registered. Offline then shows the offline
                // text in the error color.
                case AggregatedClientState.Offline:
                    ShowUploadQueuePanelByClientState();
                    InitializeWebDriveAutomaticRefreshIfNeeded();

                    _sbpWebDriveProgress.Visible = false;
                    _sbpWebDriveText.Visible = true;
                    _sbpWebDriveText.Text = WLStrings.SPEECHDRIVE_IS_OFFLINE;
                    _sbpWebDriveText.Appearance.ForeColor = StyleConstants2019.ErrorForeColorOnLightBackground;
                    break;

                case AggregatedClientState.Online:
                    ShowUploadQueuePanelByClientState();
                    InitializeWebDriveAutomaticRefreshIfNeeded();

                    _sbpWebDriveProgress.Visible = false;
                    // Online with an automatic synchronization running shows the progress bar and
                    // leaves the text panel as it was. Otherwise it shows the up-to-date text in
                    // the success color.
                    if (!WebDriveAutoSynchronizator.I.IsRunning)
                    {
                        _sbpWebDriveText.Visible = true;
                        _sbpWebDriveText.Text = WLStrings.SPEECHDRIVE_FOLDERS_ARE_UPTODATE;
                        _sbpWebDriveText.Appearance.ForeColor = StyleConstants2019.SuccessForeColorOnLightBackground;
                    }
                    else
                    {
                        _sbpWebDriveProgress.Visible = true;
                    }
                    break;

                // These three states hide the queue, stop automatic refresh and hide both cloud
                // panels. A state not listed in the switch leaves the panels as they are.
                case AggregatedClientState.Unknown:
                case AggregatedClientState.WebDriveFeatureHasBeenTurnedOff:
                case AggregatedClientState.WebDriveUnavailableInternalError:
                    HideUploadQueuePanelByClientState();
                    DeinitializeWebDriveAutomaticRefresh();

                    _sbpWebDriveText.Visible = false;
                    _sbpWebDriveProgress.Visible = false;
                    break;
            }

            // Whatever the state, the disabled drag-drop and copy-paste folder types are attached
            // again after every change.
            TreeDragDropController.I.AttachDisabledDragDropFolderTypes(dockContainer.FolderTree.Tree);
            TreeDragDropController.I.AttachDisabledDragDropFolderTypes(dockContainer.DevicesTree.Tree);
            GridDragDropController.I.AttachDisabledDragDropFolderTypes();
            CopyPasteController.I.AttachDisabledFolderTypes();
        }

        private void showTreeNodePopupMenu(DictationFoldersTree tree, System.Windows.Forms.MouseEventArgs me)
        {
            Trace.LogEnter("FrmWorkListMain", "showTreeNodePopupMenu");

            // The menu MNU_FOLDER_TOP opens at the mouse position in the tree's own coordinates.
            MainToolbarController.showPopupMenu(tree, new Point(me.X, me.Y), "MNU_FOLDER_TOP");
        }

        /// <summary>
        /// The handler unhooks itself, so it runs once per popup, and then activates the folder
        /// tree's selected node again.
        /// </summary>
        private void onShowPopupMenuAfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onShowPopupMenuAfterToolCloseup");

            PopupMenuTool pt = e.Tool as PopupMenuTool;

            if (pt != null)
            {
                pt.AfterToolCloseup -= new ToolDropdownEventHandler(onShowPopupMenuAfterToolCloseup);
            }

            TreeNodeBase node = dockContainer.FolderTree.Tree.SelectedNode;

            if (node != null)
            {
                node.activate();
            }
        }

        /// <summary>
        /// Hides the application instead of closing it. m_bShowInTaskbarWhenMinimized is false only
        /// while hiding, and the finally block restores it to true even if hiding throws.
        /// </summary>
        private void HandleClosing()
        {
            Trace.LogEnter("FrmWorkListMain", "HandleClosing");

            try
            {
                this.m_bShowInTaskbarWhenMinimized = false;
                FunctionalityHandlers.hideApplication();
            }
            finally
            {
                this.m_bShowInTaskbarWhenMinimized = true;
            }
        }

        /// <summary>
        /// Copies the welcome dictation into the user's folders and marks the copy as new. It uses
        /// the copy for the current language if present and the English copy otherwise, and does
        /// nothing when neither exists. An existing copy at the chosen target ends the method, so
        /// the file is never overwritten and its state is never reset. Errors are only logged,
        /// because this method runs on a thread pool thread.
        /// </summary>
        private void copySampleSoundFileAfterStartup()
        {
            Trace.LogEnter("FrmWorkListMain", "copySampleSoundFileAfterStartup");

            const string FileName = "WelcomeToSpeechExec.dss";
            // Get Language file
            string sourcePath = DirectoryHelper.getSpeechExecAppDirectoryForActualLanguage() + FileName;
            // Language file path don't find
            if (!DirectoryHelper.CommonFastFileExists(sourcePath))
            {
                //Get English path
                sourcePath = DirectoryHelper.addMissingBackslash(DirectoryHelper.getApplicationDirectory()) + "en\\" + FileName;
            }
            // English path don't find
            if (!DirectoryHelper.CommonFastFileExists(sourcePath))
            {
                return;
            }
            try
            {
                if (RoleInfo.IsAuthor)
                {
                    // Authors get the copy in their finish folder. When there is no finish folder
                    // destPath stays empty, and Path.Combine then returns just the file name.
                    string destPath = string.Empty;
                    FolderItem finishItem = UserSettController.I.getFolderItem(FolderType.AUTH_FINISH_FOLDER);

                    if (finishItem != null)
                    {
                        destPath = finishItem.Path;
                    }

                    // if file already exists, we stop
                    string copiedPath = Path.Combine(destPath, FileName);
                    if (DirectoryHelper.CommonFastFileExists(copiedPath))
                    {
                        return;
                    }

                    DictContWrapper.copyDictation(sourcePath, destPath);
                    // From here on sourcePath points at the copy, so the copy is the file whose
                    // state is set below.
                    sourcePath = Path.Combine(destPath, FileName);
                }
                else
                {
                    bool bCopied = false;
                    FolderItem[] tranPendFolders = UserSettController.I.getFolderItems(FolderType.TRAN_PENDING_FOLDER);
                    // Pending
                    if (tranPendFolders != null)
                    {
                        // Only the first visible pending folder receives the file. An existing
                        // copy there ends the method without trying the inbox.
                        foreach (FolderItem item in tranPendFolders)
                        {
                            if (item != null && item.Visible)
                            {
                                string destPath = DirectoryHelper.resolvePath(DirectoryHelper.addMissingBackslash(item.Path));
                                // if file already exists, we stop
                                string copiedPath = Path.Combine(destPath, FileName);
                                if (DirectoryHelper.CommonFastFileExists(copiedPath))
                                {
                                    return;
                                }

                                DictContWrapper.copyDictation(sourcePath, destPath);
                                sourcePath = Path.Combine(destPath, FileName);
                                bCopied = true;
                                break;
                            }
                        }
                    }
                    // Inbox
                    if (!bCopied)
                    {
                        // Only when no visible pending folder was used does the inbox become the
                        // target.
                        string destPath = DirectoryHelper.resolvePath(DirectoryHelper.addMissingBackslash(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Path));
                        // if file already exists, we stop
                        string copiedPath = Path.Combine(destPath, FileName);
                        if (DirectoryHelper.CommonFastFileExists(copiedPath))
                        {
                            return;
                        }

                        DictContWrapper.copyDictation(sourcePath, destPath);
                        sourcePath = Path.Combine(destPath, FileName);
                    }
                }
                // The copied dictation's state is set to new and saved. If its properties cannot
                // be read, it is left as copied.
                IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sourcePath);

                if (dict != null)
                {
                    dict.State = enDictationState.DS_SDS_New;
                    dict.SaveDictationProperties();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        #endregion GeneralControlEventhandling

        #region FolderTreeEvents

        /// <summary>
        /// Handlers are removed first and then added, so repeated calls do not attach them twice.
        /// The devices tree gets every handler except RightMouseUpOnNonNode.
        /// </summary>
        internal void enableFolderTreeEvents()
        {
            Trace.LogEnter("FrmWorkListMain", "enableFolderTreeEvents");

            disableFolderTreeEvents();

            DictationFoldersTree folderTree = dockContainer.FolderTree.Tree;
            DictationFoldersTree devicesTree = dockContainer.DevicesTree.Tree;

            folderTree.AfterSelect += treeFolders_AfterSelect;
            folderTree.BeforeExpand += treeFolders_BeforeExpand;
            folderTree.BeforeSelect += treeFolders_BeforeSelect;
            folderTree.RightMouseUpOnNonNode += treeFolders_RightMouseUpOnNonNode;
            folderTree.RightMouseUpOnNode += treeFolders_RightMouseUpOnNode;
            folderTree.AfterCollapse += treeFolders_AfterCollapse;

            devicesTree.AfterSelect += treeFolders_AfterSelect;
            devicesTree.BeforeExpand += treeFolders_BeforeExpand;
            devicesTree.BeforeSelect += treeFolders_BeforeSelect;
            devicesTree.RightMouseUpOnNode += treeFolders_RightMouseUpOnNode;
            devicesTree.AfterCollapse += treeFolders_AfterCollapse;
        }

        /// <summary>
        /// Each removal sits in its own try, so a failure on one event does not leave the others
        /// attached.
        /// </summary>
        internal void disableFolderTreeEvents()
        {
            Trace.LogEnter("FrmWorkListMain", "disableFolderTreeEvents");

            DictationFoldersTree folderTree = dockContainer.FolderTree.Tree;
            DictationFoldersTree devicesTree = dockContainer.DevicesTree.Tree;

            try { folderTree.AfterSelect -= treeFolders_AfterSelect; } catch { }
            try { folderTree.BeforeExpand -= treeFolders_BeforeExpand; } catch { }
            try { folderTree.BeforeSelect -= treeFolders_BeforeSelect; } catch { }
            try { folderTree.RightMouseUpOnNonNode -= treeFolders_RightMouseUpOnNonNode; } catch { }
            try { folderTree.RightMouseUpOnNode -= treeFolders_RightMouseUpOnNode; } catch { }
            try { folderTree.AfterCollapse -= treeFolders_AfterCollapse; } catch { }

            try { devicesTree.AfterSelect -= treeFolders_AfterSelect; } catch { }
            try { devicesTree.BeforeExpand -= treeFolders_BeforeExpand; } catch { }
            try { devicesTree.BeforeSelect -= treeFolders_BeforeSelect; } catch { }
            try { devicesTree.RightMouseUpOnNode -= treeFolders_RightMouseUpOnNode; } catch { }
            try { devicesTree.AfterCollapse -= treeFolders_AfterCollapse; } catch { }
        }

        /// <summary>
        /// Collapsing a node also selects it, which runs the BeforeSelect and AfterSelect path for
        /// that node.
        /// </summary>
        private void treeFolders_AfterCollapse(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_AfterCollapse");

            e.TreeNode.Selected = true;
        }

        /// <summary>
        /// Expanding a node other than the one last selected refreshes its folder info first. Null
        /// arguments, a missing selected tree and non-folder nodes are ignored.
        /// </summary>
        private void treeFolders_BeforeExpand(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_BeforeExpand");

            if (e == null || e.TreeNode == null || FolderTreeController.SelectedTree == null)
            {
                return;
            }

            if (e.TreeNode.Key != FolderTreeController.SelectedTree.LastSelectedNodeKey)
            {
                FolderNodeBase folderNode = e.TreeNode as FolderNodeBase;

                if (folderNode != null)
                {
                    folderNode.refreshInfo();
                }
            }
        }

        private void treeFolders_RightMouseUpOnNonNode(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_RightMouseUpOnNonNode");
        }

        /// <summary>
        /// A right click refreshes the folder commands for the clicked tree before the popup opens.
        /// For a physical folder the directory is checked first with directoryExistsWithTimeout;
        /// for any other node null is passed.
        /// </summary>
        private void treeFolders_RightMouseUpOnNode(object sender, System.Windows.Forms.MouseEventArgs me, TreeNodeBase node)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_RightMouseUpOnNode");

            if (node == null)
            {
                return;
            }

            bool? doesFolderExist = null;

            PhysFolderNode physFolderNode = node as PhysFolderNode;

            if (physFolderNode != null)
            {
                doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(physFolderNode.FolderPath);
            }

            refreshTreeNodeRelatedElements(sender as DictationFoldersTree, doesFolderExist);
            showTreeNodePopupMenu(sender as DictationFoldersTree, me);
        }

        /// <summary>
        /// True when the node is of type T. BeforeSelect uses it to reject the two top node types.
        /// </summary>
        private bool IsTopNodeSelected<T>(Infragistics.Win.UltraWinTree.UltraTreeNode selectedTreeNode) where T : TreeNodeBase
        {
            return selectedTreeNode is T;
        }

        /// <summary>
        /// Cancels any selection of the local or cloud top nodes. For any other target, before the
        /// selection moves, it stores the active grid's column settings and stops watching the
        /// previously selected folder.
        /// </summary>
        private void treeFolders_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_BeforeSelect");

            WorklistTree tree = sender as WorklistTree;

            if (sender == null)
            {
                return;
            }

            try
            {
                if (e.NewSelections.Count > 0)
                {
                    // top nodes are not selectable
                    if (IsTopNodeSelected<LocalFoldersTopNode>(e.NewSelections[0]) ||
                        IsTopNodeSelected<SELiveFoldersTopNode>(e.NewSelections[0]))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Log(ex.ToString());
            }

            FolderNodeBase previousFolderNode = tree.SelectedFolderNode;

            if (previousFolderNode != null)
            {
                if (MainGridController.ActiveController != null)
                {
                    try
                    {
                        MainGridController.ActiveController.storeGridColumnSettings();
                    }
                    catch { }
                }

                // Only plain physical folders are removed from the watcher. Special physical
                // folders are excluded, so their watching continues after the selection moves
                // away.
                if (FolderDSManager.I != null &&
                    previousFolderNode is PurePhysFolderNode &&
                    !(previousFolderNode is SpecialPhysFolderNode))
                {
                    FolderDSManager.I.removeWatchedFolder(previousFolderNode.Key);
                }
            }
        }

        /// <summary>
        /// The upload-state column is shown only for online/offline aware nodes. Example: moving
        /// from a local folder to a cloud folder removes the column ID from the hidden set, and
        /// moving back adds it again; the Contains checks keep the set free of duplicates.
        /// </summary>
        private void treeFolders_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "treeFolders_AfterSelect");

            var alwaysHiddenColumnIDs = FileListController.Instance.AlwaysHiddenColumnIDs;

            if (FolderTreeController.SelectedTree.SelectedNode is IOnlineOfflineTreenode)
            {
                if (alwaysHiddenColumnIDs.Contains(WebDriveUploadStateColumnID))
                {
                    alwaysHiddenColumnIDs.Remove(WebDriveUploadStateColumnID);
                }
            }
            else if (!alwaysHiddenColumnIDs.Contains(WebDriveUploadStateColumnID))
            {
                alwaysHiddenColumnIDs.Add(WebDriveUploadStateColumnID);
            }

            // Once the worklist is displayed, every selection rebuilds the grid and picks up the
            // hidden-column change above. Before that, the rebuild is skipped.
            if (_isWorklistDisplayed)
            {
                ReinitializeWorklistGrid();
            }

            UpdateBasedOnSelectedTreeNode(sender as Control);

            // For cloud folder nodes the copy-paste tree operations are refreshed once more,
            // except while the cloud tree is rebuilding or the connection is offline.
            if (!FolderTreeController.IsRebuildingSELiveTree &&
                !ObjectFactory.GetInstance<ConnectionManager>(false).IsOffline)
            {
                var selectedNode = FolderTreeController.SelectedTree.SelectedNode;

                if (selectedNode is WebDrivePurePhysFolderNode ||
                    selectedNode is WebDriveSpecialPhysFolderNode ||
                    selectedNode is WebDriveToDoFolderNode)
                {
                    CopyPasteController.I.UpdateTreeRelatedOperations();
                }
            }
        }

        /// <summary>
        /// Runs through a synchronous Invoke when called from another thread. The control is
        /// repainted before the wait cursor is set. In every path the finally block saves the
        /// selected folder and resets the cursor.
        /// </summary>
        internal void UpdateBasedOnSelectedTreeNode(Control control)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<Control>(UpdateBasedOnSelectedTreeNode), new object[] { control });
                return;
            }

            control.Refresh();

            try
            {
                control.Cursor = Cursors.WaitCursor;
            }
            catch { }

            try
            {
                bool? doesFolderExist = null;

                PhysFolderNode physFolderNode = FolderTreeController.SelectedTree.SelectedNode as PhysFolderNode;

                if (physFolderNode != null)
                {
                    doesFolderExist = DirectoryHelper.directoryExistsWithTimeout(physFolderNode.FolderPath);

                    // An uninitialized physical folder has its initialization moved to high
                    // priority. The grid and commands are refreshed with what is known, both
                    // refresh commands are disabled, and no watcher is started on this path.
                    if (!FolderTreeController.SelectedFolderNode.IsInitialized)
                    {
                        FolderTreeController.SetFolderInitToHighPriority(physFolderNode);

                        refreshTreeNodeRelatedDictationElements(doesFolderExist);
                        refreshTreeNodeRelatedElements(doesFolderExist);
                        CopyPasteController.I.UpdateTreeRelatedOperations();

                        FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER);
                        FunctionalityController.disableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE);
                        return;
                    }
                }

                // Any other node, including non-physical ones for which doesFolderExist stays
                // null, gets the refresh commands enabled and goes through the watcher step, which
                // itself ignores folders that are not pure physical folders.
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER);
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE);

                activateFolderWatcherForSelectedNode(doesFolderExist);
                refreshTreeNodeRelatedDictationElements(doesFolderExist);
                refreshTreeNodeRelatedElements(doesFolderExist);
                CopyPasteController.I.UpdateTreeRelatedOperations();
            }
            finally
            {
                FolderTreeController.saveSelectedFolder();

                try
                {
                    control.Cursor = Cursors.Default;
                }
                catch { }
            }
        }

        /// <summary>
        /// Only PurePhysFolderNode selections get a watcher. The FolderItem is built from the node
        /// and goes to the cloud watcher for WebDrive paths and to the local one otherwise. A
        /// failure is logged together with the folder path.
        /// </summary>
        private void activateFolderWatcherForSelectedNode(bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "activateFolderWatcherForSelectedNode");

            PhysFolderNode physFolderNode = FolderTreeController.SelectedTree.SelectedNode as PhysFolderNode;

            if (physFolderNode is PurePhysFolderNode)
            {
                try
                {
                    FolderItem folderItem = new FolderItem(physFolderNode.Key, physFolderNode.FolderType, physFolderNode.FolderPath,
                        physFolderNode.Text, true, physFolderNode.ShowSubfolderContentsInFileList, true);

                    if (ObjectFactory.GetInstance<WebDriveUtility>(false).IsWebDrivePath(physFolderNode.FolderPath))
                    {
                        FolderDSManager.I.addWatchedWebDriveFolder(folderItem, doesFolderExist);
                    }
                    else
                    {
                        FolderDSManager.I.addWatchedFolder(folderItem, doesFolderExist);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError("activateFolderWatcherForSelectedNode:" + ex.Message + " " + physFolderNode.FolderPath);
                }
            }
        }

        #endregion FolderTreeEvents

        #region TrayIconEvents

        private void m_trayIconWrapper_IconRightMouseUp(object sender, MouseEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "m_trayIconWrapper_IconRightMouseUp");
        }

        /// <summary>
        /// The first item shows the player in its current mode when the player is visible, and the
        /// worklist otherwise. The hide item appears only when the window is visible, not minimized
        /// and no modal dialog is open.
        /// </summary>
        private void onTrayIconWrapper_RequestMenuItems(ref MenuItem[] items)
        {
            Trace.LogEnter("FrmWorkListMain", "onTrayIconWrapper_RequestMenuItems");

            ArrayList al = new ArrayList(6);
            string sMenuText;


            sMenuText = WLStrings.WL_TRAY_CTXITEM_SHOW_WORKLIST;
            if (PlayRecController.I.IsPlayerVisible)
            {
                if (PlayRecController.I.UIMode == enUIMode.Standard)
                {
                    al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ShowPlayerStandardMode)));
                }
                else if (PlayRecController.I.UIMode == enUIMode.Compact)
                {
                    al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ShowPlayerCompactMode)));
                }

            }
            else
            {
                al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ShowWorklist)));
            }


            if (Visible && WindowState != FormWindowState.Minimized && !FormManager.I.IsAModalDialogOpen)
            {
                sMenuText = WLStrings.WL_TRAY_CTXITEM_HIDE_WORKLIST;
                al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_HideWorklist)));
            }

            al.Add(new MenuItem("-"));

            // The mode item offers the other mode: compact offers standard and standard offers
            // compact. It is left out during sequenced recording.
            bool bPlayerVisible = PlayRecController.I.IsPlayerVisible;
            if (bPlayerVisible && !PlayRecController.I.Dictation.SequencedRecording)
            {
                if (PlayRecController.I.UIMode == enUIMode.Compact)
                {
                    sMenuText = WLStrings.WL_TRAY_CTXITEM_RECORDER_STANDARD_MODE;
                    al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ShowPlayerStandardMode)));
                }
                else if (PlayRecController.I.UIMode == enUIMode.Standard)
                {
                    sMenuText = WLStrings.WL_TRAY_CTXITEM_RECORDER_COMPACT_MODE;
                    al.Add(new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ShowPlayerCompactMode)));
                }

                al.Add(new MenuItem("-"));
            }

            bool bDPMJobsRunning = false;

            sMenuText = WLStrings.WL_TRAY_CTXITEM_EXIT_APP;
            MenuItem mi = new MenuItem(sMenuText, new System.EventHandler(this.onNotCtx_ExitWorklist));
            // Exit is disabled while the player is visible.
            mi.Enabled = (!bPlayerVisible && !bDPMJobsRunning);
            al.Add(mi);

            // ArrayList.ToArray(typeof(MenuItem)) creates a real MenuItem[], so the as-cast does
            // not yield null.
            items = al.ToArray(typeof(MenuItem)) as MenuItem[];
        }

        private void onNotCtx_ShowWorklist(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onNotCtx_ShowWorklist");

            // The forced-hidden check is switched off, so the tray item can bring the window back
            // even in forced hidden mode.
            activateWindow(false, false, false);
        }

        private void onNotCtx_ShowPlayerStandardMode(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onNotCtx_ShowPlayerStandardMode");

            PlayRecController.I.showAsStandardWindow();

            activateTopMostForm();
        }

        private void onNotCtx_ShowPlayerCompactMode(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onNotCtx_ShowPlayerCompactMode");

            PlayRecController.I.showAsCompactWindow();

            activateTopMostForm();
        }

        private void onNotCtx_HideWorklist(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onNotCtx_HideWorklist");

            FunctionalityHandlers.hideApplication();
        }

        private void onNotCtx_ExitWorklist(object sender, System.EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onNotCtx_ExitWorklist");

            // Exit from the tray runs the same functionality as the File menu's exit command.
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_FILE_EXIT_APP);
        }

        #endregion TrayIconEvents

        #region OverriddenControlEvents

        /// <summary>
        /// A hidden start minimizes to the tray unless the new-user wizard or automatic new
        /// dictation is set to run at startup. The finally block always turns dictation events on,
        /// and in the hidden case also registers the player's event handlers here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "OnLoad");

            bool WorklistMode = true;

            try
            {
                base.OnLoad(e);

                // TabStop is cleared on every control here. setTabIndexes turns it back on later
                // only for the grid, the trees, the upload queue and the dock container.
                enumerateControls(Controls, new DelControlEnumerate(onTabStopDisablingEnumeration));

                WorklistMainClass.I.hideSplashScreen();



                MigrateDragonProfileSelectionModeSetting();



                // If hidden mode is on we have to check if there are dictations to show (means to show
                // worklist and not only tray icon
                if (WorklistMainClass.CommandLineInfo.Hidden || UserSettController.QuickAccess.WL_StartupHiddenMode)
                {
                    if (!UserSettController.QuickAccess.WL_StartupNewUserWizard && !UserSettController.QuickAccess.WL_StartupAutomaticallyCreateNewDictation)
                    {
                        WorklistMode = false;
                        // Pending messages are processed before the window is minimized and hidden
                        // to the tray.
                        Application.DoEvents();
                        WindowState = FormWindowState.Minimized;
                        minimizeApplicationToTray();
                        // m_prevWindowState is taken from the stored form state, so a later
                        // unhideWindow restores the saved state rather than the minimized state
                        // set here.
                        m_prevWindowState = LocalPreferencesManager.I.getStoredFormState(this);
                    }
                }

                resetStatusBarPanels();

                FunctionalityController.enableFunctionality(FunctionalityID.MNU_DISCOVER_MORE_SELIVE);

                ObjectFactory.GetInstance<ProcessHelper>(true).StartActionInBackgroundWorker(
                    (o, args) => { },
                    (o, args) => { });
            }
            finally
            {
                //Postloading initialization
                FolderDSManager.I.DictationEventsEnabled = true;

                if (!WorklistMode)
                {
                    PlayRecController.I.registerEventHandlers();
                }
            }
        }

        /// <summary>
        /// Migration runs only when the mode setting holds -1. Example: an old flag set to true
        /// gives ManuallySelectedDragonProfile; with no old flag, an author install gets that same
        /// mode and any other install gets ProfileLastUsedInTextType. The result is written and
        /// saved, and any other stored value leaves the settings untouched.
        /// </summary>
        private void MigrateDragonProfileSelectionModeSetting()
        {
            Trace.LogEnter("FrmWorkListMain", "MigrateDragonProfileSelectionModeSetting");

            var settingValueForDragonProfileSelectionModeForOfflineRecognition =
                UserSettController.I.getIntItem(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition).IntValue;

            if (settingValueForDragonProfileSelectionModeForOfflineRecognition == -1)
            {
                var boolItem = UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition);

                if (boolItem != null)
                {
                    settingValueForDragonProfileSelectionModeForOfflineRecognition =
                        boolItem.BoolValue
                        ? (int)enDragonProfileSelectionModeForOfflineRecognition.ManuallySelectedDragonProfile
                        : (int)enDragonProfileSelectionModeForOfflineRecognition.ProfileLastUsedInTextType;
                }
                else
                {
                    settingValueForDragonProfileSelectionModeForOfflineRecognition =
                        AppType.I.IsAuthor
                        ? (int)enDragonProfileSelectionModeForOfflineRecognition.ManuallySelectedDragonProfile
                        : (int)enDragonProfileSelectionModeForOfflineRecognition.ProfileLastUsedInTextType;
                }

                UserSettController.I.setIntItemValue(
                    SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition,
                    settingValueForDragonProfileSelectionModeForOfflineRecognition,
                    false);

                UserSettController.I.save();
            }
        }

        /// <summary>
        /// Restores tab stops on the main navigable controls after OnLoad cleared them on every
        /// control.
        /// </summary>
        private void setTabIndexes()
        {
            Trace.LogEnter("FrmWorkListMain", "setTabIndexes");

            this.dockContainer.FileGrid.TabStop = true;
            this.dockContainer.DevicesTree.TabStop = true;
            this.dockContainer.FolderTree.TabStop = true;
            this.dockContainer.DevicesTree.Tree.TabStop = true;
            this.dockContainer.FolderTree.Tree.TabStop = true;
            this.dockContainer.UploadQueuePanel.TabStop = true;
            this.dockContainer.TabStop = true;
        }

        /// <summary>
        /// Callback for enumerateControls. It clears TabStop on each control it receives.
        /// </summary>
        private void onTabStopDisablingEnumeration(Control c)
        {
            Trace.LogEnter("FrmWorkListMain", "onTabStopDisablingEnumeration");
            c.TabStop = false;
        }

        /// <summary>
        /// Runs once at the first paint. In order it shows the window unless the start is hidden,
        /// syncs toggle states, counts the start and shows teasers, reports a cloud activation,
        /// goes online, handles the new-user wizard, checks SpeechMike devices and updates, focuses
        /// the folder tree, registers the player's handlers and finally marks the worklist as
        /// displayed.
        /// </summary>
        private void PerformActionsAtMainWindowDisplay()
        {
            Trace.LogEnter("FrmWorkListMain", "PerformActionsAtMainWindowDisplay");

            setTabIndexes();

            if (!WorklistMainClass.CommandLineInfo.Hidden && !UserSettController.QuickAccess.WL_StartupHiddenMode)
            {
                activateWindow();
            }

            MainToolbarController.requestStateButtonsCheckedState();

            // Display teaser screens due to predefined rules
            LocalPreferencesManager.I.StoreIncrementedNumberOfStartups();

            // The count is read after it has been incremented, so the value passed to the teaser
            // rules includes this start.
            int numberOfStartups = LocalPreferencesManager.I.LoadNumberOfStartups();
            bool doNotShowTeasers = LocalPreferencesManager.I.LoadDoNotShowTeasers();
            TeaserHelper.ShowTeasersByNumberOfStartups(numberOfStartups, doNotShowTeasers);

            if (WebDriveFunctionality.I.ActivatedDuringStartup)
            {
                FormManager.MsgBox(WLStrings.MESSAGE_WEBDRIVE_ACTIVATED_DURING_STARTUP,
                                   WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
            }

            // A failure while going online is only logged, and the remaining startup steps still
            // run.
            try
            {
                FunctionalityHandlers.GoOnlineAndRefreshSelectedWebDriveFolder();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            if (UserSettController.QuickAccess.WL_StartupNewUserWizard)
            {
                SettingItemBase setting = UserSettController.I.SettingsObject.getItem(SettingIDs.WL_StartupNewUserWizard, (int)RoleInfo.UserRole);

                // The wizard flag is turned off unless the setting is locked for this role. As a
                // result, the wizard path runs again at the next start only when the setting is
                // locked.
                if (setting == null || !setting.Locked)
                {
                    UserSettController.QuickAccess.WL_StartupNewUserWizard = false;
                }


                // With cloud licensing the wizard opens modally. Other licensing modes only store
                // the displayed name, using the environment user name when the stored name is
                // empty.
                if (LicensingSettings.StoredLicensingMode == SpeechExecLicenseType.Cloud)
                {
                    using (var wizardForm = new FrmNewUserWizard())
                    {
                        wizardForm.SettingsObject = UserSettController.I.SettingsObject;
                        wizardForm.ShowDialog(this);
                    }
                }
                else
                {
                    string userName = UserSettController.QuickAccess.User_DisplayedName ==
                        "" ? SpeechExecEnvironment.I.UserName : UserSettController.QuickAccess.User_DisplayedName;

                    UserSettController.I.setStringItemValue(SettingIDs.User_DisplayedName, userName, false);
                }


                // The sample dictation is copied on a thread pool thread, so this method does not
                // catch its errors. copySampleSoundFileAfterStartup logs its own exceptions.
                Task.Factory.StartNew(copySampleSoundFileAfterStartup);

            }

            try
            {
                var unsupportedDevices = SpeechMike2ConfigHelper.I.GetUnsupportedDevices();

                // When any unsupported device is found, the SpeechMike configuration entry is
                // hidden from the toolbar and a warning is shown if needed.
                if (unsupportedDevices.Length != 0)
                {
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityVisibility(MainFunctionality.SpeechMikeConfig, false);
                    SpeechMike2ConfigHelper.I.ShowUnsupportedDeviceWarningIfNeeded(unsupportedDevices);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            try
            {
                if (SWUpdateHelper.I.IsUpdateCheckForDPMNecessary &&
                    !DPMController.I.DPM.DPMDeviceTypeIsDPM3)
                {
                    Application.DoEvents();
                }

                SWUpdateHelper.I.checkForUpdatesAtStartup();
            }
            catch (Exception ex)
            {
                // Update check errors are shown to the user instead of only being logged.
                ErrorHelper.ShowErrorMessage(ex);
            }

            try
            {
                dockContainer.FolderTree.Focus();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            PlayRecController.I.registerEventHandlers();

            // From here on, every folder selection rebuilds the worklist grid in
            // treeFolders_AfterSelect.
            _isWorklistDisplayed = true;
        }

        private void InitializeWebDriveAutomaticRefreshIfNeeded()
        {
            Trace.LogEnter("FrmWorkListMain", "InitializeWebDriveAutomaticRefreshIfNeeded");

            // A registered WebDriveAutoRefresher marks that automatic refresh is already running.
            // One is created, wired, registered and started only when none is registered, so
            // repeated Online or Offline changes start at most one.
            if (!ObjectFactory.ContainsInstance<WebDriveAutoRefresher>())
            {
                // Every finished synchronization resets the refresher through
                // WebDriveAutoSynchronizationFinished.
                WebDriveAutoSynchronizator.I.SynchronizationFinished += WebDriveAutoSynchronizationFinished;

                var webDriveAutoRefresher = new WebDriveAutoRefresher();
                webDriveAutoRefresher.Initialize(new WebDriveAutoRefresherConfiguration());
                webDriveAutoRefresher.RefreshRequested += AutoRefreshSelectedWebDriveFolder;
                ObjectFactory.RegisterInstance(webDriveAutoRefresher);

                webDriveAutoRefresher.Start();
            }
        }

        private void DeinitializeWebDriveAutomaticRefresh()
        {
            Trace.LogEnter("FrmWorkListMain", "DeinitializeWebDriveAutomaticRefresh");

            // Stops a running synchronization and waits for it to exit, unhooks the finish
            // handler, then deinitializes and unregisters the refresher so that a later state
            // change can create a new one.
            if (ObjectFactory.ContainsInstance<WebDriveAutoRefresher>())
            {
                WebDriveAutoSynchronizator.I.InterruptSynchronizationAndWaitForExitIfRunning(true, null);

                try
                {
                    WebDriveAutoSynchronizator.I.SynchronizationFinished -= WebDriveAutoSynchronizationFinished;
                }
                catch
                {
                }

                var webDriveAutoRefresher = ObjectFactory.GetInstance<WebDriveAutoRefresher>(false);

                webDriveAutoRefresher.Deinitialize();

                ObjectFactory.UnregisterInstance(webDriveAutoRefresher);
            }
        }

        private void WebDriveAutoSynchronizationFinished()
        {
            Trace.LogEnter("FrmWorkListMain", "WebDriveAutoSynchronizationFinished");

            // The reset is skipped if the refresher was unregistered in the meantime.
            if (ObjectFactory.ContainsInstance<WebDriveAutoRefresher>())
            {
                ObjectFactory.GetInstance<WebDriveAutoRefresher>(false).Reset();
            }
        }

        private void AutoRefreshSelectedWebDriveFolder()
        {
            Trace.LogEnter("FrmWorkListMain", "AutoRefreshSelectedWebDriveFolder");

            // this will synchronize the webdrive folders only
            WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
        }

        private bool ShowOfflineRecognitionRunningWarningIfNeeded()
        {
            Trace.LogEnter("FrmWorkListMain", "ShowOfflineRecognitionRunningWarningIfNeeded");

            return false;
        }

        /// <summary>
        /// Saving local preferences starts on a task while the grid and dock layout are stored. The
        /// confirmation text then collects reasons to stay open: running delivery and a busy upload
        /// queue. During system shutdown no question is asked and delivery is only requested to
        /// stop.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "OnClosing");

            var taskHelper = new TaskHelper();

            var taskSaveAllLocalPreferences = taskHelper.CreateNewTask(() => LocalPreferencesManager.safeUpdatePreferences());

            taskHelper.StartTask(taskSaveAllLocalPreferences);

            // Save column widths and order
            MainGridController.storeGridSettings();

            dockContainer.SaveDockLayout();

            string sConfirmFlags = "";

            if (isDeliveryRunning())
            {
                //  Don't ask if this query causes system-wide shutdown, just proceed with stopping Delivery and both applications (as if the user
                //  would have given "Yes" to the question)
                if (IsSystemShuttingDown)
                {
                    DeliveryController.I.requestStop();
                }
                else
                {
                    // Example: with delivery running and files queued, sConfirmFlags holds two
                    // lines, each starting with "- " and ending in CRLF, and both go into the
                    // confirmation message.
                    sConfirmFlags = string.Format("- {0}\r\n", WLStrings.MESSAGE_APP_CLOSE_WHILE_DELIVERY_RUNNING);
                }
            }

            if (!IsSystemShuttingDown)
            {
                if (WebDriveQueueUploader.I.IsRunningAndHasItems)
                {
                    sConfirmFlags += string.Format("- {0}\r\n", WLStrings.MESSAGE_APP_CLOSE_WITH_FILES_IN_UPLOAD_QUEUE);
                }

                if (sConfirmFlags != "")
                {
                    DialogResult res = FrmAskQuestion.showDialog(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                        string.Format(WLStrings.MESSAGE_CONFIRM_APP_CLOSE, sConfirmFlags),
                        System.Drawing.SystemIcons.Warning,
                        15, DialogResult.Yes, WLStrings.AUTO_DISMISS_EXITING_IN_X_SECONDS);


                    // No or Cancel cancels the close. Any other result waits for delivery to stop
                    // and cancels the uploads without a further warning.
                    if (res == DialogResult.No || res == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        waitForDeliveryStopping();
                        WebDriveQueueUploader.I.CancelUploadAndWaitForExit(UploadQueueCancelOption.DoNotShowWarning);
                    }
                }
            }

            WorklistMainClass.I.LoggedOffApplication = _bLoggedOffApplication;

            // A window that is Normal but was Maximized before is set back to Maximized before the
            // base closing handler runs.
            if (WindowState == FormWindowState.Normal && m_prevWindowState == FormWindowState.Maximized)
            {
                WindowState = m_prevWindowState;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Any exception while reading the delivery state counts as not running.
        /// </summary>
        private bool isDeliveryRunning()
        {
            Trace.LogEnter("FrmWorkListMain", "isDeliveryRunning");

            bool bDeliveryRunning = false;

            try
            {
                DeliveryController dc = DeliveryController.I;
                bDeliveryRunning = (dc != null && dc.IsDeliveryRunning);
            }
            catch (Exception)
            {
                bDeliveryRunning = false;
            }
            return bDeliveryRunning;
        }

        /// <summary>
        /// Requests a stop, then pumps messages until delivery stops or the timeout passes. With
        /// the default 5000 ms it returns after about five seconds even if delivery is still
        /// running, and the time waited is logged.
        /// </summary>
        private void waitForDeliveryStopping(int waitTimoutMillisec = 5000)
        {
            Trace.LogEnter("FrmWorkListMain", "waitForDeliveryStopping", "{0}", waitTimoutMillisec);

            try
            {
                if (isDeliveryRunning())
                {
                    DeliveryController.I.requestStop();

                    var sw = System.Diagnostics.Stopwatch.StartNew();

                    while (isDeliveryRunning() && sw.ElapsedMilliseconds < waitTimoutMillisec)
                    {
                        Application.DoEvents();
                    }

                    sw.Stop();

                    Trace.Log(string.Format("waitForDeliveryStopping waited for {0} millisecs", sw.ElapsedMilliseconds));
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Every size change stores the grid settings and saves local preferences before the base
        /// handler runs.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "OnSizeChanged");

            // Store column widths and order
            MainGridController.storeGridSettings();
            LocalPreferencesManager.safeUpdatePreferences();

            base.OnSizeChanged(e);
        }

        /// <summary>
        /// A visible player or running delivery blocks shutdown until the user confirms; an OK
        /// answer then cancels uploads without a warning. Otherwise the upload queue decides,
        /// warning only if it is busy, and its answer becomes the result. A yes ends by
        /// deinitializing the player controller, and an exception is logged while the value reached
        /// so far is returned.
        /// </summary>
        internal bool canProceedShutdown()
        {
            Trace.LogEnter("FrmWorkListMain", "canProceedShutdown");

            bool bCanProceed = true;

            try
            {
                if (PlayRecController.I != null)
                {
                    bCanProceed = !PlayRecController.I.IsPlayerVisible;
                }

                if (bCanProceed && DeliveryController.I != null)
                {
                    bCanProceed = !DeliveryController.I.IsDeliveryRunning;
                }

                if (! bCanProceed)
                {
                    bCanProceed = (DialogResult.OK ==
                        FormManager.MsgBox(SpExec.Core.UI.Resources.Strings.MESSAGE_CONFIRM_SYSTEM_SHUTDOWN,
                                           SpExec.Core.UI.Resources.Strings.MESSAGE_TITLE_CONFIRM_SYSTEM_SHUTDOWN,
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Warning));

                    if (bCanProceed)
                    {
                        WebDriveQueueUploader.I.CancelUploadAndWaitForExit(UploadQueueCancelOption.DoNotShowWarning);
                    }
                }
                else
                {
                    //  Ask for confirmation only if something is running in WebDrive Uploader,
                    //  leave it without asking if it is stopped.
                    bCanProceed = WebDriveQueueUploader.I.CancelUploadAndWaitForExit(UploadQueueCancelOption.ShowWarningWithYesAsDefault);
                }

                if (bCanProceed)
                {
                    PlayRecController.deinitialize();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            return bCanProceed;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Returning 0 vetoes the session end. Otherwise the flag makes OnClosing skip its
                // questions, the base handler runs, 1 is returned and the form closes.
                case NativeMethods.WM_QUERYENDSESSION:
                    try
                    {
                        Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);

                        if (!canProceedShutdown())
                        {
                            m.Result = new IntPtr(0);
                        }
                        else
                        {
                            IsSystemShuttingDown = true;
                            base.WndProc(ref m);
                            m.Result = new IntPtr(1);
                            Close();

                            WorklistMainClass.IsShuttingDown = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }

                    return;

                case NativeMethods.WM_SYSCOMMAND:

                    Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);


                    if (m.WParam.ToInt32() == NativeMethods.SC_CLOSE)
                    {
                        // Under terminal services the X button always closes the application; in
                        // other sessions it only hides the application unless one of the checks
                        // below applies.
                        bool bReallyClose = ObjectFactory.GetInstance<WinApiFunctionality>(true).IsRunningInTerminalServices;

                        if (!bReallyClose)
                        {
                            try
                            {
                                // A file named "forcequit" in the application startup folder, or
                                // the WL_CloseAppWhenClickingX setting, also makes the X close the
                                // application.
                                string sForceQuitFile = string.Concat(
                                    DirectoryHelper.addMissingBackslash(Application.StartupPath),
                                    "forcequit");

                                bReallyClose = bReallyClose
                                    || UserSettController.QuickAccess.WL_CloseAppWhenClickingX
                                    || DirectoryHelper.CommonFastFileExists(sForceQuitFile);
                            }
                            catch
                            {
                            }
                        }

                        if (!bReallyClose)
                        {
                            // Hiding returns without calling the base handler, so the form never
                            // receives the close command.
                            HandleClosing();
                            return;
                        }
                        else
                        {
                            Trace.Log("Main window close requested.");
                        }

                    }

                    break;

                case NativeMethods.WM_NCACTIVATE:

                    Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);

                    // A nonzero low word of wParam means the window becomes active. That sets
                    // IsActive and activates the device control; zero clears IsActive.
                    if ((APIHelper.getWM_NCACTIVATEWParamLoWord(m) != 0))
                    {
                        this.m_bActivated = true;
                        PlayRecController.I.activateDeviceControl();
                    }
                    else
                    {
                        this.m_bActivated = false;
                    }

                    break;

                //  Interprocess communication with other instances
                case NativeMethods.WM_USER + 123:
                    Trace.LogDebug("FrmWorkListMain.WndProc({0})", m.Msg);

                    // wParam 1 shows the window, 0 minimizes it to the tray, and other values do
                    // nothing. The message is always answered with 1 and is not passed on to the
                    // base handler.
                    if (m.WParam.ToInt32() == 1)
                    {
                        activateWindow();
                    }
                    else if (m.WParam.ToInt32() == 0)
                    {
                        minimizeApplicationToTray();
                    }
                    m.Result = new System.IntPtr(1);
                    return;
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Ctr-Client DictationsDemo

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Trace.LogEnter("FrmWorkListMain", "ProcessCmdKey");

            // Escape key-down stops playback through PlayStopToggleHelper and returns true, so
            // controls inside the window do not receive that key.
            if (msg.Msg == NativeMethods.WM_KEYDOWN && keyData == Keys.Escape)
            {
                PlayStopToggleHelper.stop();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Overrids of SpecialMinimizableForm

        /// <summary>
        /// Size and position restore without changing the WindowState to Normal
        /// </summary>
        public override void restoreSizeFromUserLocalPreferences()
        {
            Trace.LogEnter("FrmWorkListMain", "restoreSizeFromUserLocalPreferences");

            if (WindowState != FormWindowState.Minimized)
            {
                base.restoreSizeFromUserLocalPreferences();
            }
        }

        #endregion


        #region System events

        /// <summary>
        /// Answers checked-state requests: status bar visible, grid lines of the active grid,
        /// toolbar host visible. Any other key leaves NewChecked unchanged.
        /// </summary>
        private void onRequestStateButtonCheckedState(RequestStateButtonCheckedStateEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onRequestStateButtonCheckedState");

            if (e.ToolKey == FunctionalityID.MNU_VIEW_STATUSBAR.ID)
            {
                e.NewChecked = SB.Visible;
            }
            else if (e.ToolKey == FunctionalityID.MNU_VIEW_GRIDLINES.ID)
            {
                e.NewChecked = MainGridController.ActiveController != null && MainGridController.ActiveController.Grid.GridLinesVisible;
            }
            else if (e.ToolKey == FunctionalityID.MNU_VIEW_TOOLBAR.ID)
            {
                e.NewChecked = WorklistMainClass.I.NormalMainForm.MainToolbarHost.Visible;
            }
        }

        #endregion

        #region interface
        /// <summary>
        /// Returns whether the folder tree pane is open afterwards, or false when the pane does not
        /// exist.
        /// </summary>
        internal bool setShowFolderTree(bool bVisible)
        {
            Trace.LogEnter("FrmWorkListMain", "setShowFolderTree", "{0}", bVisible);

            var pane = dockContainer.DockManager.ControlPanes[WorklistPanelType.FolderTree.ToString()];
            if (pane != null)
            {
                pane.Closed = !bVisible;

                return !pane.Closed;
            }

            return false;
        }

        /// <summary>
        /// The shorter overloads default to the selected tree and to null, meaning the folder's
        /// existence has not been checked.
        /// </summary>
        internal void refreshTreeNodeRelatedElements()
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedElements");
            this.refreshTreeNodeRelatedElements(FolderTreeController.SelectedTree, null);
        }

        internal void refreshTreeNodeRelatedElements(bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedElements");
            this.refreshTreeNodeRelatedElements(FolderTreeController.SelectedTree, doesFolderExist);
        }

        internal void refreshTreeNodeRelatedElements(DictationFoldersTree tree)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedElements");
            this.refreshTreeNodeRelatedElements(tree, null);
        }

        /// <summary>
        /// Refreshes the active folder node's info and then enables or disables the folder commands
        /// for the tree. A null active node skips the refresh, but the commands are still updated.
        /// </summary>
        internal void refreshTreeNodeRelatedElements(DictationFoldersTree tree, bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedElements");

            FolderNodeBase folderNode = tree.ActiveFolderNode;

            Trace.Log(string.Format("** Node:{0} refreshTreeNodeRelatedElements start", folderNode == null ? string.Empty : folderNode.Text));
            if (folderNode != null)
            {
                Trace.Log(string.Format("** Node:{0} refreshInfo in refreshTreeNodeRelatedElements start", folderNode.Text));
                folderNode.refreshInfo(doesFolderExist);
                Trace.Log(string.Format("** Node:{0} refreshInfo in refreshTreeNodeRelatedElements end", folderNode.Text));
            }

            Trace.Log(string.Format("** Node:{0} updateFolderRelatedFunctionality in refreshTreeNodeRelatedElements start", folderNode == null ? string.Empty : folderNode.Text));
            FolderTreeController.updateFolderRelatedFunctionality(tree, doesFolderExist);
            Trace.Log(string.Format("** Node:{0} updateFolderRelatedFunctionality in refreshTreeNodeRelatedElements end", folderNode == null ? string.Empty : folderNode.Text));
            Trace.Log(string.Format("** Node:{0} refreshTreeNodeRelatedElements end", folderNode == null ? string.Empty : folderNode.Text));
        }

        /// <summary>
        /// The caption, tooltip and image are cleared first, so a null node leaves them empty. A
        /// backslash followed by ")" is shown as a plain ")". Example: a physical folder "Dict" at
        /// C:\Dict\ gives the caption " Dict" and the tooltip "Dict (C:\Dict)", because "\)"
        /// collapses to ")".
        /// </summary>
        internal void refreshFolderNameGridLabel(FolderNodeBase selectedNode)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshFolderNameGridLabel");

            this.dockContainer.GridCaption.Text = "";
            this.dockContainer.SetGridCaptionTooltip("");

            this.dockContainer.SetGridCaptionImage(null);
            this.dockContainer.SetGridCaptionImageTooltip("");

            if (selectedNode != null)
            {
                this.dockContainer.GridCaption.Text = " " + (selectedNode.BaseText.Replace(@"\)", ")"));

                // Online/offline aware nodes use their caption as the tooltip and then get the
                // cloud caption and archive warning treatment.
                if (selectedNode is IOnlineOfflineTreenode)
                {
                    this.dockContainer.SetGridCaptionTooltip(this.dockContainer.GridCaption.Text);
                    this.refreshSELiveFolderGridLabelImage(selectedNode);
                }
                else if (selectedNode is PhysFolderNode)
                {
                    string path = ((PhysFolderNode)selectedNode) == null ? "" : ((PhysFolderNode)selectedNode).FolderPath;

                    if (path != "")
                    {
                        path = "(" + path + ")";
                    }

                    this.dockContainer.SetGridCaptionTooltip(string.Format("{0} {1}", selectedNode.BaseText, (path == null ? "" : path.Replace(@"\)", ")"))));
                }
            }
        }

        /// <summary>
        /// Only cloud special folders with WebDrive enabled reach the caption change. Example: the
        /// subscription "Team" and the folder "Archive" give " Team Archive", and a missing
        /// subscription name leaves just the space in its place.
        /// </summary>
        internal void refreshSELiveFolderGridLabelImage(FolderNodeBase selectedNode)
        {
            if (!(selectedNode is WebDriveSpecialPhysFolderNode))
            {
                return;
            }

            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>(false);

            if (settingsController == null || !settingsController.IsWebDriveEnabled)
            {
                return;
            }

            var subscriptionName = settingsController.Settings.APPSETTINGS.GetSettingValue("WebDrive_SubscriptionName", (string)null);

            this.dockContainer.GridCaption.Text = $" {subscriptionName} {selectedNode.BaseText.Replace(@"\)", ")")}";

            var specialPhysFolderNode = (WebDriveSpecialPhysFolderNode)selectedNode;

            if (specialPhysFolderNode.FolderType == FolderType.AUTH_ARCHIVE_FOLDER ||
                specialPhysFolderNode.FolderType == FolderType.TRAN_ARCHIVE_FOLDER)
            {
                // Archive folders get the warning icon and tooltip unless archive auto-refresh is
                // on, in which case any icon is cleared.
                if (settingsController.IsAutoRefreshArchiveFolderEnabled)
                {
                    // if the archive folder is auto-refreshed do remove the warning
                    this.dockContainer.SetGridCaptionImage(null);
                    this.dockContainer.SetGridCaptionImageTooltip("");
                }
                else
                {
                    SetSELiveArchiveWarningForGridLabel();
                }
            }
        }

        private void SetSELiveArchiveWarningForGridLabel()
        {
            this.dockContainer.SetGridCaptionImage(Zentevik.GALNENIA.SpeechExec.UICommon.Properties.Resources.CloudWarning_32x32);
            this.dockContainer.SetGridCaptionImageTooltip(WLStrings.TOOLTIP_WARNING_SELIVE_ARCHIVE_NOT_REFRESHED);
        }

        internal void refreshTreeNodeRelatedDictationElements()
        {
            this.refreshTreeNodeRelatedDictationElements(null);
        }

        /// <summary>
        /// The grid shows the node's dictation list when the folder's contents are available. If
        /// they are not, or no node is selected, all grids are deactivated and the counters reset.
        /// </summary>
        internal void refreshTreeNodeRelatedDictationElements(bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedDictationElements");

            FolderNodeBase selectedNode = FolderTreeController.SelectedTree.SelectedFolderNode;

            refreshFolderNameGridLabel(selectedNode);



            bool folderContentsAvailable = false;

            if (selectedNode != null)
            {
                // A non-null doesFolderExist overrides the node's own flag. False hides the list
                // even when the node reports contents.
                folderContentsAvailable = doesFolderExist ?? selectedNode.FolderContentsAvailable;
            }

            if (folderContentsAvailable)
            {
                Control ac = null;

                try
                {
                    ac = this.ActiveControl;
                }
                catch { }

                // Layout is suspended during the view change. The control that had focus before is
                // given focus again afterwards if it could be read.
                try
                {
                    this.SuspendLayout();
                    MainGridController.changeView(selectedNode.DictationList);
                }
                finally
                {
                    this.ResumeLayout();

                    if (ac != null)
                    {
                        try
                        {
                            this.ActiveControl = ac;
                        }
                        catch { }
                    }
                }
            }
            else
            {
                MainGridController.deactivateAll();
                resetStatusBarPanels();
            }
        }

        /// <summary>
        /// Both controllers are detached before the grid is recreated and reattached to the new
        /// FileGrid afterwards. Errors are only logged.
        /// </summary>
        private void ReinitializeWorklistGrid()
        {
            Trace.LogEnter("FrmWorkListMain", "ReinitializeWorklistGrid");

            try
            {
                GridDragDropController.I.detachGrid();


                FileListController.Instance.detachGrid();
                dockContainer.ReinitializeFileListGrid();
                FileListController.Instance.attachGrid(dockContainer.FileGrid);


                GridDragDropController.I.attachControl(dockContainer.FileGrid);
            }
            catch (Exception ex)
            {
                Trace.LogErrorC($"FrmWorkListMain.ReinitializeWorklistGrid failed with the following error:", null, "ReinitializeWorklistGrid");
                Trace.LogErrorC(ex, "ReinitializeWorklistGrid");
            }
        }




        /// <summary>
        /// A scrollBarRowIndex of -1 means no scrolling.
        /// </summary>
        internal void refreshTreeNodeRelatedDictationElements(bool keepSelectionIndex, bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedDictationElements", "{0}", keepSelectionIndex);
            this.refreshTreeNodeRelatedDictationElements(keepSelectionIndex, -1, doesFolderExist);
        }

        /// <summary>
        /// Remembers the first selected row, reloads, scrolls and selects the row again. Example:
        /// if row 4 was selected and the reload leaves 3 rows, nothing is selected; with 10 rows,
        /// row 4 is selected again.
        /// </summary>
        internal void refreshTreeNodeRelatedDictationElements(bool keepSelectionIndex, int scrollBarRowIndex, bool? doesFolderExist)
        {
            Trace.LogEnter("FrmWorkListMain", "refreshTreeNodeRelatedDictationElements", "{0}, {1}", keepSelectionIndex, scrollBarRowIndex);

            int rowIndex = -1;
            FileListController flc = null;

            if (keepSelectionIndex)
            {
                try
                {
                    flc = MainGridController.ActiveController as FileListController;

                    // When keepSelectionIndex is set and the active controller is not a file list,
                    // the method returns before any reload.
                    if (flc == null)
                    {
                        return;
                    }

                    rowIndex = flc.Grid.FirstSelectedRowIndex;
                }
                catch (Exception)
                {
                }
            }

            this.refreshTreeNodeRelatedDictationElements(doesFolderExist);

            try
            {
                flc = MainGridController.ActiveController as FileListController;

                if (flc == null)
                {
                    return;
                }

                // The row is scrolled into view only when the index is within the reloaded rows,
                // so -1 or an index past the end does nothing.
                if (scrollBarRowIndex >= 0 && scrollBarRowIndex < flc.Grid.Rows.Count)
                {
                    flc.Grid.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView(flc.Grid.Rows[scrollBarRowIndex]);
                }
            }
            catch (Exception)
            {
            }

            if (keepSelectionIndex == true)
            {
                try
                {
                    if (rowIndex >= 0 && rowIndex < flc.Grid.Rows.Count)
                    {
                        flc.Grid.Rows[rowIndex].Selected = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        internal bool toggleShowStatusbar()
        {
            Trace.LogEnter("FrmWorkListMain", "toggleShowStatusbar");

            // Returns the new visibility.
            setShowStatusbar(!SB.Visible);

            return SB.Visible;
        }

        internal void setShowStatusbar(bool bVisible)
        {
            Trace.LogEnter("FrmWorkListMain", "setShowStatusbar", "{0}", bVisible);

            SB.Visible = bVisible;
            // The separator label above the status bar is shown and hidden together with it.
            lblBottomSeparator.Visible = bVisible;
        }

        /// <summary>
        /// Returns false when there is no active WorklistGrid. Otherwise it applies the opposite of
        /// that grid's current setting to every grid and returns the new value.
        /// </summary>
        internal bool toggleShowGridLines()
        {
            Trace.LogEnter("FrmWorkListMain", "toggleShowGridLines");

            if (MainGridController.ActiveController == null)
            {
                return false;
            }

            WorklistGrid wg = MainGridController.ActiveGrid as WorklistGrid;

            if (wg == null)
            {
                return false;
            }

            return this.setShowGridLines(!wg.GridLinesVisible);
        }

        internal bool setShowGridLines(bool bVisible)
        {
            Trace.LogEnter("FrmWorkListMain", "setShowGridLines", "{0}", bVisible);

            foreach (GridControllerBase gcb in MainGridController.getAllGridControllers())
            {
                gcb.Grid.GridLinesVisible = bVisible;
            }


            return bVisible;
        }

        /// <summary>
        /// The state before hiding is stored so that unhideWindow can restore it. A maximized
        /// window is set to Normal first, but m_prevWindowState still records Maximized. The form
        /// is then hidden and removed from the taskbar.
        /// </summary>
        internal void minimizeApplicationToTray()
        {
            Trace.LogEnter("FrmWorkListMain", "minimizeApplicationToTray");

            this.m_bShowInTaskbarWhenMinimized = true;

            FormWindowState prevWindowState = this.WindowState;

            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            m_prevWindowState = prevWindowState;

            this.Visible = false;
            WorklistMainClass.I.NormalMainForm.MainToolbarHost.Visible = true;
            this.ShowInTaskbar = false;

        }

        internal void minimizeApplication()
        {
            Trace.LogEnter("FrmWorkListMain", "minimizeApplication");

            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Shows the notification modally on the UI thread. Clearing the dialog's checkbox turns
        /// notifications off: the disabled flag is set and both notification scopes are cleared.
        /// </summary>
        internal void doAuthorMailNotifInWLThread(AuthorMailNotifParam param)
        {
            Trace.LogEnter("FrmWorkListMain", "doAuthorMailNotifInWLThread");

            if (InvokeRequired)
            {
                Invoke(new TemplatedVoidDelegate<AuthorMailNotifParam>(doAuthorMailNotifInWLThread),
                    new object[] { param });
            }
            else
            {
                using (var frmAuthMailNotif = new FrmNewNotifReceived())
                {
                    frmAuthMailNotif.DictationName = param.DictationName;
                    frmAuthMailNotif.DictationState = DictContWrapper.getEnumText("Status", (int)param.DictationState);

                    if (param.SaveAttachmentsEnabled)
                    {
                        frmAuthMailNotif.setAttachments(param.ReceivingPath, param.Attachments);
                        frmAuthMailNotif.UnsavedAttachmentsQuery += onAuthorMailNotifUnsavedAttachmentsQuery;
                    }

                    frmAuthMailNotif.ShowDialog(this);

                    if (!frmAuthMailNotif.IsDisplayDialogCheckboxChecked)
                    {
                        UserSettController.I.setBoolItemValue(SettingIDs.Notif_NotificationDisabled, true, false, false);
                        UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForAllDictations, false, false, false);
                        UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForUrgentDictationsOnly, false, false, true);
                    }
                }
            }
        }

        internal void onAuthorMailNotifUnsavedAttachmentsQuery(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "onAuthorMailNotifUnsavedAttachmentsQuery");

            // A No answer to the discard question sets Cancel on the query.
            e.Cancel = (System.Windows.Forms.DialogResult.No ==
                System.Windows.Forms.MessageBox.Show(this,
                WLStrings.MESSAGE_CONFIRM_DISCARD_AUTHOR_NOTIF_WITHOUT_SAVING_ATTACHMENTS,
                Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        }

        /// <summary>
        /// The form is created on the UI thread so that it belongs to that thread. A caller on
        /// another thread receives the instance through Invoke.
        /// </summary>
        internal FrmFileOpDlgBase createFileOpDlgFormInWLThread()
        {
            Trace.LogEnter("FrmWorkListMain", "createFileOpDlgFormInWLThread");

            if (InvokeRequired)
            {
                return Invoke(new TemplatedEmptyDelegate<FrmFileOpDlgBase>(createFileOpDlgFormInWLThread)) as FrmFileOpDlgBase;
            }

            return new FrmFileOpDlgBase();
        }

        /// <summary>
        /// Builds the password dialog on the UI thread, wires the shared OK check and help, and
        /// returns it without showing it.
        /// </summary>
        internal FrmPwdDlg createFrmPwdDlgFormInWLThread(string sDialogTitle, string descriptionText, bool bConfirmPasswordEditable, bool bCanCancelPwdDialog)
        {
            Trace.LogEnter("FrmWorkListMain", "createFrmPwdDlgFormInWLThread");

            if (InvokeRequired)
            {
                return Invoke(new Func<string, string, bool, bool, FrmPwdDlg>(createFrmPwdDlgFormInWLThread),
                    new object[] { sDialogTitle, descriptionText, bConfirmPasswordEditable, bCanCancelPwdDialog }) as FrmPwdDlg;
            }

            FrmPwdDlg pf = new FrmPwdDlg();
            pf.Text = sDialogTitle;
            pf.OKButtonClick += new System.ComponentModel.CancelEventHandler(PasswordHelper.commonOnEncryPwdOKButtonClick);
            pf.DescriptionText = descriptionText;
            pf.ConfirmPasswordEditable = bConfirmPasswordEditable;
            pf.HelpWrapperObject = Help.I;
            pf.CancelButtonEnabled = bCanCancelPwdDialog;

            return pf;
        }

        /// <summary>
        /// Can only be called from Main-Thread.
        /// </summary>
        internal FrmNewDictNotif createTranNotifFormInWLThread()
        {
            Trace.LogEnter("FrmWorkListMain", "createTranNotifFormInWLThread");

            if (InvokeRequired)
            {
                return Invoke(new Func<FrmNewDictNotif>(createTranNotifFormInWLThread)) as FrmNewDictNotif;
            }

            return new FrmNewDictNotif();
        }

        /// <summary>
        /// Adds diff to the window's width. A null or disposed window is ignored.
        /// </summary>
        internal void SetNotifWindowWidthInWLThread(FrmNewDictNotif notifWindow, int diff)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<FrmNewDictNotif, int>(SetNotifWindowWidthInWLThread),
                    new object[] { notifWindow, diff });
            }
            else
            {
                if (notifWindow != null && !notifWindow.IsDisposed)
                {
                    notifWindow.Width = notifWindow.Width + diff;
                }
            }
        }

        /// <summary>
        /// A single attachment opens a save dialog for that file. Several attachments open a folder
        /// picker, and each file is copied there under its own name.
        /// </summary>
        internal void detachAttachmentsInWLThread(string sAttachmentSourcePath, string[] arrAttachmentFiles, string sDlgTitle)
        {
            Trace.LogEnter("FrmWorkListMain", "detachAttachmentsInWLThread", "{0}, {1}", sAttachmentSourcePath, sDlgTitle);

            //  Nothing to do
            if (arrAttachmentFiles == null || arrAttachmentFiles.Length == 0)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new TemplatedVoidThreeParamsDelegate<string, string[], string>(detachAttachmentsInWLThread),
                    new object[] { sAttachmentSourcePath, arrAttachmentFiles, sDlgTitle });
            }
            else
            {
                int iCount = arrAttachmentFiles.Length;
                System.Collections.Specialized.NameValueCollection nvc = new System.Collections.Specialized.NameValueCollection(iCount);
                string sSource = "";
                string sDest = "";
                string sFilenames = "";

                foreach (string s in arrAttachmentFiles)
                {
                    try
                    {
                        // Names are appended while the text is shorter than 30 characters. After
                        // that "..." is added and the loop stops, so the final length can exceed
                        // 30 by the last name.
                        if (sFilenames.Length < 30)
                        {
                            StringHelper.addPostfixIfNotEmpty(ref sFilenames, ", ");
                            sFilenames += Path.GetFileName(s);
                        }
                        else
                        {
                            sFilenames += "...";
                            break;
                        }
                    }
                    catch { }
                }
                string dlgText = string.Format(WLStrings.FORM_TEXT_SAVE_ATTACHMENTS_FOR_FILE_X, sDlgTitle, sFilenames);

                if (iCount == 1)
                {
                    sSource = arrAttachmentFiles[0];
                    sDest = DirectoryHelper.getFileName(sSource, true);

                    using (System.Windows.Forms.SaveFileDialog sf = global::SpeechExec.Core.UI.WinForms.Dialogs.FileDialogHelper.getSaveFileDialog("", ""))
                    {
                        sf.Title = dlgText;
                        sf.FileName = sDest;

                        // Cancel or a blank file name ends the method without copying anything.
                        if ((System.Windows.Forms.DialogResult.Cancel == sf.ShowDialog((IWin32Window)FormManager.I.TopMostForm) || sf.FileName.Trim() == ""))
                        {
                            return;
                        }

                        nvc.Add(sSource, sf.FileName);
                    }
                }
                else
                {
                    using (global::SpeechExec.Core.UI.WinForms.Dialogs.FolderSelectDialog fo = global::SpeechExec.Core.UI.WinForms.Dialogs.FolderDialogHelper.getFolderBrowserdialog(null, dlgText))
                    {
                        if (!fo.ShowDialog((IWin32Window)FormManager.I.TopMostForm) || string.IsNullOrWhiteSpace(fo.SelectedPath))
                        {
                            return;
                        }

                        string strDestDir = DirectoryHelper.addMissingBackslash(fo.SelectedPath);

                        for (int i = 0; i < iCount; i++)
                        {
                            sSource = arrAttachmentFiles[i];
                            sDest = DirectoryHelper.getFileName(sSource, true);
                            nvc.Add(sSource, strDestDir + sDest);
                        }
                    }
                }

                if (nvc.Count > 0)
                {
                    for (int i = 0; i < nvc.Count; i++)
                    {
                        sSource = nvc.Keys[i];
                        sDest = nvc[i];

                        // A file is copied only when the source exists and the target directory
                        // exists. A failed copy is logged and the remaining files are still
                        // copied.
                        if (DirectoryHelper.CommonFastFileExists(sSource) &&
                            Directory.Exists(DirectoryHelper.getDirectory(sDest)))
                        {
                            try
                            {
                                DirectoryHelper.copyFile(sSource, sDest);
                            }
                            catch (Exception ex)
                            {
                                Trace.LogError(ex);
                            }
                        }
                    }
                }
            }
        }

        internal DialogResult showMsgBoxInWLThread(string sMessage, string sTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Trace.LogEnter("FrmWorkListMain", "showMsgBoxInWLThread", "{0}, {1}", sMessage, sTitle);

            // The box is owned by the last opened modal dialog and shown on that dialog's thread
            // if needed. It is unowned when there is no such dialog or it is being disposed.
            SpExec.Core.UI.IWindow window = FormManager.I.LastOpenedModalDialog;

            if (window != null && window.IsInvokeRequired && !window.Disposing && !window.IsDisposed)
            {
                return (DialogResult)window.Invoke(new TemplatedFourParamsDelegate<DialogResult, string, string, MessageBoxButtons, MessageBoxIcon>(showMsgBoxInWLThread),
                    new object[] { sMessage, sTitle, buttons, icon });
            }
            else
            {
                return MessageBox.Show((IWin32Window)(window != null && !window.Disposing && !window.IsDisposed ? window : null), sMessage, sTitle, buttons, icon);
            }
        }

        internal UploadQueuePanel UploadQueuePanel
        {
            get
            {
                return dockContainer.UploadQueuePanel;
            }
        }

        /// <summary>
        /// Show does not block, so Invoke returns as soon as the form has been shown.
        /// </summary>
        internal void showFormInWLThread(FrmBase frm)
        {
            Trace.LogEnter("FrmWorkListMain", "showFormInWLThread");

            if (InvokeRequired)
            {
                Invoke(new Action<FrmBase>(showFormInWLThread),
                    new object[] { frm });
            }
            else
            {
                frm.Show();
            }

        }

        /// <summary>
        /// The modal result comes back through Invoke. The dialog is owned by FormManager's
        /// top-most form.
        /// </summary>
        internal DialogResult showModalFormInWLThread(FrmBase frm)
        {
            Trace.LogEnter("FrmWorkListMain", "showModalFormInWLThread");

            if (InvokeRequired)
            {
                return (DialogResult)Invoke(new DelModalForm(showModalFormInWLThread), new object[] { frm });
            }
            else
            {
                return frm.ShowDialog((IWin32Window)FormManager.I.TopMostForm);
            }
        }

        internal override void activateWindow()
        {
            Trace.LogEnter("FrmWorkListMain", "activateWindow");
            this.activateWindow(false);
        }

        internal void activateWindow(bool bMinimizeHack)
        {
            Trace.LogEnter("FrmWorkListMain", "activateWindow", "{0}", bMinimizeHack);
            this.activateWindow(bMinimizeHack, false, true);
        }

        /// <summary>
        /// When called off the UI thread, it invokes the parameterless overload, so the three flags
        /// take that overload's values there. In order it checks forced hidden mode, updates the
        /// title, hands over to the player if it is visible, applies the optional minimize step,
        /// restores toolbar visibility, unhides, repositions on high DPI, then shows, raises,
        /// brings to the foreground and focuses the window.
        /// </summary>
        internal void activateWindow(bool bMinimizeHack, bool forceMinimizeHack, bool checkIfHiddenModeForced = true)
        {
            Trace.LogEnter("FrmWorkListMain", "activateWindow", "{0}, {1}", bMinimizeHack, forceMinimizeHack);
            if (InvokeRequired)
            {
                Invoke(new Action(this.activateWindow), new object[0]);
            }
            else
            {
                if (checkIfHiddenModeForced && WorklistMainClass.CommandLineInfo.ForcedHiddenMode)
                {
                    return;
                }
                setAppTitle();

                if (PlayRecController.I.IsPlayerVisible)
                {
                    //Worklist stays invisible
                    if (PlayRecController.I.UIMode == enUIMode.Standard)
                    {
                        PlayRecController.I.showAsStandardWindow();
                    }
                    else if (PlayRecController.I.UIMode == enUIMode.Compact)
                    {
                        PlayRecController.I.showAsCompactWindow();
                    }


                    activateTopMostForm();

                    return;
                }

                // The minimize step runs when it is requested on Windows 2000, or always when it
                // is forced.
                if ((bMinimizeHack && WorklistMainClass.IsOSWin2000) || forceMinimizeHack)
                {
                    this.WindowState = FormWindowState.Minimized;
                }

                this.ShowInTaskbar = true;

                bool? isToolbarVisible = null;

                try
                {
                    var toolbarMenuState = LocalPreferencesManager.I.loadUIItemInfo(
                        RoleInfo.UserRoleAsInt,
                        FunctionalityID.MNU_VIEW_TOOLBAR.LocalizationID);

                    if (toolbarMenuState != null)
                    {
                        isToolbarVisible = toolbarMenuState.Visible;
                    }
                }
                catch
                { }

                // The toolbar is visible unless a stored preference says otherwise or the
                // preference cannot be read.
                WorklistMainClass.I.NormalMainForm.MainToolbarHost.Visible = isToolbarVisible ?? true;

                unhideWindow();

                var scaleFactor = DpiHelper.GetScaleFactor(true);

                // Above a scale factor of 1 the window is moved to the origin and its stored size
                // is applied again.
                if (scaleFactor > 1)
                {
                    this.Location = new System.Drawing.Point(0, 0);
                    restoreSizeFromUserLocalPreferences();
                }

                APIHelper.ShowWindow(Handle, NativeMethods.SW_SHOW);
                BringToFront();
                APIHelper.SetForegroundWindow(Handle);
                this.Activate();
                Focus();

                activateTopMostForm();
            }
        }

        /// <summary>
        /// Activates FormManager's top-most window on that window's own thread. If it was disposed
        /// while the call was being marshalled, the exception is swallowed.
        /// </summary>
        internal void activateTopMostForm()
        {
            Trace.LogEnter("FrmWorkListMain", "activateTopMostForm");

            if (WorklistMainClass.CommandLineInfo.ForcedHiddenMode)
            {
                return;
            }

            if (FormManager.I.TopMostForm != null)
            {
                SpExec.Core.UI.IWindow topMostWindow = FormManager.I.TopMostForm;

                if (topMostWindow != null && !topMostWindow.IsDisposed && !topMostWindow.Disposing)
                {
                    if (topMostWindow.IsInvokeRequired)
                    {
                        try
                        {
                            topMostWindow.Invoke(new Action(this.activateTopMostForm), null);
                        }
                        catch (ObjectDisposedException)
                        {
                        }

                        return;
                    }

                    topMostWindow.ActivateForm();
                }
            }
        }

        /// <summary>
        /// Created on the first read of HiddenWindowHandle and disposed together with this form.
        /// Only its handle is used here.
        /// </summary>
        private Form _frmHiddenWindowForDragon;

        internal int HiddenWindowHandle
        {
            get
            {
                if (_frmHiddenWindowForDragon == null)
                {
                    _frmHiddenWindowForDragon = new Form();
                    _frmHiddenWindowForDragon.CreateControl();
                }

                return _frmHiddenWindowForDragon.Handle.ToInt32();
            }
        }

        /// <summary>
        /// Restores m_prevWindowState unless it is Minimized, in which case the window keeps its
        /// current state.
        /// </summary>
        internal void unhideWindow()
        {
            Trace.LogEnter("FrmWorkListMain", "unhideWindow");

            if (InvokeRequired)
            {
                this.Invoke(new Action(unhideWindow), new object[0]);
            }
            else
            {
                Visible = true;

                if (m_prevWindowState != FormWindowState.Minimized)
                {
                    this.WindowState = m_prevWindowState;
                }
            }
        }

        /// <summary>
        /// Flashes only when the form is minimized or hidden. A visible window is not flashed.
        /// </summary>
        internal void flashWindow(IntPtr hWndHandle)
        {
            Trace.LogEnter("FrmWorkListMain", "flashWindow");

            if (InvokeRequired)
            {
                this.Invoke(new DelIntPtr(flashWindow), new object[] { hWndHandle });
            }
            else
            {
                if (this.WindowState == FormWindowState.Minimized || !this.Visible)
                {
                    APIHelper.FlashWindow(hWndHandle);
                }
            }
        }

        internal void flashWindow()
        {
            Trace.LogEnter("FrmWorkListMain", "flashWindow");

            flashWindow(Handle);
        }
        #endregion interface

        /// <summary>
        /// Runs the query dialog modally on the UI thread and stores its result in the event args
        /// for the caller.
        /// </summary>
        internal void swUpdatersQueryDownloadUpdateInWLThread(QueryDownloadUpdateEventArgs e)
        {
            Trace.LogEnter("FrmWorkListMain", "swUpdatersQueryDownloadUpdateInWLThread");

            if (InvokeRequired)
            {
                Invoke(new DelSWUpdatersQueryDownloadUpdate(swUpdatersQueryDownloadUpdateInWLThread), new object[] { e });
            }
            else
            {
                e.QueryFormResult = e.QueryForm.ShowDialog((IWin32Window)FormManager.I.TopMostForm);
            }
        }

        /// <summary>
        /// Null rows are ignored and selection errors are swallowed.
        /// </summary>
        internal void unselectRow(UltraGridRow row)
        {
            Trace.LogEnter("FrmWorkListMain", "unselectRow");

            if (row == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new DelGridRow(unselectRow), new object[] { row });
            }
            else
            {
                try
                {
                    row.Selected = false;
                }
                catch { }
            }
        }



        #region barcode scanning

        public void NewBarcodeScanned(BarcodeScanArgs args)
        {
            Trace.LogEnter("FrmWorkListMain", "NewBarcodeScanned", "{0}", args.ScannedBarcode);
            var grid = MainGridController.ActiveController;

            if (grid != null)
            {
                _ = UserSettController.QuickAccess.BarCode_DoNothingWithScannedBarcode;
            }
        }

        #endregion

        #region IProgressCallback interfrace implementation  - for synchronizing with the server

        /// <summary>
        /// Sets the range and then switches the status bar from text to progress. Like every
        /// progress member, it re-enters itself on the UI thread through a synchronous Invoke and
        /// ignores calls once the form is being disposed.
        /// </summary>
        public void Begin(int minimum, int maximum)
        {
            Trace.LogEnter("FrmWorkListMain", "Begin", "{0}, {1}", minimum, maximum);

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, int>(Begin), new object[] { minimum, maximum });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            SetRange(minimum, maximum);
            Begin();
        }

        public void Begin()
        {
            Trace.LogEnter("FrmWorkListMain", "Begin");

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Begin));
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            // A new run clears the abort flag set by InterruptBackgroundSynchronization.
            IsAborting = false;

            _sbpWebDriveText.Visible = false;
            _sbpWebDriveProgress.Visible = true;

        }

        /// <summary>
        /// Only swaps the panels back. The text shown is whatever the client state handler last
        /// set.
        /// </summary>
        public void End()
        {
            Trace.LogEnter("FrmWorkListMain", "End");

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(End));
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _sbpWebDriveProgress.Visible = false;
            _sbpWebDriveText.Visible = true;
        }

        /// <summary>
        /// Sets the value directly, like StepTo, rather than adding val to it.
        /// </summary>
        public void Increment(int val)
        {
            Trace.LogEnter("FrmWorkListMain", "Increment", "{0}", val);

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(Increment), new object[] { val });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _progressWebDriveSync.Value = val;
        }

        /// <summary>
        /// Only sets the flag and touches no control, so no marshalling is needed.
        /// </summary>
        public void InterruptBackgroundSynchronization()
        {
            Trace.LogEnter("FrmWorkListMain", "InterruptBackgroundSynchronization");
            IsAborting = true;
        }

        public bool IsAborting { get; private set; }

        /// <summary>
        /// Reads the bar without marshalling and returns 0 once disposal has started.
        /// </summary>
        public int ProgressValue
        {
            get
            {
                if (IsDisposed || Disposing)
                {
                    return 0;
                }

                return _progressWebDriveSync.Value;
            }
        }

        /// <summary>
        /// The label becomes both the bar's text and the panel's tooltip.
        /// </summary>
        public void SetProgressLabel(string progressLabel)
        {
            Trace.LogEnter("FrmWorkListMain", "SetProgressLabel", "{0}", progressLabel);

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(SetProgressLabel), new object[] { progressLabel });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _progressWebDriveSync.Text = progressLabel;
            _sbpWebDriveProgress.ToolTipText = progressLabel;
        }

        /// <summary>
        /// Example: SetRange(0, 250) followed by StepTo(125) shows the bar half full.
        /// </summary>
        public void SetRange(int minimum, int maximum)
        {
            Trace.LogEnter("FrmWorkListMain", "SetRange", "{0}, {1}", minimum, maximum);

            if (InvokeRequired)
            {
                this.Invoke(new Action<int, int>(SetRange), new object[] { minimum, maximum });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _progressWebDriveSync.Minimum = minimum;
            _progressWebDriveSync.Maximum = maximum;
        }

        public void StepTo(int val)
        {
            Trace.LogEnter("FrmWorkListMain", "StepTo", "{0}", val);

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(StepTo), new object[] { val });
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _progressWebDriveSync.Value = val;
        }

        public void StepToMax()
        {
            Trace.LogEnter("FrmWorkListMain", "StepToMax");

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(StepToMax));
                return;
            }

            if (IsDisposed || Disposing)
            {
                return;
            }

            _progressWebDriveSync.Value = _progressWebDriveSync.Maximum;
        }

        #endregion

        #region Dispose, InitializeComponent

        /// <summary>
        /// On disposal it stops any running synchronization and waits for it to exit, clears
        /// bindings and disposes the hidden helper form, then runs the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("FrmWorkListMain", "Dispose", "{0}", disposing);

            if (disposing)
            {
                WebDriveAutoSynchronizator.I.InterruptSynchronizationAndWaitForExitIfRunning(true, null);
                this.clearChildBindings(this);

                try
                {
                    this._frmHiddenWindowForDragon?.Dispose();
                }
                catch { }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TM;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _FrmBase_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// SB is the UltraStatusBar that initStatusBar fills and setShowStatusbar shows or hides.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar SB;
        private System.ComponentModel.IContainer components;
        private Zentevik.GALNENIA.SpeechExec.Worklist.Controls.WorklistDockContainer dockContainer;
        private ElementHost wpfToolbarHost;
        private SpExec.Controls.Wpf.Toolbar.Toolbar mainToolbar;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.OptionSet ultraOptionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("OPTS_COLUMN_SORT");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TB_MNU");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWorkListMain));
            this.TM = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._FrmBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._FrmBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.SB = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.dockContainer = new Zentevik.GALNENIA.SpeechExec.Worklist.Controls.WorklistDockContainer();
            this.wpfToolbarHost = new System.Windows.Forms.Integration.ElementHost();
            this.mainToolbar = new SpExec.Controls.Wpf.Toolbar.Toolbar();
            this.lblBottomSeparator = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.TM)).BeginInit();
            this.SuspendLayout();
            // 
            // TM
            // 
            this.TM.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.TM.DesignerFlags = 1;
            this.TM.DockWithinContainer = this;
            this.TM.DockWithinContainerBaseType = typeof(Zentevik.GALNENIA.SpeechExec.UICommon.Forms.SpecialMinimizableForm);
            ultraOptionSet1.AllowAllUp = false;
            this.TM.OptionSets.Add(ultraOptionSet1);
            this.TM.ShowFullMenusDelay = 500;
            this.TM.ShowQuickCustomizeButton = false;
            this.TM.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Light;
            ultraToolbar1.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Standard;
            ultraToolbar1.ShowInToolbarList = false;
            this.TM.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.TM.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.TM.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            this.TM.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
            this.TM.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.True;
            this.TM.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.Right;
            this.TM.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndTextOnRight;
            this.TM.UseLargeImagesOnToolbar = true;
            // 
            // _FrmBase_Toolbars_Dock_Area_Left
            // 
            this._FrmBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._FrmBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Left, "_FrmBase_Toolbars_Dock_Area_Left");
            this._FrmBase_Toolbars_Dock_Area_Left.Name = "_FrmBase_Toolbars_Dock_Area_Left";
            this._FrmBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Right
            // 
            this._FrmBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._FrmBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Right, "_FrmBase_Toolbars_Dock_Area_Right");
            this._FrmBase_Toolbars_Dock_Area_Right.Name = "_FrmBase_Toolbars_Dock_Area_Right";
            this._FrmBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Top
            // 
            this._FrmBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._FrmBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Top, "_FrmBase_Toolbars_Dock_Area_Top");
            this._FrmBase_Toolbars_Dock_Area_Top.Name = "_FrmBase_Toolbars_Dock_Area_Top";
            this._FrmBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.TM;
            // 
            // _FrmBase_Toolbars_Dock_Area_Bottom
            // 
            this._FrmBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._FrmBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._FrmBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._FrmBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._FrmBase_Toolbars_Dock_Area_Bottom, "_FrmBase_Toolbars_Dock_Area_Bottom");
            this._FrmBase_Toolbars_Dock_Area_Bottom.Name = "_FrmBase_Toolbars_Dock_Area_Bottom";
            this._FrmBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TM;
            // 
            // SB
            // 
            resources.ApplyResources(this.SB, "SB");
            this.SB.Name = "SB";
            // 
            // dockContainer
            // 
            this.dockContainer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.dockContainer, "dockContainer");
            this.dockContainer.Name = "dockContainer";
            // 
            // wpfToolbarHost
            // 
            resources.ApplyResources(this.wpfToolbarHost, "wpfToolbarHost");
            this.wpfToolbarHost.Name = "wpfToolbarHost";
            this.wpfToolbarHost.Child = this.mainToolbar;
            // 
            // lblBottomSeparator
            // 
            this.lblBottomSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Rounded4;
            resources.ApplyResources(this.lblBottomSeparator, "lblBottomSeparator");
            this.lblBottomSeparator.Name = "lblBottomSeparator";
            // 
            // FrmWorkListMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblBottomSeparator);
            this.Controls.Add(this.dockContainer);
            this.Controls.Add(this.wpfToolbarHost);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._FrmBase_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.SB);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmWorkListMain";
            this.ShowInTaskbar = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.TM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Separator above the status bar. setShowStatusbar shows and hides it together with SB.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel lblBottomSeparator;
        #endregion
    }
}
