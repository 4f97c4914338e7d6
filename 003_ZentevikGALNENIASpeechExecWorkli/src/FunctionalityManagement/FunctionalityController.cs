/*
 * Keeps the worklist's commands in one static registry: each command ID is paired with a handler
 * and tracked as enabled, locked and executing. Three EnabledFunctionalities stores are chained as
 * app, role and UI levels. The static constructor first fills a table of handlers for folder
 * commands, initialize builds the chain and listens to the main grid, and the register methods
 * then add commands to the app and role levels. State changes are mirrored to the main toolbar and
 * relayed through static events, and execution checks the UI-level store before calling the
 * handler according to its delegate type. A lock-guarded flag also lets one refresh run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.SR;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using SpExec.Controls.Wpf.Toolbar;
using SpeechExec.Core.WinAPI;
using SpExec.WebDrive.Client.Activation.ClientState;
using System.Reflection;
using Zentevik.GALNENIA.SpeechExec.Shared;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// All members are static, so the class is used without an instance. The store fields stay null
    /// until initialize runs, so the register, add, remove, execute and locking methods need
    /// initialize to have run first.
    /// </summary>
    internal sealed class FunctionalityController
    {
        /// <summary>
        /// Both events are raised through the On... helpers below, which skip the call when nothing
        /// is subscribed. The enabled event fires on a real change of state, or for every command
        /// when fireEnabledStateChangedEvents is called.
        /// </summary>
        internal static event DelFunctionalityEnabledChanged FunctionalityEnabledChanged;
        internal static event DelFunctionalityLockedChanged FunctionalityLockedChanged;

        /// <summary>
        /// FunctionalityAdded relays additions from all three levels, because initialize subscribes
        /// OnFunctionalityAdded on each store; FunctionalityRemoved is subscribed only on the UI
        /// level.
        /// </summary>
        internal static event DelFunctionalityAdded FunctionalityAdded;
        internal static event DelFunctionalityRemoved FunctionalityRemoved;

        /// <summary>
        /// Runs once, before the class is first used. It fills only the handler table for folder
        /// commands; the stores stay null until initialize. The table is already created here
        /// because static field initializers run before the static constructor body.
        /// </summary>
        static FunctionalityController()
        {
            registerContextDependentFunctionalities();
        }

        /// <summary>
        /// Calling initialize again drops the previous stores, so every registration must be
        /// repeated afterwards. The three stores form a chain: app, then role, then UI. Each level
        /// is created from the one before it, so that order must be kept. Only the UI level reports
        /// removals. The commands on the selected dictations then follow the active grid.
        /// </summary>
        internal static void initialize()
        {
            Trace.LogEnter("FunctionalityController", "initialize");

            // Clears the old grid subscriptions and store handlers first, so calling initialize
            // twice does not attach onActiveGridSelectionChanged or OnFunctionalityAdded a second
            // time.
            deinitialize();

            m_AppDependentFunctionalities = new EnabledFunctionalities();
            m_AppDependentFunctionalities.FunctionalityAdded += OnFunctionalityAdded;
            m_RoleDependentFunctionalities = m_AppDependentFunctionalities.createNextLevelFunctionalitiesObject();
            m_RoleDependentFunctionalities.FunctionalityAdded += OnFunctionalityAdded;
            m_UIDependentFunctionalities = m_RoleDependentFunctionalities.createNextLevelFunctionalitiesObject();
            m_UIDependentFunctionalities.FunctionalityAdded += OnFunctionalityAdded;
            m_UIDependentFunctionalities.FunctionalityRemoved += OnFunctionalityRemoved;

            // Both events go to one handler, because a new grid and a new selection in the same
            // grid both change which dictations the commands act on.
            MainGridController.ActiveGridChanged += onActiveGridSelectionChanged;
            MainGridController.ActiveGridSelectionChanged += onActiveGridSelectionChanged;
        }

        private static void deinitialize()
        {
            Trace.LogEnter("FunctionalityController", "deinitialize");

            // Removing a handler that was never added has no effect, so this also works on the
            // first call, before any subscription exists.
            MainGridController.ActiveGridChanged -= onActiveGridSelectionChanged;
            MainGridController.ActiveGridSelectionChanged -= onActiveGridSelectionChanged;

            // Each store is checked for null, because deinitialize also runs before the first
            // initialize, when all three fields are still null.
            if (m_AppDependentFunctionalities != null)
            {
                m_AppDependentFunctionalities.FunctionalityAdded -= OnFunctionalityAdded;
                m_AppDependentFunctionalities = null;
            }

            if (m_RoleDependentFunctionalities != null)
            {
                m_RoleDependentFunctionalities.FunctionalityAdded -= OnFunctionalityAdded;
                m_RoleDependentFunctionalities = null;
            }

            if (m_UIDependentFunctionalities != null)
            {
                m_UIDependentFunctionalities.FunctionalityAdded -= OnFunctionalityAdded;
                m_UIDependentFunctionalities = null;
            }
        }

        /// <summary>
        /// The commands on the dictations selected in the active grid; those of
        /// s_singleDictationFuncIDs take one dictation.
        /// </summary>
        private static readonly FunctionalityID[] s_selectedDictationsFuncIDs = new FunctionalityID[]
        {
            FunctionalityID.MNU_FILE_EXTERNAL_SPEECH_RECOGNITION, FunctionalityID.MNU_EDIT_DELETE_DICT, FunctionalityID.MNU_EDIT_COPY_TO_FOLDER,
            FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER, FunctionalityID.MNU_EDIT_CHANGE_STATE, FunctionalityID.MNU_EDIT_SEND_FOR_TRANSCRIPTION_SERVICE,
            FunctionalityID.MNU_EDIT_RECALL_FROM_TRANSCRIPTION_SERVICE, FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION,
            FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION
        };

        /// <summary>
        /// IDs here are enabled only for exactly one selected dictation. The IDs in
        /// s_selectedDictationsFuncIDs are enabled for one or more.
        /// </summary>
        private static readonly FunctionalityID[] s_singleDictationFuncIDs = new FunctionalityID[]
        {
            FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE, FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE, FunctionalityID.MNU_EDIT_RENAME_DICT,
            FunctionalityID.MNU_EDIT_DICT_PROPERTIES, FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO
        };

        /// <summary>
        /// When the active grid (e.g. for another folder) or its selection changes, the commands
        /// on the selected dictations are enabled while there are dictations for them (exactly one
        /// for those taking one), and cut, copy and paste are updated. Commands not registered for
        /// the role, or not allowed in this start, are left as they are.
        /// </summary>
        private static void onActiveGridSelectionChanged(object sender, EventArgs e)
        {
            // The count drives every command below. For example, 3 selected dictations enable
            // delete, copy and move, but disable rename and properties; 0 selected disables both
            // groups; 1 selected enables both.
            int selectedCount = GridDragDropController.getSelectedFileSpecs(MainGridController.ActiveGrid).Length;

            foreach (FunctionalityID funcID in s_selectedDictationsFuncIDs.Concat(s_singleDictationFuncIDs))
            {
                // An ID not registered for this role, such as the transcribe command for an
                // Author, returns null and is skipped.
                Functionality func = WorkListFunctionalities.getFunctionality(funcID);
                // The third argument is true, so FunctionalityEnabledChanged fires for each
                // command whose state really changes.
                if (func != null && func.EnablingAllowed)
                    setFunctionalityEnabledState(funcID, s_singleDictationFuncIDs.Contains(funcID) ? (selectedCount == 1) : (selectedCount > 0), true);
            }

            // Cut, copy and paste are not in either array above. Their state is left to
            // CopyPasteController.
            CopyPasteController.I.UpdateTreeRelatedOperations();
        }

        internal static void registerAppDependentFunctionalities(WorklistAppType appType)
        {
            Trace.LogEnter("FunctionalityController", "registerAppDependentFunctionalities");

            // Writes to the app level, so initialize must have run first, or this field is null.
            EnabledFunctionalities RegisteredFunctionalities = m_AppDependentFunctionalities;

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_IMPORT_DICT, true, FunctionalityHandlers.showImportDictationDialog);
            // Registered disabled; onActiveGridSelectionChanged enables it once exactly one
            // dictation is selected. The same holds for the other commands listed in the two
            // selection arrays.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_PLAY_STOP_DICT_TOGGLE, false, FunctionalityHandlers.hiddenPlaySelectedDictation);

            // This form takes a second flag before the handler. Here that flag is whether any
            // speech recognition is enabled, read once at registration.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_EXTERNAL_SPEECH_RECOGNITION, false, SRController.I.IsAnySREnabled, FunctionalityHandlers.sendSelectedDictationsToSR);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_RECEIVE_NOW, false, FunctionalityHandlers.sendNow);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_MOVE_FROM_LOCALWORK, true, FunctionalityHandlers.performLocalWorkSynchronize);
            // Both flags are the inverse of the terminal services check. Inside a terminal
            // services session both are false; outside one both are true.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_MINIMIZE_APP, !ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices, !ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices, FunctionalityHandlers.minimizeApplication);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_EXIT_APP, true, FunctionalityHandlers.exitApplication);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_DELETE_DICT, false, FunctionalityHandlers.deleteSelectedDictations);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_RENAME_DICT, false, FunctionalityHandlers.renameSelectedDictation);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_CUT, false, FunctionalityHandlers.clipboardCutSelectedDictation);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_COPY, false, FunctionalityHandlers.clipboardCopySelectedDictation);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_PASTE, false, FunctionalityHandlers.clipboardPasteSelectedDictation);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SELECT_ALL, true, FunctionalityHandlers.selectAllDictation);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_COPY_TO_FOLDER, false, FunctionalityHandlers.copySelectedDictations);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_MOVE_TO_FOLDER, false, FunctionalityHandlers.moveSelectedDictations);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_CHANGE_STATE, false, FunctionalityHandlers.changeSelectedDictationState);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES, false, FunctionalityHandlers.showDictationPropertiesDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SEND_FOR_TRANSCRIPTION_SERVICE, false, FunctionalityHandlers.SendSelectedDictationsForTranscriptionService);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_RECALL_FROM_TRANSCRIPTION_SERVICE, false, FunctionalityHandlers.PerformRecallFromTS);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SEND_FOR_SPEECHLIVE_SPEECH_RECOGNITION, false, FunctionalityHandlers.SendSelectedDictationsForVoiceRecognition);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_SHOW_DELIVERY_INFO, false, FunctionalityHandlers.showDeliveryInfoDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_EDIT_TAKE_OVER_DICTATION, false, FunctionalityHandlers.performTakeOverDictation);

            // Registered enabled, unlike MNU_EDIT_DICT_PROPERTIES, which depends on the grid
            // selection. It uses its own handler.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.HOTKEY_SHOW_DICT_PROPERTIES, true, FunctionalityHandlers.ShowUiDependentDictationPropertiesDialog);

            // The folder menu and the tree menu have separate IDs but share one handler. The
            // second flag is false when the start is view protected.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_PROPERTIES, false, ViewNotProtected, FunctionalityHandlers.showActiveFolderNodeProperties);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_FOLDER_PROPERTIES, false, ViewNotProtected, FunctionalityHandlers.showActiveFolderNodeProperties);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FOLDER_REMOVE_FROM_TREE, false, ViewNotProtected, FunctionalityHandlers.removeActiveFolderNodeFromList);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_TREE_REMOVE_FOLDER_FROM_TREE, false, ViewNotProtected, FunctionalityHandlers.removeActiveFolderNodeFromList);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_GENERAL, true, FunctionalityHandlers.showGeneralSettingsDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_OS_AUDIO_PROPERTIES, true, FunctionalityHandlers.showSoundsAndAudioDevicesDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_FOLDER_SETTINGS, true, FunctionalityHandlers.showFolderSettings);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_FOOTCONTROL_SETTINGS, true, FunctionalityHandlers.ShowFootControlSettings);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_SETT_SPEECHMIKE_SETTINGS, true, FunctionalityHandlers.ShowSpeechMikeSettings);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_TOOLBAR, true, FunctionalityHandlers.toggleShowToolbar);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_TREE, true, FunctionalityHandlers.toggleShowFolderTree);
            // Enabled only when the client state is not Offline at the moment of registration.
            // Later changes of the client state are not followed here.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_UPLOAD_QUEUE, (ObjectFactory.GetInstance<ClientStateController>().ClientState != AggregatedClientState.Offline), FunctionalityHandlers.toggleShowUploadQueue);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_RESET_UI, true, FunctionalityHandlers.resetUIToDefaults);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_STATUSBAR, true, FunctionalityHandlers.toggleShowStatusbar);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_GRIDLINES, true, FunctionalityHandlers.toggleShowGridLines);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER, true, FunctionalityHandlers.synchronize);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_REFRESH_ACTUAL_FOLDER_WITHOUT_CACHE, true, FunctionalityHandlers.synchronizeWithoutCache);

            // The setting may be missing, and a null item is treated as not locked.
            var dlcOrderSetting = UserSettController.I.getStringItem(SettingIDs.WL_DictationListColumnsOrder);
            // For example, with the view not protected and the setting locked, the result is
            // false. With the view not protected and the setting missing, the result is true.
            var isDictationListColumnsOrderChangingAllowed = ViewNotProtected && (dlcOrderSetting == null || !dlcOrderSetting.Locked);

            // The handler is null, so isFunctionalityExecutableNow returns false and executing
            // this ID does nothing.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_SORT_TOP, false, true, null);
            // ViewNotProtected is already part of isDictationListColumnsOrderChangingAllowed, so
            // both flags equal that value.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_VIEW_COLUMNS_DIALOG, (ViewNotProtected & isDictationListColumnsOrderChangingAllowed), (ViewNotProtected & isDictationListColumnsOrderChangingAllowed), FunctionalityHandlers.showColumnSettingsDialog);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_CONTENTS, true, FunctionalityHandlers.showHelpContents);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_ABOUT, true, FunctionalityHandlers.showAboutBox);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_LICENSING, true, FunctionalityHandlers.showLicenseInfo);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_PRIVACY, true, FunctionalityHandlers.ShowUpdateConsentAndPrivacyDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_SYSTEM_CHECK, true, FunctionalityHandlers.showSystemInfoDialog);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_HELP_LEGAL_INFO, true, FunctionalityHandlers.ShowEULA);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_SHOW_F1_HELP, true, FunctionalityHandlers.showF1HelpForActiveWindow);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_REFRESH_BY_HOTKEY, true, FunctionalityHandlers.refreshByHotkey);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_COPY_BY_HOTKEY, true, FunctionalityHandlers.clipboardCopySelectedDictationByHotkey);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_CUT_BY_HOTKEY, true, FunctionalityHandlers.clipboardCutSelectedDictationByHotkey);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_PASTE_BY_HOTKEY, true, FunctionalityHandlers.clipboardPasteSelectedDictationByHotkey);

            // One handler serves all eight audio IDs. executeFunctionality passes the command's
            // own ID to audio and adaptive-playback delegates, which lets a shared handler tell
            // them apart.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_SPEED_UP, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_SPEED_DOWN, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_TONE_UP, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_TONE_DOWN, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_VOLUME_UP, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_VOLUME_DOWN, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_RECORDING_VOLUME_UP, true, FunctionalityHandlers.adjustAudioFeature);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_RECORDING_VOLUME_DOWN, true, FunctionalityHandlers.adjustAudioFeature);

            // Ten playback button IDs, each registered with the same handler in the loop below.
            FunctionalityID[] prPBFuncIDs = new FunctionalityID[]
                                                {
                                                        FunctionalityID.PR_FUNC_ADAPT_PB1, FunctionalityID.PR_FUNC_ADAPT_PB2, FunctionalityID.PR_FUNC_ADAPT_PB3,
                                                        FunctionalityID.PR_FUNC_ADAPT_PB4, FunctionalityID.PR_FUNC_ADAPT_PB5, FunctionalityID.PR_FUNC_ADAPT_PB6,
                                                        FunctionalityID.PR_FUNC_ADAPT_PB7, FunctionalityID.PR_FUNC_ADAPT_PB8, FunctionalityID.PR_FUNC_ADAPT_PB9,
                                                        FunctionalityID.PR_FUNC_ADAPT_PB10
                                                };

            foreach (FunctionalityID prPBFuncID in prPBFuncIDs)
            {
                RegisteredFunctionalities.addFunctionality(prPBFuncID, true, FunctionalityHandlers.prAdaptivePB);
            }

            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_PREV_SPOKEN_INSTR, true, FunctionalityHandlers.prGoToPrevSpokenInstr);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_NEXT_SPOKEN_INSTR, true, FunctionalityHandlers.prGoToNextSpokenInstr);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_STOP, true, FunctionalityHandlers.prStop);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_PLAY, true, FunctionalityHandlers.prPlay);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_FFWD, true, FunctionalityHandlers.prFFWD);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_REW, true, FunctionalityHandlers.prRew);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_INS_OVRWRITE_TOGGLE, true, FunctionalityHandlers.prInsOverwriteToggle);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_START_NEW_SEQUENCE, true, FunctionalityHandlers.prStartNewSequence);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_CREATE_NEW_INDEX_MARKER, true, FunctionalityHandlers.prCreateNewIndexMarker);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_FINISH, true, FunctionalityHandlers.prFinish);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_SUSPEND, true, FunctionalityHandlers.prSuspend);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_CANCEL, true, FunctionalityHandlers.prCancel);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_BEGINNING_OF_DICTATION, true, FunctionalityHandlers.prGoToBeginningOfDict);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_GOTO_END_OF_DICTATION, true, FunctionalityHandlers.prGoToEndOfDict);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_MARK_BEGINNING_OF_SELECTION, true, FunctionalityHandlers.prMarkBeginningOfSelection);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_MARK_END_OF_SELECTION, true, FunctionalityHandlers.prMarkEndOfSelection);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_UNDO_MARKED_SELECTION, true, FunctionalityHandlers.prMarkUndoMark);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_DELETE_MARKED_SELECTION, true, FunctionalityHandlers.prDeleteMarkedSelection);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_UNDO_IN_RECORDER, true, FunctionalityHandlers.prUndoDeleteSelection);

            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_WEBDRIVE_START, true, FunctionalityHandlers.StartWebDrive);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_WEBDRIVE_SETTINGS, true, FunctionalityHandlers.ShowWebDriveSettings);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_WEBDRIVE_CONNECT, true, FunctionalityHandlers.GoOnline);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_WEBDRIVE_UPLOADS, true, FunctionalityHandlers.toggleShowUploadQueue);
            RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_WEBDRIVE_GO_TO_SPEECHLIVE, true, FunctionalityHandlers.ShowGoToSpeechLive);
            // Enabled by the main window once it is loaded.
            RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_DISCOVER_MORE_SELIVE, false, FunctionalityHandlers.ShowDiscoverMore);
        }

        /// <summary>
        /// Author gets the three record toggles and Typist gets transcribe and start next
        /// transcription. Any other role registers nothing here.
        /// </summary>
        internal static void registerRoleDependentFunctionalities(WorklistAppType appType, enWorklistUserRoleEnum userRole)
        {
            Trace.LogEnter("FunctionalityController", "registerRoleDependentFunctionalities");

            // Role-level commands go to the middle store, so this must run after initialize.
            EnabledFunctionalities RegisteredFunctionalities = m_RoleDependentFunctionalities;

            if (userRole == enWorklistUserRoleEnum.Author)
            {
                RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_DICT_TOGGLE, true, FunctionalityHandlers.prRecStopDictToggle);
                RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_SPEC_INSTR_TOGGLE, true, FunctionalityHandlers.prRecStopSpecInstrToggle);
                RegisteredFunctionalities.addFunctionality(FunctionalityID.PR_REC_STOP_SPOKEN_INSTR_TOGGLE, true, FunctionalityHandlers.prRecStopSpokenInstrToggle);
            }
            else if (userRole == enWorklistUserRoleEnum.Typist)
            {
                // Registered disabled like the other single-dictation commands. The grid selection
                // handler enables it when exactly one dictation is selected.
                RegisteredFunctionalities.addFunctionality(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE, false, FunctionalityHandlers.processExistingDictation);
                // Started from the new dictation notification.
                RegisteredFunctionalities.addFunctionality(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION, true, FunctionalityHandlers.startNextTranscription);
            }
        }

        /// <summary>
        /// Only IDs bound to a toolbar item are handled, and only once the toolbar view model
        /// exists; other calls return without effect.
        /// </summary>
        internal static void UpdateToolbarItemEnableState(FunctionalityID functionalityId, bool isEnabled)
        {
            Trace.LogEnter("FunctionalityController", "UpdateToolbarItemEnableState", "{0}", isEnabled);

            if (ToolbarFunctionalityBindings.HasFunctionalityBinding(functionalityId.ID) && WorklistMainClass.I.MainToolbarVM != null)
            {
                // Called from another thread, the method re-invokes itself on the main form's
                // thread and returns. The nested call then passes this check and updates the
                // toolbar.
                if (WorklistMainClass.I.MainForm != null && WorklistMainClass.I.MainForm.InvokeRequired)
                {
                    WorklistMainClass.I.MainForm.Invoke(new Action<FunctionalityID, bool>(UpdateToolbarItemEnableState), functionalityId, isEnabled);
                    return;
                }

                // Skips the update while the main form is being disposed or already is.
                if (WorklistMainClass.I.NormalMainForm != null && !WorklistMainClass.I.NormalMainForm.Disposing && !WorklistMainClass.I.NormalMainForm.IsDisposed)
                {
                    WorklistMainClass.I.MainToolbarVM.SetFunctionalityEnabled(ToolbarFunctionalityBindings.GetFunctionality(functionalityId.ID), isEnabled);
                }
            }
        }

        /// <summary>
        /// Takes the raw string ID rather than a FunctionalityID. It sets the checked state of the
        /// bound toolbar item.
        /// </summary>
        internal static void UpdateToolbarItemCheckedState(String functionalityId, Boolean isChecked)
        {
            Trace.LogEnter("FunctionalityController", "UpdateToolbarItemCheckedState", "{0}, {1}", functionalityId, isChecked);

            if (ToolbarFunctionalityBindings.HasFunctionalityBinding(functionalityId))
            {
                WorklistMainClass.I.MainToolbarVM.SetFunctionalityChecked(ToolbarFunctionalityBindings.GetFunctionality(functionalityId), isChecked);
            }
        }

        /// <summary>
        /// True unless the command line requested a view-protected start. It is read on each
        /// access.
        /// </summary>
        private static bool ViewNotProtected
        {
            get
            {
                return !(WorklistMainClass.CommandLineInfo.ViewProtected);
            }
        }

        /// <summary>
        /// Reads the DPM protection flag from the command line on each access.
        /// </summary>
        private static bool DPMProtected
        {
            get
            {
                return WorklistMainClass.CommandLineInfo.DPMProtected;
            }
        }

        /// <summary>
        /// Fills only the handler table. The folder commands reach a store later, through
        /// addContextDependentFunctionality.
        /// </summary>
        private static void registerContextDependentFunctionalities()
        {
            Trace.LogEnter("FunctionalityController", "registerContextDependentFunctionalities");

            addUIDepFuncToHsh(FunctionalityID.MNU_FOLDER_CREATE_SUB_FOLDER, FunctionalityHandlers.createSubFolderUnderActiveFolderNode);
            addUIDepFuncToHsh(FunctionalityID.MNU_FOLDER_DELETE, FunctionalityHandlers.deleteActiveFolderNodeFromDisk);
            addUIDepFuncToHsh(FunctionalityID.MNU_FOLDER_RENAME, FunctionalityHandlers.renameActiveFolderNode);
            addUIDepFuncToHsh(FunctionalityID.MNU_FOLDER_BACKUP_ENTIRE_WEBDRIVEFOLDER, FunctionalityHandlers.backupEntireWebDriveFolder);
        }

        internal static void addContextDependentFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "addContextDependentFunctionality");

            // The UI level must exist, so initialize has to run first. An ID missing from the
            // handler table is added with a null handler and can never execute.
            m_UIDependentFunctionalities.addFunctionality(funcID, false, getUIDepFuncHandlerFromHsh(funcID));
            // Adding registers the command disabled, so it is enabled right away and the enabled
            // event fires.
            setFunctionalityEnabledState(funcID, true, true); // Yes, enable it!
        }

        /// <summary>
        /// Removes the command from the UI level, whose FunctionalityRemoved is relayed by
        /// OnFunctionalityRemoved.
        /// </summary>
        internal static void removeContextDependentFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "removeContextDependentFunctionality");

            m_UIDependentFunctionalities.removeFunctionality(funcID);
        }

        /// <summary>
        /// String entry point: a tool's key (the function's ID) or a hot key's setting ID (the
        /// function's LocalizationID, without the Guid suffix). It finds the registered function
        /// and applies the same executability checks as the typed overload.
        /// </summary>
        internal static void executeFunctionality(String sFunctionalityID)
        {
            Trace.LogEnter("FunctionalityController", "executeFunctionality", "{0}", sFunctionalityID);

            // Matches on either the ID or the LocalizationID. Before initialize the lookup is
            // skipped and func stays null.
            Functionality func = (WorkListFunctionalities != null) ? WorkListFunctionalities.AllFunctionalty.FirstOrDefault(f => f.FuncID.ID == sFunctionalityID || f.FuncID.LocalizationID == sFunctionalityID) : null;
            // When nothing matches, a new FunctionalityID is built from the string. The typed
            // overload then finds no registered command for it.
            executeFunctionality((func != null) ? func.FuncID : new FunctionalityID(sFunctionalityID, false));
        }

        /// <summary>
        /// Lets a caller mark a command as running or finished. Unregistered IDs are ignored.
        /// </summary>
        internal static void setFunctionalityExecuted(FunctionalityID funcID, Boolean bNewExecutedState)
        {
            Trace.LogEnter("FunctionalityController", "setFunctionalityExecuted", "{0}", bNewExecutedState);

            Functionality func = WorkListFunctionalities.getFunctionality(funcID);
            if (func != null)
                func.BeingExecuted = bNewExecutedState;
        }

        /// <summary>
        /// Returns false when the command is unregistered, disabled, has no handler, or is
        /// single-execute and already running. For example, a single-execute command whose handler
        /// is still running returns false when called again.
        /// </summary>
        internal static Boolean isFunctionalityExecutableNow(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "isFunctionalityExecutableNow");

            Functionality func = WorkListFunctionalities.getFunctionality(funcID);
            if (func == null || !func.Enabled || func.FunctionalityExecutorHandler == null || (func.SingleExecute && func.BeingExecuted))
                return false;

            return true;
        }

        internal static void executeFunctionality(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "executeFunctionality");

            // BeingExecuted is set only after this check, so a single-execute command that is
            // already running is rejected here.
            if (isFunctionalityExecutableNow(funcID))
            {
                Functionality func = WorkListFunctionalities.getFunctionality(funcID);

                try
                {
                    // The finally block below resets this flag on every path out of the try,
                    // including a return after dispatch and an exception thrown by the handler.
                    func.BeingExecuted = true;

                    FrmWorkListMain mainForm = WorklistMainClass.I.NormalMainForm;

                    // Hides the toolbar tooltip before the handler runs. Any failure is caught and
                    // ignored, so the command still runs.
                    try
                    {
                        // The private method is found by reflection and cached for later calls. If
                        // the lookup throws, the cache stays null and the lookup is tried again on
                        // the next call.
                        if (m_HideTooltipMethod == null)
                        {
                            // An empty type array selects the parameterless HideToolTip overload.
                            Type[] paramTypes = new Type[] { };
                            ParameterModifier[] paramMods = new ParameterModifier[1];
                            m_HideTooltipMethod = mainForm.ToolbarMan.GetType().GetMethod("HideToolTip", BindingFlags.Instance | BindingFlags.NonPublic, null, CallingConventions.Any, paramTypes, paramMods);
                        }

                        m_HideTooltipMethod.Invoke(mainForm.ToolbarMan, null);
                    }
                    catch
                    {
                    }

                    // The handler is dispatched by delegate type: a void delegate gets no
                    // argument, while the audio and adaptive-playback delegates get the command's
                    // ID. Only these three types are dispatched.
                    DelVoidFunctionality voidFunc = func.FunctionalityExecutorHandler as DelVoidFunctionality;
                    if (voidFunc != null)
                    {
                        voidFunc();
                        return;
                    }

                    DelAudioFunctionality audioFunc = func.FunctionalityExecutorHandler as DelAudioFunctionality;
                    if (audioFunc != null)
                    {
                        audioFunc(func.FuncID);
                        return;
                    }

                    DelAdaptivePBFunctionality adaptPBFunc = func.FunctionalityExecutorHandler as DelAdaptivePBFunctionality;
                    if (adaptPBFunc != null)
                    {
                        adaptPBFunc(func.FuncID);
                        return;
                    }
                }
                finally
                {
                    func.BeingExecuted = false;
                }
            }
        }

        internal static Boolean isFunctionalityEnabled(FunctionalityID funcID)
        {
            // Returns false before initialize, when the UI level is still null.
            return (WorkListFunctionalities != null) && WorkListFunctionalities.isFunctionalityEnabled(funcID);
        }

        /// <summary>
        /// Raises the enabled event for every command in the UI level with its current state,
        /// whether or not it changed, so listeners can bring themselves in line.
        /// </summary>
        internal static void fireEnabledStateChangedEvents()
        {
            Trace.LogEnter("FunctionalityController", "fireEnabledStateChangedEvents");

            foreach (Functionality func in WorkListFunctionalities.AllFunctionalty)
                OnFunctionalityEnabledChanged(func.FuncID, func.Enabled);
        }

        internal static void setFunctionalityEnabledState(FunctionalityID funcID, Boolean bNewEnabledState, Boolean bWithEvent)
        {
            // The toolbar is updated first, even when the store is null or the state does not
            // change.
            UpdateToolbarItemEnableState(funcID, bNewEnabledState);

            if (WorkListFunctionalities != null)
            {
                // The state is read before and after the write, so the event fires only when the
                // stored state really changed. Enabling an already enabled command updates the
                // toolbar but raises no event. If the store does not take the new state, no event
                // fires either.
                Boolean bOldEnabledState = isFunctionalityEnabled(funcID);

                WorkListFunctionalities.setFunctionalityEnabledState(funcID, bNewEnabledState);

                Boolean bEnabledStateChanged = (bOldEnabledState != isFunctionalityEnabled(funcID));

                if (bWithEvent && bEnabledStateChanged)
                    OnFunctionalityEnabledChanged(funcID, bNewEnabledState);
            }
        }

        /// <summary>
        /// Locking an enabled command disables it in the store directly. That path updates neither
        /// the toolbar nor raises the enabled event. Unlocking does not enable the command again.
        /// The locked event fires on every call, as long as initialize has run.
        /// </summary>
        internal static void setFunctionalityLockedState(FunctionalityID funcID, Boolean bNewLockedState)
        {
            if (WorkListFunctionalities != null)
            {
                if (isFunctionalityEnabled(funcID) && bNewLockedState)
                    WorkListFunctionalities.setFunctionalityEnabledState(funcID, false);

                OnFunctionalityLockedChanged(funcID, bNewLockedState);
            }
        }

        internal static void enableFunctionality(FunctionalityID funcID)
        {
            setFunctionalityEnabledState(funcID, true, true);
        }

        internal static void disableFunctionality(FunctionalityID funcID)
        {
            setFunctionalityEnabledState(funcID, false, true);
        }

        internal static void lockFunctionality(FunctionalityID funcID)
        {
            setFunctionalityLockedState(funcID, true);
        }

        internal static void unlockFunctionality(FunctionalityID funcID)
        {
            setFunctionalityLockedState(funcID, false);
        }

        private static void OnFunctionalityEnabledChanged(FunctionalityID funcID, Boolean bNewEnabledState)
        {
            if (FunctionalityEnabledChanged != null)
                FunctionalityEnabledChanged(funcID, bNewEnabledState);
        }

        private static void OnFunctionalityLockedChanged(FunctionalityID funcID, Boolean bNewLockedState)
        {
            if (FunctionalityLockedChanged != null)
                FunctionalityLockedChanged(funcID, bNewLockedState);
        }

        /// <summary>
        /// Relays an addition from any of the three levels to FunctionalityAdded.
        /// </summary>
        private static void OnFunctionalityAdded(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "OnFunctionalityAdded");

            if (FunctionalityAdded != null)
                FunctionalityAdded(funcID);
        }

        private static void OnFunctionalityRemoved(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityController", "OnFunctionalityRemoved");

            if (FunctionalityRemoved != null)
                FunctionalityRemoved(funcID);
        }

        /// <summary>
        /// All queries, state changes and execution use the UI level, the last store in the chain.
        /// </summary>
        private static EnabledFunctionalities WorkListFunctionalities
        {
            get
            {
                // same to m_UIDependentFunctionalities
                return m_UIDependentFunctionalities;
            }
        }

        /// <summary>
        /// Keys are the string IDs. The first handler registered for an ID is kept, and later
        /// duplicates are ignored.
        /// </summary>
        private static void addUIDepFuncToHsh(FunctionalityID funcID, DelVoidFunctionality funcHandler)
        {
            Trace.LogEnter("FunctionalityController", "addUIDepFuncToHsh");

            if (!m_hshUIDepFuncHandlers.ContainsKey(funcID.ID))
                m_hshUIDepFuncHandlers.Add(funcID.ID, funcHandler);
        }

        /// <summary>
        /// Returns null for an ID with no entry. addContextDependentFunctionality then registers
        /// that command without a handler.
        /// </summary>
        private static DelVoidFunctionality getUIDepFuncHandlerFromHsh(FunctionalityID funcID)
        {
            if (!m_hshUIDepFuncHandlers.ContainsKey(funcID.ID))
                return null;

            return m_hshUIDepFuncHandlers[funcID.ID];
        }

        private static EnabledFunctionalities m_AppDependentFunctionalities;
        private static EnabledFunctionalities m_RoleDependentFunctionalities;
        private static EnabledFunctionalities m_UIDependentFunctionalities;

        /// <summary>
        /// Created at its declaration, so it exists before the static constructor fills it.
        /// </summary>
        private static Dictionary<String, DelVoidFunctionality> m_hshUIDepFuncHandlers = new Dictionary<string, DelVoidFunctionality>();

        /// <summary>
        /// Cache for the toolbar's HideToolTip method. It stays null until the first lookup in
        /// executeFunctionality succeeds.
        /// </summary>
        private static MethodInfo m_HideTooltipMethod;

        #region Is Refresh Execution Running

        /// <summary>
        /// Guards _isRefreshExecutionRunning, so the test and the set in the method below happen
        /// together.
        /// </summary>
        private static readonly object refreshRunningLockObj = new object();
        private static bool _isRefreshExecutionRunning;

        /// <summary>
        /// Works as a test-and-set: it returns true only to the caller that changes the flag from
        /// false to true. For example, if two threads call it at once, one gets true and the other
        /// gets false until the flag is cleared.
        /// </summary>
        internal static bool SetIsRefreshExecutionRunningIfPossible()
        {
            lock (refreshRunningLockObj)
            {
                if (!_isRefreshExecutionRunning)
                {
                    _isRefreshExecutionRunning = true;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Clears the flag unconditionally, whichever caller set it, so the next call to
        /// SetIsRefreshExecutionRunningIfPossible returns true.
        /// </summary>
        internal static void SetIsRefreshExecutionNotRunningIfPossible()
        {
            lock (refreshRunningLockObj)
            {
                _isRefreshExecutionRunning = false;
            }
        }

        #endregion Is Refresh Execution Running
    }
}
