/*
 * Implements the Edit-menu handlers as static members of the partial FunctionalityHandlers class,
 * each logging entry and then working on the dictations selected in the grid. Delete, rename, copy
 * or move, state change and take-over share one pattern: read the selection, ask the user, change
 * the files, report any exception through ErrorHelper and refresh the dictation list in a finally
 * block. Because the refresh sits in finally, the list is redrawn even after a cancel, an empty
 * selection or an error. Playback is stopped before files are removed, renamed or moved. Delete,
 * rename and state change skip dictations locked for another user through isUsedBySomeoneElse, and
 * cloud dictations are deleted through a WebDriveProcess.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.ThreadParams;
using SpExec.WebDrive.Client.ViewModels.SingleDictationOperations;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictPropUI;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The Edit menu on the dictations selected in the grid: delete, rename, select all, copy or
    /// move to a folder, change the state, properties, delivery information and taking over a
    /// dictation another user has. A dictation another user has is only ever taken over.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// True (after telling the user) when another user has the dictation.
        /// </summary>
        private static bool isUsedBySomeoneElse(string sDictFileSpec)
        {
            // A dictation whose properties cannot be read counts as free, so the operation goes on
            // for it.
            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
            if (dict == null || !DictContWrapper.isLockedForCurrentUser(dict.Locked, dict.State, dict.LastUserName))
                return false;

            // The message names only the file; in a loop, every locked dictation gets its own
            // message box.
            FormManager.MsgBox(string.Format(WLStrings.MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_LOCKED, Path.GetFileName(sDictFileSpec)),
                WLStrings.MESSAGE_TITLE_LOCKED_DICT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return true;
        }

        /// <summary>
        /// Deletes the selected dictations after a confirmation; a cloud dictation is deleted
        /// through the cloud service.
        /// </summary>
        internal static void deleteSelectedDictations()
        {
            Trace.LogEnter("FunctionalityHandlers", "deleteSelectedDictations");

            try
            {
                string[] fileSpecs = getSelectedDictationFileSpecs();
                if (fileSpecs.Length == 0)
                    return;

                // The count in the question includes dictations that are later skipped as locked.
                if (FormManager.MsgBox(string.Format("Do you want to delete the {0} selected dictation(s)?", fileSpecs.Length),
                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // Playback is stopped once for the whole batch, before any file is removed.
                PlayStopToggleHelper.stop();

                WebDriveUtility webDriveUtility = ObjectFactory.GetInstance<WebDriveUtility>();
                foreach (string sDictFileSpec in fileSpecs)
                {
                    // A locked dictation is skipped, and the rest are still deleted.
                    if (isUsedBySomeoneElse(sDictFileSpec))
                        continue;

                    if (webDriveUtility.IsWebDrivePath(sDictFileSpec))
                    {
                        // A cloud dictation is not removed here: a Delete request is handed to a
                        // WebDriveProcess running WorkflowManager.UploadDictationToWebDrive.
                        var threadParam = new RecordOrTranscribeDictationThreadParam(sDictFileSpec, RecordOrTranscribeDictationType.Delete);
                        new WebDriveProcess().Start(WorkflowManager.UploadDictationToWebDrive, threadParam);
                    }
                    else
                    {
                        DictContWrapper.deleteDictation(sDictFileSpec);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }

        /// <summary>
        /// Renames the selected dictation (its sound, properties and instruction files) in its
        /// folder; the name is asked again while it is taken or not a file name.
        /// </summary>
        internal static void renameSelectedDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "renameSelectedDictation");

            try
            {
                string sDictFileSpec = getSingleSelectedDictationFileSpec();
                // Nothing happens without a single selected dictation or when another user has it.
                if (sDictFileSpec == null || isUsedBySomeoneElse(sDictFileSpec))
                    return;

                // The name comes from the sound file, and the new name keeps that file's folder
                // and extension.
                string sSound = DictationProperty.GetSoundFileName(sDictFileSpec);
                string sName = Path.GetFileNameWithoutExtension(sSound);
                while (true)
                {
                    // The last entry is offered again as the default, so after a rejected name the
                    // user edits what they typed.
                    sName = FrmTextInput.Ask("Rename dictation", "New name of the dictation " + Path.GetFileName(sSound) + ":", sName, false);
                    if (string.IsNullOrWhiteSpace(sName))
                        return;

                    // Surrounding blanks are trimmed. For example, for Dict\a.wav and the answer "
                    // b " the new sound file is Dict\b.wav.
                    string sNewSound = Path.Combine(Path.GetDirectoryName(sSound), sName.Trim() + Path.GetExtension(sSound));
                    // A name that differs only in letter case counts as the same, and nothing is
                    // moved.
                    if (string.Equals(sNewSound, sSound, StringComparison.OrdinalIgnoreCase))
                        return;

                    // The check runs on the untrimmed entry. The name is refused when it holds a
                    // character invalid in file names, or when the new sound file or a file named
                    // like it with .xml appended, such as b.wav.xml, already exists.
                    if (sName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && !File.Exists(sNewSound) && !File.Exists(sNewSound + ".xml"))
                    {
                        PlayStopToggleHelper.stop();
                        // The loop is left only after the move returns; an exception goes to the
                        // catch block.
                        DictContWrapper.moveDictation(sSound, sNewSound);
                        break;
                    }

                    // After the message the loop asks again, starting from the rejected name.
                    FormManager.MsgBox("The name " + sName + " cannot be used. Choose another one.", WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }

        internal static void selectAllDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "selectAllDictation");

            UltraGrid grid = MainGridController.ActiveGrid;
            // Without an active grid there is nothing to select.
            if (grid == null)
                return;

            // Each row of the grid's Rows collection is marked as selected, one at a time.
            foreach (UltraGridRow row in grid.Rows)
                row.Selected = true;
        }

        internal static void copySelectedDictations()
        {
            Trace.LogEnter("FunctionalityHandlers", "copySelectedDictations");
            copyOrMoveSelectedDictations(false);
        }

        internal static void moveSelectedDictations()
        {
            Trace.LogEnter("FunctionalityHandlers", "moveSelectedDictations");
            copyOrMoveSelectedDictations(true);
        }

        /// <summary>
        /// Copies or moves the selected dictations into a folder the user picks; dictations of the
        /// same name there are asked about one by one.
        /// </summary>
        private static void copyOrMoveSelectedDictations(bool bMove)
        {
            try
            {
                string[] fileSpecs = getSelectedDictationFileSpecs();
                if (fileSpecs.Length == 0)
                    return;

                string sText = bMove ? "Move the selected dictations to this folder:" : "Copy the selected dictations to this folder:";
                string sTargetFolder;
                // The dialog is disposed before copying starts; a cancel or an empty path ends the
                // command.
                using (var folderDialog = global::SpeechExec.Core.UI.WinForms.Dialogs.FolderDialogHelper.getFolderBrowserdialog(null, sText))
                {
                    if (!folderDialog.ShowDialog(DialogOwner) || string.IsNullOrWhiteSpace(folderDialog.SelectedPath))
                        return;
                    sTargetFolder = folderDialog.SelectedPath;
                }

                // Only a move stops playback; a copy leaves the source files in place.
                if (bMove)
                    PlayStopToggleHelper.stop();

                // One helper does both jobs; bMove chooses between moving and copying and picks
                // the progress caption.
                DictCopyHelper.copyDictations(sTargetFolder, fileSpecs, bMove, true, bMove ? "Moving dictations" : "Copying dictations");
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }

        /// <summary>
        /// Sets the state the user chooses on the selected dictations.
        /// </summary>
        internal static void changeSelectedDictationState()
        {
            Trace.LogEnter("FunctionalityHandlers", "changeSelectedDictationState");

            try
            {
                string[] fileSpecs = getSelectedDictationFileSpecs();
                if (fileSpecs.Length == 0)
                    return;

                // The dialog preselects the first selected dictation's state, or NEW when its
                // properties cannot be read.
                IDictationProperty first = DictContWrapper.getDictationPropertyObject(fileSpecs[0]);
                enDictationState newState;
                using (FrmChangeDictationState frm = new FrmChangeDictationState(first != null ? first.State : enDictationState.NEW))
                {
                    if (frm.ShowDialog(DialogOwner) != DialogResult.OK)
                        return;
                    newState = frm.SelectedState;
                }

                // Each locked dictation is reported and skipped; every other selected dictation
                // gets the chosen state.
                foreach (string sDictFileSpec in fileSpecs)
                {
                    if (!isUsedBySomeoneElse(sDictFileSpec))
                        WorkflowManager.setDictationState(sDictFileSpec, newState, false, null, false);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }

        /// <summary>
        /// Shows the selected dictation's properties; the changes made are saved on OK, once the
        /// mandatory ones are filled.
        /// </summary>
        internal static void showDictationPropertiesDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showDictationPropertiesDialog");

            try
            {
                string[] fileSpecs = getSelectedDictationFileSpecs();
                if (fileSpecs.Length == 0)
                    return;

                // Only the first selected dictation is shown, and
                // onOpenExistingDict_PropDlgButtonClick is passed along as the dialog callback.
                WorkflowManager.displayDictPropDlg(fileSpecs[0], onOpenExistingDict_PropDlgButtonClick);
                // Saving and refreshing happen only when the dialog was not canceled; unlike the
                // other commands, there is no refresh after an error.
                if (!DictContWrapper.DictPropUI.DialogCanceled)
                {
                    DictContWrapper.DictPropUI.SaveDictationProperties();
                    refreshDictationList();
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// The properties hotkey: the open player's dictation, else the selected one.
        /// </summary>
        internal static void ShowUiDependentDictationPropertiesDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowUiDependentDictationPropertiesDialog");

            // While the player window is visible, the hotkey acts on the player's dictation
            // through PlayRecController; otherwise it runs the menu functionality instead of
            // calling showDictationPropertiesDialog directly.
            if (PlayRecController.I.IsPlayerVisible)
                PlayRecController.I.OnProperties();
            else
                FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_DICT_PROPERTIES);
        }

        /// <summary>
        /// Keeps the properties dialog open while a property mandatory for the user's role is not
        /// filled in.
        /// </summary>
        internal static void validateRequiredDictPropsInDialog(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("FunctionalityHandlers", "validateRequiredDictPropsInDialog");

            // Without an edited property object nothing is checked, and the dialog is not kept
            // open.
            IDictationProperty edited = DictContWrapper.DictPropUI.EditedDictationProperty;
            if (edited != null && WorkflowManager.hasUnfilledMandatoryProperty(edited))
            {
                FormManager.MsgBox("Fill in all mandatory properties of the dictation.", WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows where the selected dictation stands in the delivery (received, waiting to be
        /// sent, sent) with its author, state, last change and last transfer error.
        /// </summary>
        internal static void showDeliveryInfoDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showDeliveryInfoDialog");

            try
            {
                string sDictFileSpec = getSingleSelectedDictationFileSpec();
                IDictationProperty dict = (sDictFileSpec != null) ? DictContWrapper.getDictationPropertyObject(sDictFileSpec) : null;
                // Nothing is shown without a single selected dictation, readable properties and a
                // DeliveryController instance.
                if (dict == null || DeliveryController.I == null)
                    return;

                // GetFullPath makes a relative spec absolute before its folder is compared with
                // the configured delivery folders.
                string sFolder = Path.GetDirectoryName(Path.GetFullPath(sDictFileSpec));
                // The outbox is tested first, then the sent folder, then the inbox; the first
                // match names the stage.
                string sWhere = DirectoryHelper.dirCompareByPath(sFolder, UserSettController.QuickAccess.USER_OUTBOX_PATH) ? "Waiting to be sent" :
                    DirectoryHelper.dirCompareByPath(sFolder, UserSettController.QuickAccess.USER_SENT_FOLDER_PATH) ? "Sent" :
                    DirectoryHelper.dirCompareByPath(sFolder, UserSettController.QuickAccess.USER_INBOX_PATH) ? "Received" : "Not in a delivery folder";

                // Each line is a label, a colon and a value, for example "Delivery: Sent" followed
                // by the author, state and last-modified lines, joined with line breaks.
                List<string> lines = new List<string>();
                lines.Add("Delivery: " + sWhere);
                lines.Add(DictContWrapper.AuthorDisplayText + ": " + dict.Author);
                lines.Add(DictContWrapper.StateDisplayText + ": " + DictContWrapper.getEnumText("Status", (int)dict.State));
                lines.Add(DictContWrapper.LastModifiedTimeDisplayText + ": " + dict.LastModificationDateTime);
                // The transfer-error line is added only when the dictation carries error text.
                if (!string.IsNullOrEmpty(dict.SELiveLastDictationErrorText))
                    lines.Add("Last transfer error: " + dict.SELiveLastDictationErrorText);

                DeliveryController.I.showDictationDeliveryPropDialog(sDictFileSpec, string.Join(Environment.NewLine, lines));
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Takes over the selected dictations another user has, after asking for each: they are
        /// unlocked and become the current user's.
        /// </summary>
        internal static void performTakeOverDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "performTakeOverDictation");

            try
            {
                foreach (string sDictFileSpec in getSelectedDictationFileSpecs())
                {
                    IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
                    // Dictations that are not locked for the current user, or whose properties
                    // cannot be read, are passed over without a question.
                    if (dict == null || !DictContWrapper.isLockedForCurrentUser(dict.Locked, dict.State, dict.LastUserName))
                        continue;

                    // Unlike isUsedBySomeoneElse, this message names the user who has the
                    // dictation, and the user can decline file by file.
                    if (FormManager.MsgBox(string.Format("The dictation {0} is in use by {1}. Do you want to take it over?", Path.GetFileName(sDictFileSpec), dict.LastUserName),
                        WLStrings.MESSAGE_TITLE_LOCKED_DICT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        continue;

                    // The lock is cleared and the last user set to the active author profile
                    // before saving, so the dictation now counts as the current user's.
                    dict.SetCustomProperty("Locked", false);
                    dict.LastUserName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
                    dict.SaveDictationProperties();
                    // After saving, the file's entry is removed from the properties controller's
                    // cache.
                    DictContWrapper.DictPropController.RemoveFromCache(sDictFileSpec);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }
    }
}
