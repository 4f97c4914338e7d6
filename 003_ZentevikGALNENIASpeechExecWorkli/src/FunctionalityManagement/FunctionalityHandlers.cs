/*
 * Opens existing dictations for transcription or read-only playback, and routes folder tree, web
 * drive backup and hidden play commands. processExistingDictation first reconciles a web drive
 * dictation with the upload queue, then applies the modal dialog, read-only, processability and
 * encryption checks before passing the file to WorkflowManager.transcribeExistingDictation or to
 * the openSimplePlayer overload. That overload may download the file, converts an m4a to a
 * temporary wav through ConvertM4aToWavIfNecessary, and subscribes
 * onOpenExistingDict_DictPropertyClicked only while the player is open. Most handlers show caught
 * exceptions through ErrorHelper, and several resume the web drive auto synchronizer in a finally
 * block when it reports that it was interrupted.
 */
using SpExec.WebDrive.Client.ThreadParams;
using SpExec.WebDrive.Client.ViewModels.SingleDictationOperations;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Extensions;
using System;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictPropUI;
using Zentevik.GALNENIA.SpeechExec.UICommon;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.FolderTree.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using System.IO;
using System.Runtime.InteropServices;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// A dictPropObj passed in is used only for local paths; for web drive paths it is always
        /// reloaded from the file spec after queue handling. showErrorIfNotProcessable only decides
        /// whether a non-processable dictation produces a message or a silent return.
        /// </summary>
        internal static void processExistingDictation(string sDictFileSpec,
                                                      IDictationProperty dictPropObj,
                                                      bool startedFromWaitingList,
                                                      bool showErrorIfNotProcessable = false)
        {
            Trace.LogEnter("FunctionalityHandlers", "processExistingDictation", "{0}", sDictFileSpec);

            // Both flags start at the values for a normal local open; the dequeue result below may
            // change them to force read-only playback or to skip another server sync.
            bool forcePlayLoadedFile = false;
            bool synchronizeFromSpeechDrive = true;

            WebDriveUtility webDriveUtility = ObjectFactory.GetInstance<WebDriveUtility>();

            // Only web drive paths go through queue reconciliation and the m4a author check; local
            // paths go straight to the modal dialog guard.
            if (webDriveUtility.IsWebDrivePath(sDictFileSpec))
            {
                var audioPath = webDriveUtility.GetAudioFileNameForDictation(sDictFileSpec);
                // The dequeue result decides whether the dictation is fetched again, opened as it
                // is, or refused while an upload is running or finished.
                DequeueResult dequeueResult = WebDriveQueueUploader.I.DequeueDictationIfInQueue(sDictFileSpec);
                switch (dequeueResult)
                {
                    case DequeueResult.NotInQueue:
                        {
                            // Not queued: WorkflowManager.UploadDictationToWebDrive runs in a
                            // WebDriveProcess with a TRANSCRIBE parameter. Afterwards the
                            // parameter reports an abort, a possibly different local file spec and
                            // whether the simple player was requested.
                            var threadParam = new RecordOrTranscribeDictationThreadParam(audioPath, RecordOrTranscribeDictationType.TRANSCRIBE);
                            new WebDriveProcess().Start(WorkflowManager.UploadDictationToWebDrive, threadParam);
                            if (threadParam.IsAborted)
                            {
                                return;
                            }

                            // If the process returned no file spec, the original spec is kept.
                            if (!threadParam.DictationFileSpec.IsNullOrEmpty())
                                sDictFileSpec = threadParam.DictationFileSpec;
                            forcePlayLoadedFile = threadParam.SimplePlayerRequested;
                        }
                        break;

                    // A copy that already exists on the server opens in the simple player without
                    // a further sync.
                    case DequeueResult.ExistsOnServer:
                        forcePlayLoadedFile = true;
                        synchronizeFromSpeechDrive = false;
                        break;

                    // A dictation just taken out of the queue is opened normally but is not
                    // synchronized again.
                    case DequeueResult.Dequeued:
                        synchronizeFromSpeechDrive = false;
                        break;

                    case DequeueResult.CannotDequeueIsUploading:
                        // While an upload is running, or after it has finished, the dictation
                        // cannot be processed; the user is warned and nothing opens.
                        FormManager.MsgBox(
                            WLStrings.MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_BEING_UPLOADED_TO_SPEECHDRIVE,
                            WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    case DequeueResult.CannotDequeueIsUploaded:
                        FormManager.MsgBox(
                            WLStrings.MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_HAS_BEEN_UPLOADED_TO_SPEECHDRIVE,
                            WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;

                    // A conflict state ends the operation without any message.
                    case DequeueResult.CannotDequeueIsInConflictState:
                        return;
                }

                // Reloaded from the possibly updated spec, so the m4a check and the processability
                // test below see the current state.
                dictPropObj = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                // For an author, an m4a dictation is refused unless it is already transcribed; a
                // transcribed m4a passes on and later opens in the simple player.
                if (M4AConvertHelper.IsM4aFile(sDictFileSpec) &&
                    RoleInfo.IsAuthor &&
                    dictPropObj.State != enDictationState.DSS_STATE_TRANSCRIBED)
                {
                    FormManager.MsgBox(WLStrings.MESSAGE_WARNING_M4A_FILE_CANNOT_BE_RECORDED,
                                       WLStrings.MESSAGE_WARNING_TITLE_M4A_FILE_CANNOT_BE_RECORDED,
                                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // IsCarouselWindowOpen always returns false, so any open modal dialog makes this a
            // silent no-op.
            if (FormManager.I.IsAModalDialogOpen && !IsCarouselWindowOpen())
                return;

            PlayStopToggleHelper.stop();
            // If the user declines to remove the read-only flag, processing stops before anything
            // is opened.
            if (showRemoveReadOnlyFlagOfDictation(sDictFileSpec, WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING).UserCanceled)
                return;

            //Keep the dictation after processing on the same position as before (if possible)
            var firstVisibleRowFileSpec = ""; // Used for refreshing the grid if wait list
            // The first visible row is saved here so the finally block can restore the grid
            // viewport after the tree refresh.
            if (MainGridController.ActiveController != null)
            {
                firstVisibleRowFileSpec = MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec;
            }

            // Stays false on every early exit (locked, transcribed, forced play, encrypted), so
            // the tree is refreshed only after a normal open.
            var refreshGridRequired = false; // Used for refreshing the tree
            try
            {
                // When no property object is supplied, the file-spec overload fills dictPropObj
                // through its out parameter, which the state checks below rely on.
                if (!((dictPropObj != null) ? WorkflowManager.isDictationProcessable(dictPropObj, false) : 
                      WorkflowManager.isDictationProcessable(sDictFileSpec, out dictPropObj)))
                {
                    if (showErrorIfNotProcessable)
                    {
                        FormManager.MsgBoxError(String.Format(WLStrings.MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_LOCKED, Path.GetFileName(sDictFileSpec)));
                    }
                    return;
                }

                // Transcribed dictations and server-only copies open read-only in the simple
                // player. synchronizeFromSpeechDrive passes on whether a sync is still needed.
                if ((dictPropObj.State == enDictationState.DSS_STATE_TRANSCRIBED) || forcePlayLoadedFile)
                {
                    // This return still runs the finally block: the processing name is reset, sync
                    // is resumed and the viewport is restored, but the tree is not refreshed.
                    openSimplePlayer(sDictFileSpec, synchronizeFromSpeechDrive);
                    return;
                }

                //Check encryption flag only if the dictation is possible to open (maybe this is the reason of the dictation cannot be opened)
                if (DictContWrapper.DictFileMan.IsFileEncrypted(sDictFileSpec))
                {
                    // An encrypted dictation gets an error message here; refreshGridRequired is
                    // still false, so the tree is not refreshed.
                    FormManager.MsgBoxError(WLStrings.MESSAGE_ERROR_ENCRYPTED_DICTATION_CANNOT_BE_OPENED);
                    return;
                }

                // normal SpeechExec Functionality
                refreshGridRequired = true;

                // The transcribe command is disabled before the dictation is handed on for
                // processing.
                FunctionalityController.disableFunctionality(FunctionalityID.MNU_FILE_TRANS_TRANSCRIBE);

                // Set a file to processing - prevent failure of trasncribing from WL from being removed 
                Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.FileListController.Instance.CurrentProcessingFileName = sDictFileSpec;

                // The synchronizeFromSpeechDrive value from the queue step is passed on, so a
                // dictation that was dequeued or already exists on the server is not fetched
                // twice.
                if (DictContWrapper.isDictPropEditableByUser(dictPropObj))
                {
                    // dictation has been recorded in Transcribe -> it is possible to open it
                    // or the file record has been created in WL (e.g.: unrecorded file restoration)
                    WorkflowManager.transcribeExistingDictation(sDictFileSpec, dictPropObj, synchronizeFromSpeechDrive);
                }
                else
                {
                    // dictation has not been recorded in Transcribe -> it can be only played back
                    openSimplePlayer(sDictFileSpec, synchronizeFromSpeechDrive);
                }

                // The finally block repeats this reset, so it also happens after an exception or
                // an early return.
                Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.FileListController.Instance.ResetCurrentProcessingFileName();
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and not rethrown; the finally block still
                // restores the state.
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                // Reset the processed file
                Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.FileListController.Instance.ResetCurrentProcessingFileName();

                // If the auto synchronizer reports that it was interrupted, it is restarted so
                // background sync continues after the open.
                if (Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveAutoSynchronizator.I.IsInterrupted)
                {
                    Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                }

                // Normal SpeechExec
                if (refreshGridRequired)
                {
                    WLMainForm.refreshTreeNodeRelatedDictationElements(true);
                }

                // Restore viewport of first visiable row
                if (MainGridController.ActiveController != null)
                {
                    MainGridController.ActiveController.Grid.FirstVisibleRowFileSpec = firstVisibleRowFileSpec;
                }

                // A full garbage collection is forced on every exit from the try block, including
                // the early returns inside it.
                GC.Collect();
            }
        }

        /// <summary>
        /// Always returns false after tracing, so each check of the form IsAModalDialogOpen
        /// &amp;&amp; !IsCarouselWindowOpen() reduces to IsAModalDialogOpen.
        /// </summary>
        private static bool IsCarouselWindowOpen()
        {
            Trace.LogEnter("FunctionalityHandlers", "IsCarouselWindowOpen");
            return false;
        }

        /// <summary>
        /// This and the next four folder handlers each delegate to a FolderTreeController method
        /// for the active tree node and show any exception instead of passing it on.
        /// </summary>
        internal static void renameActiveFolderNode()
        {
            Trace.LogEnter("FunctionalityHandlers", "renameActiveFolderNode");

            try
            {
                FolderTreeController.renameActiveFolderNode();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void removeActiveFolderNodeFromList()
        {
            Trace.LogEnter("FunctionalityHandlers", "removeActiveFolderNodeFromList");

            try
            {
                FolderTreeController.removeActiveFolderNodeFromTree();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void showActiveFolderNodeProperties()
        {
            Trace.LogEnter("FunctionalityHandlers", "showActiveFolderNodeProperties");

            try
            {
                // The controller is given a null argument here.
                FolderTreeController.showActiveFolderNodeProperties(null);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void deleteActiveFolderNodeFromDisk()
        {
            Trace.LogEnter("FunctionalityHandlers", "deleteActiveFolderNodeFromDisk");

            try
            {
                // This calls the controller's delete-from-disk operation, whereas
                // removeActiveFolderNodeFromList calls removeActiveFolderNodeFromTree.
                FolderTreeController.deleteActiveFolderNodeFromDisk();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void createSubFolderUnderActiveFolderNode()
        {
            Trace.LogEnter("FunctionalityHandlers", "createSubFolderUnderActiveFolderNode");

            try
            {
                FolderTreeController.createSubFolderUnderActiveFolderNode();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Returns null when the dialog is not confirmed or the selected path is blank; otherwise
        /// returns the path after DirectoryHelper.addMissingBackslash. The dialog is owned by the
        /// top-most form and disposed on exit.
        /// </summary>
        private static string RequestWebDriveFolderBackupTargetPathFromUser()
        {
            string targetPath = null;
            using (var fileBrowser = global::SpeechExec.Core.UI.WinForms.Dialogs.FolderDialogHelper.getFolderBrowserdialog(null, WLStrings.BACKUP_WEBDRIVE_FOLDER_SELECT_TARGET))
            {
                if (fileBrowser.ShowDialog(FormManager.I.TopMostForm) &&
                    !string.IsNullOrWhiteSpace(fileBrowser.SelectedPath))
                {
                    targetPath = DirectoryHelper.addMissingBackslash(fileBrowser.SelectedPath);
                }
            }

            return targetPath;
        }

        internal static void backupEntireWebDriveFolder()
        {
            Trace.LogEnter("FunctionalityHandlers", "backupEntireWebDriveFolder");

            try
            {
                // Nothing happens unless the active node is a WebDriveSpecialPhysFolderNode; other
                // node types return silently.
                FolderNodeBase activeFolderNode = FolderTreeController.getActiveNode();

                if (activeFolderNode != null && activeFolderNode is WebDriveSpecialPhysFolderNode)
                {
                    // Only the first path returned by DetermineRelevantSELiveFolderPaths is backed
                    // up.
                    string folderPath = DetermineRelevantSELiveFolderPaths(activeFolderNode)[0];

                    string targetPath = RequestWebDriveFolderBackupTargetPathFromUser();

                    // A cancelled folder choice returns here; the finally block still resumes
                    // sync.
                    if (targetPath == null)
                        return;

                    var threadParam = new BackupWebDriveFolderThreadParam(folderPath, targetPath);
                    // BackupWebDriveFolder runs inside a WebDriveProcess, and the parameter object
                    // carries the abort flag and the count back. An aborted backup shows no result
                    // message.
                    new WebDriveProcess().Start(BackupWebDriveFolder, threadParam);
                    if (!threadParam.IsAborted)
                    {
                        // A count of zero gives the no-dictations message; otherwise the count is
                        // formatted into the result text, for example 5 fills the placeholder with
                        // 5.
                        if (threadParam.NumberOfBackedUpDictations == 0)
                        {
                            FormManager.MsgBox(WLStrings.BACKUP_WEBDRIVE_FOLDER_NO_DICTATIONS, 
                                WLStrings.BACKUP_WEBDRIVE_FOLDER_COMPLETED);
                        }
                        else
                        {
                            FormManager.MsgBox(String.Format(WLStrings.BACKUP_WEBDRIVE_FOLDER_RESULT, threadParam.NumberOfBackedUpDictations), 
                                WLStrings.BACKUP_WEBDRIVE_FOLDER_COMPLETED);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                if (WebDriveAutoSynchronizator.I.IsInterrupted)
                {
                    WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                }
            }
        }

        /// <summary>
        /// Differs from hiddenPlaySelectedDictation only in passing true to playSelectedDictation;
        /// both resume an interrupted synchronizer afterwards.
        /// </summary>
        internal static void hiddenPlaySelectedDictationSpecialInstruction()
        {

            Trace.LogEnter("FunctionalityHandlers", "hiddenPlaySelectedDictationSpecialInstruction");
            try
            {
                PlayStopToggleHelper.playSelectedDictation(true);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                if (WebDriveAutoSynchronizator.I.IsInterrupted)
                {
                    WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                }
            }
        }
        internal static void hiddenPlaySelectedDictation()
        {

            Trace.LogEnter("FunctionalityHandlers", "hiddenPlaySelectedDictation");
            try
            {
                PlayStopToggleHelper.playSelectedDictation(false);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                if (WebDriveAutoSynchronizator.I.IsInterrupted)
                {
                    WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                }
            }
        }

        /// <summary>
        /// Works on the active grid controller. If that controller is not a FileListController, a
        /// plain diagnostic box is shown; a null or empty selection does nothing; otherwise the
        /// overload runs with synchronization on.
        /// </summary>
        internal static void openSimplePlayer()
        {
            Trace.LogEnter("FunctionalityHandlers", "openSimplePlayer");
            try
            {
                var activeFileController = MainGridController.ActiveController as FileListController;
                if (activeFileController == null)
                {
                    MessageBox.Show("FunctionalityHandlers.openSimplePlayer() problem");
                    return;
                }
                var sDictFileSpec = activeFileController.SelectedDictationFileSpec;
                if (sDictFileSpec == null || sDictFileSpec == "")
                    return;

                openSimplePlayer(sDictFileSpec);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Opens a dictation for playback only, from processExistingDictation or from the
        /// parameterless overload. Pass false for synchronizeFromSpeechDrive when the caller has
        /// already synchronized the file.
        /// </summary>
        internal static void openSimplePlayer(string sDictFileSpec, bool synchronizeFromSpeechDrive = true)
        {
            Trace.LogEnter("FunctionalityHandlers", "openSimplePlayer", "{0}", sDictFileSpec);

            if (FormManager.I.IsAModalDialogOpen && !IsCarouselWindowOpen())
                return;

            var path = sDictFileSpec;
            // A metadata file spec is reduced to its dictation path, matching the path + ".xml"
            // convention used for metadata at the end of this method.
            if (path.EndsWith(".xml"))
            {
                path = DirectoryHelper.getFullFileNameWithoutExtension(path);
            }

            bool isWebdrivePath = ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(path);

            // The download runs only for web drive paths when the caller has not already
            // synchronized; processExistingDictation passes false for server-only and dequeued
            // copies.
            if (synchronizeFromSpeechDrive & isWebdrivePath)
            {
                // Webdrive - download dictation to same location before opening
                // Handling "DECRYPT_AS_OPEN" not needed.Cloud dictations are saved local decrypted
                var threadParam = new RecordOrTranscribeDictationThreadParam(path, RecordOrTranscribeDictationType.TRANSCRIBE);
                new WebDriveProcess().Start(WorkflowManager.UploadDictationToWebDrive, threadParam);
                // This return and the read-only cancel below exit before the try block, so neither
                // the temp cleanup nor the synchronizer resume in its finally runs for them.
                if (threadParam.IsAborted)
                {
                    return;
                }

                if (!threadParam.DictationFileSpec.IsNullOrEmpty())
                    path = threadParam.DictationFileSpec;
            }

            // Turn off PlayStopToggle
            PlayStopToggleHelper.stop();

            if (showRemoveReadOnlyFlagOfDictation(path, WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING).UserCanceled)
                return;

            // Both start empty so the finally block can tell whether an m4a conversion created a
            // temp folder that must be cleaned up.
            string m4aGuidTempFolder = String.Empty; // m4a file will be converted to wav in this folder
            string m4aWavXmlSpec = String.Empty;     // dictation xml file path for converted wav file 
            try
            {
                // This return is inside the try block, so the finally block still resumes sync and
                // forces a collection.
                if (WorkflowManager.isDictationEncrypted(path))
                    return;

                // DictFiles is built only to find the original special-instruction file for the
                // dictation.
                var dictFiles = new WorkflowManager.DictFiles(path);

                var playRecStartingInfo = new PlayRecStartingInfo();
                playRecStartingInfo.DictationFileSpec = path;
                playRecStartingInfo.DictationProperty = DictContWrapper.getDictationPropertyObject(path);
                var extension = Path.GetExtension(path);
                // A special-instruction file is attached only for these three extensions; the
                // comparison is case-sensitive, so ".WAV" does not match.
                if ((extension == ".wav") || (extension == ".dss") || (extension == ".ds2"))
                {
                    playRecStartingInfo.SpecialInstructionFileSpec = dictFiles.OrigSpecInstrFileSpec;
                }

                try
                {
                    // This must run before the player opens, because for an m4a it points the
                    // starting info at the temporary wav and keeps the original spec.
                    ConvertM4aToWavIfNecessary(path, out m4aGuidTempFolder, out m4aWavXmlSpec, playRecStartingInfo);

                    // The handler is attached only for this open and removed in the inner finally,
                    // so repeated opens do not stack subscriptions.
                    PlayRecController.I.DictPropertyClicked += onOpenExistingDict_DictPropertyClicked;
                    // Hotkeys are reloaded from the user settings before each open, so the player
                    // uses the current assignments.
                    PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());
                    PlayRecController.I.openSimplePlayer(playRecStartingInfo);
                }
                finally
                {
                    // A failure while removing the handler is swallowed, so it cannot hide an
                    // exception from the open itself.
                    try
                    {
                        PlayRecController.I.DictPropertyClicked -= onOpenExistingDict_DictPropertyClicked;
                    }
                    catch
                    {
                    }
                }
            }
            catch (ConvertM4AException cox)
            {
                // A failed conversion shows the m4a help with its localized message instead of the
                // generic error dialog.
                new M4AConvertHelper().ShowHelp(cox.LocalizedMessage);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                if (WebDriveAutoSynchronizator.I.IsInterrupted)
                {
                    WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                }

                // After playback, the converted wav's metadata is copied back over path + ".xml",
                // overwriting it, so changes made to the converted copy reach the original m4a;
                // the temp folder is then deleted recursively.
                if (!string.IsNullOrWhiteSpace(m4aGuidTempFolder))
                {
                    if (DirectoryHelper.CommonFastFileExists(m4aWavXmlSpec))
                    {
                        DirectoryHelper.copyFile(m4aWavXmlSpec, path + ".xml", true);
                    }

                    DirectoryHelper.deleteDirectorySafe(m4aGuidTempFolder, true);
                }

                GC.Collect();
            }
        }

        /// <summary>
        /// For a non-m4a file, both out values stay empty and pInfo is unchanged. For example,
        /// C:\d\rec.m4a becomes &lt;temp&gt;\&lt;guid&gt;\rec.wav, and rec.m4a.xml is copied to
        /// rec.wav.xml if it exists. Out parameters alias the caller's variables, so the temp
        /// folder path reaches openSimplePlayer's finally block even if the conversion throws, and
        /// the folder is still removed.
        /// </summary>
        private static void ConvertM4aToWavIfNecessary(string dictFileSpec, out string m4aGuidTempFolder, out string m4aWavXmlSpec, PlayRecStartingInfo pInfo)
        {
            Trace.LogEnter("FunctionalityHandlers", "ConvertM4aToWavIfNecessary");
            m4aGuidTempFolder = String.Empty; // m4a file will be converted to wav in this folder
            m4aWavXmlSpec = String.Empty;     // dictation xml file path for converted wav file 

            if (M4AConvertHelper.IsM4aFile(dictFileSpec))
            {
                // Remove after converting to WAV - (Temp folder so no Metadata is wanted to be transfered)
                m4aGuidTempFolder = Path.Combine(UserSettController.QuickAccess.USER_TEMP_PATH, Guid.NewGuid().ToString());
                DirectoryHelper.createDirectorySafe(m4aGuidTempFolder);

                // Destination file to Temp
                var m4aWavFileSpec = Path.Combine(m4aGuidTempFolder, Path.GetFileNameWithoutExtension(dictFileSpec) + ".wav");

                new M4AConvertHelper().ConvertM4AToWav(dictFileSpec, m4aWavFileSpec);

                // when there is .xml file for dictation, it will be copied to new destination of converted dictation
                // => this let to see dictation metadata properly
                var dictationXml = dictFileSpec + ".xml";
                if (DirectoryHelper.CommonFastFileExists(dictationXml))
                {
                    // Set the path for .xml metadata of converted dictation
                    m4aWavXmlSpec = m4aWavFileSpec + ".xml";
                    // Copies dictation XML
                    DirectoryHelper.copyFile(dictationXml, m4aWavXmlSpec);
                }

                pInfo.DictationFileSpec = m4aWavFileSpec;
                pInfo.OriginalDictationFileSpec = dictFileSpec;
            }
        }

        /// <summary>
        /// Runs when the player asks for dictation properties, and only when a file is open;
        /// otherwise e is left unchanged. e must be an EventArg&lt;bool&gt;, or the cast throws.
        /// </summary>
        private static void onOpenExistingDict_DictPropertyClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("FunctionalityHandlers", "onOpenExistingDict_DictPropertyClicked");

            if (PlayRecController.I.IsFileOpen)
            {
                // When ValidateDictationPropertyChanges returns true, the handler reports false
                // and skips the dialog.
                if (PlayRecController.I.ValidateDictationPropertyChanges())
                {
                    ((Zentevik.GALNENIA.SpeechExec.Core.EventHandling.EventArg<bool>)e).Value = false;
                    return;
                }

                // The properties dialog is shown for the file the player has open, with the
                // player's simple-player mode passed along.
                WorkflowManager.displayDictPropDlg(PlayRecController.I.OpenedFileName, onOpenExistingDict_PropDlgButtonClick, true, null, PlayRecController.I.IsSimplePlayer);

                if (!DictContWrapper.DictPropUI.DialogCanceled)
                {
                    // Properties are saved only when the dialog was not cancelled, so a cancel
                    // discards the edits.
                    DictContWrapper.DictPropUI.SaveDictationProperties();
                }

                // Finish thread executing if user left dialog with cancel
                ((Zentevik.GALNENIA.SpeechExec.Core.EventHandling.EventArg<bool>)e).Value = !DictContWrapper.DictPropUI.DialogCanceled;
            }
        }

        /// <summary>
        /// Only the OK button triggers validation of the required properties; every other button is
        /// ignored.
        /// </summary>
        private static void onOpenExistingDict_PropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("FunctionalityHandlers", "onOpenExistingDict_PropDlgButtonClick");

            if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
                validateRequiredDictPropsInDialog(e);
        }
    }
}
