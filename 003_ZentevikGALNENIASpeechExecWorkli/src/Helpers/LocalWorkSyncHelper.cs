/*
 * Sorts the dictations in the user's local work folder by state and role: it deletes transcribed
 * or authored ones, moves some to role-specific local folders and collects the rest for a manual
 * synchronization dialog. Synchronize reads all dictation properties, builds a map of file to
 * target folder plus a dataset of files for manual handling, optionally asks for confirmation,
 * moves the mapped files through the copy helper and finally shows the manual dialog for whatever
 * is left. The sync type decides whether the user is asked first, whether moves happen
 * automatically, or whether every planned move becomes a preselected entry in the manual dialog.
 * determineFolder is a separate utility that picks a writable folder or a fallback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.DataSets;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Worklist - Helper class for synchronization of local work folder
    /// </summary>
    sealed class LocalWorkSyncHelper
    {
        #region * Constructor(s) 

        // Defensive programming: make the default constructor private, only static members are used
        private LocalWorkSyncHelper() { }

        #endregion


        #region * LocalWorkSyncHelper main public methods

        /// <summary>
        /// Returns false only when an exception reaches the outer catch, after logging it and
        /// showing an error. Every other outcome returns true, including an empty folder, a
        /// declined confirmation and a user-aborted move.
        /// </summary>
        internal static bool Synchronize(SynchronizationType syncType)
        {
            try
            {
                string localWorkFolderPath = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
                DictController.IDictationProperty[] dictationProperties = null;

                // A failure while reading properties is only logged. dictationProperties then
                // stays null and the method ends through the "no files" branch with true.
                try
                {
                    // get property list of all dictations in local work folder
                    DictController.GetDictationPropertiesOfAllFilesResult gdpResult = DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(localWorkFolderPath, false, false, false);
                    if (gdpResult != null)
                        dictationProperties = gdpResult.DictationProperties;
                }
                catch(Exception e)
                {
                    Trace.LogError("LocalWorkSyncHelper.Synchronize");
                    Trace.LogError(e);
                }

                if (dictationProperties != null)
                {
                    List<DictController.IDictationProperty> listDictationProps = new List<DictController.IDictationProperty>();

                    // delete transcribed/authored dictations and only sync not-transcribed/authored dictations
                    foreach (DictController.IDictationProperty dictProp in dictationProperties)
                    {
                        // Null entries are dropped. Transcribed and Authored dictations are
                        // deleted right here, before any confirmation dialog, so they are gone
                        // even if the user later declines synchronization. All other states are
                        // kept for sorting.
                        if (dictProp != null)
                        {                            
                            if ((dictProp.State != DictController.enDictationState.Transcribed) && (dictProp.State != DictController.enDictationState.Authored))
                            {
                                listDictationProps.Add(dictProp);
                            }
                            else // delete dictations immediately, if synchronization takes place
                            {
                                DictContWrapper.deleteDictation(dictProp.DictationFileName);                                                                                                
                            }
                        }
                    }
                    // From here on the array holds only non-null entries that are neither
                    // transcribed nor authored, so the empty check below also covers a folder that
                    // held only such dictations.
                    dictationProperties = listDictationProps.ToArray();
                }

                if (dictationProperties == null || dictationProperties.Length == 0)
                {
                    Trace.Log("Synchronize: no files to sync!");
                    return true;
                }

                Trace.Log("Files in local work folder: " + dictationProperties.Length);

                // moveFileDictionary maps a dictation file name to a target folder path, not a
                // file path. fileToProps keeps the properties of each file name so that manual
                // entries can be built later.
                Dictionary<string, string> moveFileDictionary = new Dictionary<string, string>(dictationProperties.Length);
                Dictionary<string, DictController.IDictationProperty> fileToProps = new Dictionary<string, DictController.IDictationProperty>(dictationProperties.Length);
                DSMANUALSYNC manualSyncFilesDS = new DSMANUALSYNC();

                // Resolved once before the loop; the switch uses the pending-transcription,
                // transcription-finished and author-suspended paths as move targets.
                string toTranFolderPath = UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.TRAN_PENDING_FOLDER);
                string toCompTranFolderPath = UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.TRANSCRIBE_FINISHED_FOLDER);
                string toEditFolderPath = UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.AUTH_FINISH_FOLDER);
                string toEditSuspendedFolderPath = UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.AUTH_SUSPENDED_FOLDER);

                // When this setting is on, an author's Created dictations are moved straight to
                // the suspended folder instead of being offered in the manual dialog.
                bool suspendedToDictSuspended = UserSettController.QuickAccess.Dict_MoveSuspDictToDictSuspFolder;

                foreach (DictController.IDictationProperty dictProp in dictationProperties)
                {
                    
                    // Skipping repeated file names also keeps the Dictionary.Add calls below from
                    // throwing on a duplicate key.
                    if (fileToProps.ContainsKey(dictProp.DictationFileName))
                        continue; // just to make sure that we have each file only once in the dictionary
                    
                    fileToProps.Add(dictProp.DictationFileName, dictProp);
                    
                    // Routing by state: Created goes to the suspended folder for authors when the
                    // setting is on and to the manual list otherwise. Finished goes to the manual
                    // list for authors and to the transcription-finished folder for everyone else.
                    // Both redispatch states go to the pending-transcription folder, and every
                    // other state goes to the manual list.
                    switch (dictProp.State)
                    {
                        case DictController.enDictationState.Created:
                            if (RoleInfo.IsAuthor)
                            {
                                // authors don't expect empty dictations in "0 Editieren" -> ask about targetfolder first 
                                if (!suspendedToDictSuspended)
                                {
                                    // Entries from the switch get an empty target string, whereas
                                    // entries for planned moves further down carry their intended
                                    // folder path.
                                    manualSyncFilesDS.AddFileToSynchronizeManually(dictProp, "");
                                }
                                else
                                {
                                    moveFileDictionary.Add(dictProp.DictationFileName, toEditSuspendedFolderPath);
                                }
                            }
                            else
                            {
                                if (dictProp.State == DictController.enDictationState.Created)
                                {
                                    manualSyncFilesDS.AddFileToSynchronizeManually(dictProp, "");
                                }
                            }
                            break;
                        case DictController.enDictationState.Finished:
                            if (RoleInfo.IsAuthor)
                            {
                                manualSyncFilesDS.AddFileToSynchronizeManually(dictProp, "");
                            }
                            else
                            {
                                moveFileDictionary.Add(dictProp.DictationFileName, toCompTranFolderPath);
                            }
                            break;
                        case DictController.enDictationState.WRTrRedispatch:
                        case DictController.enDictationState.Redispatched:
                            moveFileDictionary.Add(dictProp.DictationFileName, toTranFolderPath);
                            break;
                        default:
                            manualSyncFilesDS.AddFileToSynchronizeManually(dictProp, ""); // add file to the manual syncronize dialog
                            break;
                    }
                }

                // Confirmation is only asked for when something is to be moved. The count in the
                // message is fileToProps.Count, meaning all distinct remaining files, not only
                // those to be moved.
                if (syncType == SynchronizationType.AskBeforeMovingDictations && moveFileDictionary.Count > 0)
                {
                    using (global::SpeechExec.Core.UI.WinForms.Forms.FrmTaskDialog TaskDialog = new global::SpeechExec.Core.UI.WinForms.Forms.FrmTaskDialog())
                    {
                        TaskDialog.Title = WLStrings.SYNCHRONIZE_TASK_DIALOG_CAPTION;
                        TaskDialog.Message = string.Format(WLStrings.MESSAGE_CONFIRM_LOCALWORKFOLDER_SYNCHRONIZE, fileToProps.Count);
                        TaskDialog.SetButtonOptions(0, WLStrings.SYNCHRONIZE_TASK_DIALOG_START_SYNC_TITLE, WLStrings.SYNCHRONIZE_TASK_DIALOG_START_SYNC_DESCRIPTION, (int)System.Windows.Forms.DialogResult.Yes);
                        TaskDialog.SetButtonOptions(1, WLStrings.SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_TITLE, WLStrings.SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_DESCRIPTION, 999);
                        TaskDialog.IsCancelable = true;
                        TaskDialog.Icon = System.Drawing.SystemIcons.Question;

                        int result = TaskDialog.ShowDialog(FormManager.I.WLMain);

                        // Any answer other than Yes, including the second button's 999 result or
                        // cancelling, ends the method with true. Nothing is moved, and the manual
                        // dialog is not shown either, even for files already collected for it.
                        if (result != (int)System.Windows.Forms.DialogResult.Yes)
                        {
                            return true;
                        }
                    }
                }
                
                if (moveFileDictionary.Count > 0)
                {
                    // In this mode nothing is moved automatically. Each planned move becomes a
                    // manual entry carrying its intended folder, so the user can confirm or change
                    // it.
                    if (syncType == SynchronizationType.AlwaysShowFolderChoosingDialog)
                    {
                        // Move each file to the folder the user has selected in the folderselection dialog
                        foreach (string file in moveFileDictionary.Keys)
                        {
                            manualSyncFilesDS.AddFileToSynchronizeManually(fileToProps[file], moveFileDictionary[file]);
                        }
                    }
                    else
                    {
                        Trace.Log("Files to move: " + moveFileDictionary.Count);

                        string[] sourceFiles = new string[moveFileDictionary.Count];
                        string[] targetFiles = new string[moveFileDictionary.Count];

                        // Keys and Values of the same unmodified Dictionary enumerate in matching
                        // order, so sourceFiles[i] pairs with targetFiles[i], and each target is a
                        // folder path.
                        moveFileDictionary.Keys.CopyTo(sourceFiles, 0);
                        moveFileDictionary.Values.CopyTo(targetFiles, 0);

                        FileOpThreadParam thParam = DictCopyHelper.copyDictations(
                            sourceFiles,
                            targetFiles,
                            true,	// moveFile
                            enCopyDictationsCreateTargetFolders.YES,
                            true,	// showProgress
                            WLStrings.SYNCHRONIZE_TASK_DIALOG_CAPTION,
                            false,  // copyTemplates
                            DictController.enDictationState.All, // switchStateTo
                            enDictationRefreshMode.REFRESH_ONE_BY_ONE,
                            false,	// resetErrorSignalling
                            false	// checkFileContent
                            );

                        // A user abort ends synchronization with true and skips the manual dialog,
                        // so files that were not moved and the collected manual entries are not
                        // offered.
                        if (thParam != null && thParam.UserAborted)
                        {
                            Trace.Log("copyDictations aborted by user!");
                            return true;
                        }

                        // A file still present at its source after the move was not moved, and it
                        // is offered in the manual dialog with its intended folder. For example,
                        // if 3 files were to be moved and one of them failed, that one remains and
                        // becomes a manual entry.
                        foreach (string file in sourceFiles)
                        {
                            if (DirectoryHelper.CommonFastFileExists(file))
                            {
                                manualSyncFilesDS.AddFileToSynchronizeManually(fileToProps[file], moveFileDictionary[file]);
                            }
                        }
                    }
                }

                // The manual dialog only appears when at least one entry was collected, either
                // from the switch or from a deferred or failed move.
                if (manualSyncFilesDS.SYNCFILES.Rows.Count > 0)
                {
                    using (FrmManualSynchronization frmManualSync = new FrmManualSynchronization(manualSyncFilesDS))
                    {
                        // In folder-choosing mode the dialog text is switched to the one for
                        // selecting targets; in the other modes the form keeps its own
                        // description.
                        if (syncType == SynchronizationType.AlwaysShowFolderChoosingDialog)
                        {
                            frmManualSync.Description = WLStrings.TEXT_SYNCHRONIZE_MANUAL_SELECT_DESCRIPTION;
                        }

                        // The caller is the main ellipse menu button's click event handler, which runs in
                        // the main GUI thread. That would result in a running dialog loop in the main GUI thread,
                        // and although Show is called the new dialog would block the application finally 
                        // until it closes, because of its running user input processing.
                        // So we have to give this modeless dialog its own message loop to process, running in its own thread.
                        FormManager.I.WLMain.showModalFormInWLThread(frmManualSync);
                    }
                }
            }
            catch (Exception e)
            {
                // The outer catch covers the whole method, including the dialogs and the move; the
                // error is logged and shown before returning false.
                Trace.LogError(e);
                ErrorHelper.ShowErrorMessage(e);

                return false;
            }
            return true;
        }

        #endregion

        #region * LocalWorkSyncHelper helper methods

        /// <summary>
        /// Returns firstTryFolder when it is non-empty and writable, and sFallbackFolder otherwise.
        /// A null or empty firstTryFolder returns the fallback without any directory checks, and
        /// the fallback itself is never checked.
        /// </summary>
        internal static string determineFolder(string firstTryFolder, string sFallbackFolder)
        {
            if ((firstTryFolder != null) && (firstTryFolder != ""))
            {
                // Existence is recorded before the writability check. If the folder did not exist
                // beforehand, a non-recursive delete is attempted afterwards; that only removes an
                // empty folder, and any failure is ignored.
                bool bDirExisted = DirectoryHelper.directoryExists(firstTryFolder);	           
                string sTargetFolder = (DirectoryHelper.directoryWritable(firstTryFolder)) ? firstTryFolder : sFallbackFolder;

                if (!bDirExisted)
                {
                    try
                    {
                        System.IO.Directory.Delete(firstTryFolder, false);
                    }
                    catch { }; // catch just be on the save side and make shure that the folder is deleted (if cepossible)
                }

                return sTargetFolder;
            }
            else
                return sFallbackFolder;
        }
        #endregion
    }
}
