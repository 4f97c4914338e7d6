using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The File menu: open (transcribe) the selected or the next dictation, import, speech
    /// recognition, receive now, local work, and hiding, minimizing and closing the program.
    /// Also the helpers the handlers share: the main window and the selected dictations.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// The answer to the question whether a read-only dictation's attribute may be removed.
        /// </summary>
        internal sealed class ReadOnlyFlagQueryResult
        {
            internal bool UserCanceled;
        }

        private static FrmWorkListMain WLMainForm
        {
            get { return FormManager.I.WLMain; }
        }

        private static IWin32Window DialogOwner
        {
            get { return (IWin32Window)FormManager.I.TopMostForm; }
        }

        /// <summary>
        /// The dictations selected in the active grid.
        /// </summary>
        private static string[] getSelectedDictationFileSpecs()
        {
            return GridDragDropController.getSelectedFileSpecs(MainGridController.ActiveGrid);
        }

        /// <summary>
        /// The one dictation selected in the active grid; null when none or several are selected.
        /// </summary>
        private static string getSingleSelectedDictationFileSpec()
        {
            string[] fileSpecs = getSelectedDictationFileSpecs();
            return (fileSpecs.Length == 1) ? fileSpecs[0] : null;
        }

        /// <summary>
        /// Shows the selected folder's dictations again after they were changed.
        /// </summary>
        private static void refreshDictationList()
        {
            if (WLMainForm != null)
                WLMainForm.refreshTreeNodeRelatedDictationElements(true, null);
        }

        /// <summary>
        /// Asks whether a read-only dictation may be made writable and, on yes, clears the
        /// attribute of its files. A dictation that is not read-only passes without a question.
        /// </summary>
        internal static ReadOnlyFlagQueryResult showRemoveReadOnlyFlagOfDictation(string sDictFileSpec, string sQuestion)
        {
            Trace.LogEnter("FunctionalityHandlers", "showRemoveReadOnlyFlagOfDictation", "{0}", sDictFileSpec);

            ReadOnlyFlagQueryResult result = new ReadOnlyFlagQueryResult();
            if (!WorkflowManager.isDictationReadOnly(sDictFileSpec))
                return result;

            if (FormManager.MsgBox(sQuestion, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                DictContWrapper.clearReadOnlyDictationFlagSafe(sDictFileSpec);
            else
                result.UserCanceled = true;

            return result;
        }

        /// <summary>
        /// Opens the dictation selected in the active grid (File, Transcribe; toolbar).
        /// </summary>
        internal static void processExistingDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "processExistingDictation");

            string sDictFileSpec = getSingleSelectedDictationFileSpec();
            if (sDictFileSpec != null)
                processExistingDictation(sDictFileSpec, null, false, true);
        }

        /// <summary>
        /// Opens the dictation (e.g. one recovered after a crash).
        /// </summary>
        internal static void processExistingDictation(string sDictFileSpec)
        {
            processExistingDictation(sDictFileSpec, null, false, true);
        }

        /// <summary>
        /// Opens the next dictation to transcribe: of the dictations the authors finished (or that
        /// were sent back) in the visible inbox and pending folders and in the cloud's to-do folders
        /// (the folders the new-dictation notification counts), the one of the highest priority,
        /// the oldest first.
        /// </summary>
        internal static void startNextTranscription()
        {
            Trace.LogEnter("FunctionalityHandlers", "startNextTranscription");

            try
            {
                IEnumerable<IDictationProperty> cloud = (ReceivedItemsNotifier.getWebDriveToDoFolders() ?? new string[0]).Where(Directory.Exists)
                    .SelectMany(f => DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(f, false, false, true).DictationProperties);
                IDictationProperty next = UserSettController.I.getFolderItems(FolderType.INBOX_FOLDER).Concat(UserSettController.I.getFolderItems(FolderType.TRAN_PENDING_FOLDER))
                    .Where(f => f.Visible && Directory.Exists(f.Path))
                    .SelectMany(f => DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(f.Path, f.ShowSubfolderContentsInFileList, false, false).DictationProperties)
                    .Concat(cloud)
                    .Where(d => (d.State == enDictationState.READY || d.State == enDictationState.Redispatched) && WorkflowManager.isDictationProcessable(d))
                    .OrderByDescending(d => d.Priority).ThenBy(d => d.CreationDateTime)
                    .FirstOrDefault();

                if (next == null)
                {
                    FormManager.MsgBox("There is no dictation to transcribe.", WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    return;
                }

                processExistingDictation(next.DictationFileName, next, true, true);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Copies sound files chosen by the user into the folder the grid shows (the inbox when
        /// that folder takes no dictations).
        /// </summary>
        internal static void showImportDictationDialog()
        {
            Trace.LogEnter("FunctionalityHandlers", "showImportDictationDialog");

            try
            {
                string[] files;
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    string patterns = string.Join(";", ExtensionConstants.MediaExtensions.Select(e => "*" + e));
                    dlg.Filter = "Dictations (" + patterns + ")|" + patterns;
                    dlg.Multiselect = true;
                    if (dlg.ShowDialog(DialogOwner) != DialogResult.OK)
                        return;
                    files = dlg.FileNames;
                }

                string targetFolder = CopyPasteController.I.PasteTargetFolder ?? UserSettController.QuickAccess.USER_INBOX_PATH;
                DictCopyHelper.copyDictations(targetFolder, files, false, true, "Importing dictations");
                refreshDictationList();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Hands the selected dictations to the speech recognition engine: they wait for deferred
        /// recognition. Dictations another user has are left out.
        /// </summary>
        internal static void sendSelectedDictationsToSR()
        {
            Trace.LogEnter("FunctionalityHandlers", "sendSelectedDictationsToSR");

            try
            {
                foreach (string sDictFileSpec in getSelectedDictationFileSpecs())
                {
                    if (DictContWrapper.isDictPropEditableByUser(sDictFileSpec))
                        WorkflowManager.setDictationState(sDictFileSpec, enDictationState.DEF_RECOGNIZING, false, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, false);
                }
                refreshDictationList();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Receives now: starts a delivery session with its progress window (one already running
        /// only shows its window).
        /// </summary>
        internal static void sendNow()
        {
            Trace.LogEnter("FunctionalityHandlers", "sendNow");

            try
            {
                if (DeliveryController.I != null)
                    DeliveryController.I.start();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Moves the dictations left in the local work folder to the worklist's folders.
        /// </summary>
        internal static void performLocalWorkSynchronize()
        {
            Trace.LogEnter("FunctionalityHandlers", "performLocalWorkSynchronize");

            try
            {
                LocalWorkSyncHelper.Synchronize(SynchronizationType.AskBeforeMovingDictations);
                refreshDictationList();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void minimizeApplication()
        {
            Trace.LogEnter("FunctionalityHandlers", "minimizeApplication");
            WLMainForm.minimizeApplication();
        }

        /// <summary>
        /// Hides the worklist to the notification area; the program keeps running.
        /// </summary>
        internal static void hideApplication()
        {
            Trace.LogEnter("FunctionalityHandlers", "hideApplication");
            WLMainForm.minimizeApplicationToTray();
        }

        /// <summary>
        /// Shows the worklist (or the open player) in front.
        /// </summary>
        internal static void activateApplication()
        {
            Trace.LogEnter("FunctionalityHandlers", "activateApplication");
            WLMainForm.activateWindow();
        }

        /// <summary>
        /// Closes the main window, which ends the program once the user has confirmed any running
        /// delivery or upload.
        /// </summary>
        internal static void exitApplication()
        {
            Trace.LogEnter("FunctionalityHandlers", "exitApplication");
            WLMainForm.Close();
        }
    }
}
