/*
 * Copies or moves dictations one at a time on the calling thread and reports the outcome in a
 * FileOpThreadParam. The two shorter overloads send every source to one folder and pass fixed
 * defaults to the full overload. The full overload pairs sources with target folders by index,
 * carries the overwrite answer from one file to the next, and records each written copy and each
 * error by source file. Progress goes both to the parameter and to an optional small window, and
 * the errors are listed in one message box after that window is closed.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SpExec.WebDrive.Client;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Copies or moves several dictations, each through WorkflowManager.copyFile (with its
    /// overwrite question, whose "all" answers then hold for the rest), optionally showing the
    /// progress; errors are collected and shown at the end. A copy into a cloud folder is queued
    /// for upload.
    /// </summary>
    internal static partial class DictCopyHelper
    {
        internal static FileOpThreadParam copyDictations(string sDestFolder, string[] arrDictFileSpecs, bool bMoveFiles, bool bShowProgress)
        {
            return copyDictations(sDestFolder, arrDictFileSpecs, bMoveFiles, bShowProgress, "");
        }

        internal static FileOpThreadParam copyDictations(string sDestFolder, string[] arrDictFileSpecs, bool bMoveFiles, bool bShowProgress, string sProgressText)
        {
            // Each source gets the same folder; target folders are not created, the state is kept,
            // the list is refreshed one by one, and neither error reset nor content check is done.
            return copyDictations(arrDictFileSpecs, arrDictFileSpecs.Select(f => sDestFolder).ToArray(), bMoveFiles, enCopyDictationsCreateTargetFolders.NO,
                bShowProgress, sProgressText, false, enDictationState.UNKNOWN, enDictationRefreshMode.REFRESH_ONE_BY_ONE, false, false);
        }

        /// <summary>
        /// Copies (or moves) each source dictation into the folder at the same index. switchStateTo
        /// other than UNKNOWN/All becomes the copies' state; bResetErrorSignalling clears the copies'
        /// transfer error; bCheckFileContent compares the contents of dictations with equal names.
        /// No templates travel with dictations here, so bCopyTemplates changes nothing.
        /// </summary>
        internal static FileOpThreadParam copyDictations(string[] arrSourceFiles, string[] arrTargetFolders, bool bMoveFiles,
            enCopyDictationsCreateTargetFolders createTargetFolders, bool bShowProgress, string sProgressText, bool bCopyTemplates,
            enDictationState switchStateTo, enDictationRefreshMode refreshMode, bool bResetErrorSignalling, bool bCheckFileContent)
        {
            Trace.LogEnter("DictCopyHelper", "copyDictations", "{0}, {1}, {2}", arrSourceFiles.Length, bMoveFiles, switchStateTo);
            FileOpThreadParam param = new FileOpThreadParam();
            param.RunInNewThread = false;
            param.FileSpecs = arrSourceFiles;
            // arrTargetFolders needs at least as many entries as arrSourceFiles, or indexing it in
            // the loop throws IndexOutOfRangeException.
            param.UseFileSpecificDestFolders = true;
            param.FileSpecificDestFolders = arrTargetFolders;
            param.DeleteSourceFiles = bMoveFiles;
            param.CreateDestinationFolders = createTargetFolders;
            param.NewDictationState = switchStateTo;
            param.DictationRefreshMode = refreshMode;
            param.FilesInOperation = new NameValueCollection();

            Form progressForm = null;
            // Maximum equals the file count, so setting Value to i + 1 fills the bar on the last
            // file; with no window the bar is never shown.
            ProgressBar progressBar = new ProgressBar { Maximum = arrSourceFiles.Length, Width = 360 };
            if (bShowProgress && arrSourceFiles.Length > 0)
            {
                progressForm = new Form { Text = sProgressText, FormBorderStyle = FormBorderStyle.FixedToolWindow, AutoSize = true,
                    StartPosition = FormStartPosition.CenterScreen, ControlBox = false };
                progressForm.Controls.Add(progressBar);
                progressForm.Show();
            }
            try
            {
                // Starts at NO, then takes each result's AlwaysOverwriteExistingDestination, so an
                // "all" answer given for one file is passed to the calls for the files after it.
                enFileOpDialogResult answer = enFileOpDialogResult.NO;
                for (int i = 0; i < arrSourceFiles.Length; i++)
                {
                    string sSource = arrSourceFiles[i];
                    if (createTargetFolders == enCopyDictationsCreateTargetFolders.YES)
                        Directory.CreateDirectory(arrTargetFolders[i]);
                    FileOperationResult result = WorkflowManager.copyFile(sSource, arrTargetFolders[i], bCheckFileContent, bMoveFiles, answer,
                        arrSourceFiles.Length > 1, false, switchStateTo, refreshMode);
                    answer = result.AlwaysOverwriteExistingDestination;
                    // On abort the loop stops before the progress report; copies made so far stay
                    // in FilesInOperation and in their folders.
                    if (result.UserAborted)
                    {
                        param.UserAborted = true;
                        break;
                    }
                    if (result.LastException != null)
                        param.ErrorMessageList[sSource] = ErrorHelper.ErrorString(result.LastException);
                    // Only a file that was actually written is recorded, reset or queued; a
                    // skipped or failed file is not.
                    if (result.OperationHappened && result.DestinationFileInfo != null)
                    {
                        string sDest = result.DestinationFileInfo.FullName;
                        param.FilesInOperation.Add(sSource, sDest);
                        if (bResetErrorSignalling)
                        {
                            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sDest);
                            dict.SELiveLastDictationErrorCode = 0;
                            dict.SELiveLastDictationErrorText = "";
                            dict.SaveDictationProperties();
                        }
                        // A copy into a cloud folder goes to the service through the upload queue.
                        if (ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(sDest) &&
                            (param.ActionToPerformBeforeAddingToUploadQueue == null || param.ActionToPerformBeforeAddingToUploadQueue(sSource, sDest)))
                            WebDriveQueueUploader.I.Enqueue(sDest);
                    }
                    // Integer percent of files done: with 3 files, i = 0, 1, 2 gives 33, 66 and
                    // 100.
                    param.OnProgress(Path.GetFileName(sSource), (i + 1) * 100 / arrSourceFiles.Length);
                    if (progressForm != null)
                    {
                        progressBar.Value = i + 1;
                        // The loop runs on the calling thread, so DoEvents lets the progress
                        // window repaint between files.
                        Application.DoEvents();
                    }
                }
            }
            finally
            {
                // The window is disposed even when a copy throws, so it never stays open.
                if (progressForm != null)
                    progressForm.Dispose();
            }
            // One line per failed file, "name: message", shown after the progress window is gone.
            if (param.ShowErrorMessages && param.ErrorMessageList.Count > 0)
                FormManager.MsgBox(string.Join("\n", param.ErrorMessageList.Select(kv => Path.GetFileName(kv.Key) + ": " + kv.Value)),
                    WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The caller gets the abort flag, the errors and the source-to-destination pairs of
            // the copies made.
            return param;
        }
    }
}
