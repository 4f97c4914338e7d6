using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Analytics;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Shared;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs;
using Zentevik.GALNENIA.SpeechExec.PropertyControls;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Common.Utility.Exceptions;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;
using Zentevik.GALNENIA.SpeechExec.DictPropUI;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.DictPropHelpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.Workflow;

using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;

using SpExec.Controls.Wpf.Common.ViewModels;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Workflow
{
    /// <summary>
    /// All members are static, so every flag, the lock object and the shared path below are common
    /// to every caller in the process; a new run sees whatever the previous run left behind until
    /// it resets them.
    /// </summary>
    public static class WorkflowManager
    {
        /// <summary>
        /// Raised just before and just after each overwrite or rename dialog shown by
        /// innerCopyFile, always as a pair because the closing call sits in a finally block.
        /// Subscribers get a null sender and EventArgs.Empty, since there is no instance to pass.
        /// </summary>
        internal static event EventHandler OverwriteDictationDialogOpened;
        internal static event EventHandler OverwriteDictationDialogClosed;

        private static bool m_bNewDictCanceled = true;
        private static bool m_bNewDictSuspended = false;
        /// <summary>
        /// When true, SaveCustomDictationProperties skips the Priority value from the view model
        /// and saveAudioRelatedDictationProperties forces the saved priority to 8.
        /// processExistingDictationInner resets it to false together with
        /// m_bExistingDictPriorityClicked at the start of each run.
        /// </summary>
        private static bool m_bNewDictPriorityClicked = false;
        private static bool m_bExistingDictPriorityClicked = false;
        /// <summary>
        /// Set by the property dialog handlers whenever a button other than OK closes the before-
        /// or after-processing dialog; both flags are cleared at the start of each
        /// existing-dictation run.
        /// </summary>
        private static bool m_bPreProcExistingDialogCanceled = false;
        private static bool m_bPostProcExistingDialogCanceled = false;
        /// <summary>
        /// Outcome flag of the current run: cleared at the start of processExistingDictationInner,
        /// set by the close handler, a canceled password, an M4A recording attempt, an action
        /// without a player or an M4A conversion failure, and cleared again by the finish and
        /// suspend handlers. Once the player returns, true sends the run down the restore path that
        /// puts back the previous state instead of finishing.
        /// </summary>
        private static bool m_bProcExistingCanceled = true;
        /// <summary>
        /// Set to true only by the suspend handler; it makes the run pick a pausing state and keep
        /// the dictation in its current folder instead of moving it to the finished folder.
        /// </summary>
        private static bool m_bProcExistingSuspended = false;
        /// <summary>
        /// Re-entry guard read by processExistingDictation; it is set for the whole inner run and
        /// reset in a finally block, so an exception cannot leave it at true.
        /// </summary>
        private static bool m_bIsDictationRunning = false;
        /// <summary>
        /// Lock taken around the main body of processExistingDictationInner after the early
        /// workflow checks, so two runs cannot interleave their state changes and copies.
        /// </summary>
        private static object m_SyncRoot = new object();
        /// <summary>
        /// XML file of the working copy, set only while the recorder or player is open; the finish
        /// and suspend handlers use it to know which properties file to update, and it is cleared
        /// in a finally block once the player returns.
        /// </summary>
        private static string m_sTmpDictXMLFullFileSpec = "";
        private static string[] _displayedProperties = null;
        private static DictationPropertiesVM _dictPropsVM = null;
        private static ProcessingFileInfo _processingFileInfo = new ProcessingFileInfo();
        private static bool IsDictationRunning 
        {
            get { return m_bIsDictationRunning; }
            set { m_bIsDictationRunning = value; }
        }

        /// <summary>
        /// Runs once before the first use of any member and hands the property value formatter the
        /// localized yes and no texts, so boolean property values are displayed with them.
        /// </summary>
        static WorkflowManager()
        {
            PropertyCollectionValueFormatter.I.Initialize(new PropertyValueFormatter(
                Zentevik.GALNENIA.SpeechExec.Common.Resources.CommonStrings.BOOL_YES,
                Zentevik.GALNENIA.SpeechExec.Common.Resources.CommonStrings.BOOL_NO
                ));
        }

        #region Copy/Move/Delete

        /// <summary>
        /// Copies the file. It doesn't move the companion XML files, instruction file
        /// nor the attachments. Internally it moves only the existing files.
        /// </summary>
        /// <param name="sSourceDict">	Source url to the XML of the dictation.</param>
        /// <param name="sDestDir">		Destination directory.</param>
        /// <param name="bPerformDictationEqualityCheck">		Decides whether to perform an equality check between the dictations.</param>
        /// <param name="bDeleteSourceFile">		If true, deletes the source file.</param>
        /// <param name="bMultipleFiles">		If true, the operation is part of a big one, i.e. during a drag / drop, some items might be selected, and therefore we are not allowed to cancel the
        ///                                     operation completely. This is used when multiple copy is asked.</param>
        /// <returns>Returns true if the operation is successful, otherwise false.</returns>
        /// <remarks>Uses the InnerCopy method for the operation.</remarks>
        internal static Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult copyFile(string sSourceDict, string sDestDir, bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile, enFileOpDialogResult AlwaysOverwriteExistingDestination, bool bMultipleFiles)
        {
            // Convenience overload: no auto-dismiss, UNKNOWN as the new state so the copy keeps
            // its state, and one-by-one refresh, which is also the only mode in which
            // innerCopyFile deletes the source when bDeleteSourceFile is set.
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}", sSourceDict, sDestDir, bPerformDictationEqualityCheck, bDeleteSourceFile, bMultipleFiles);
            return copyFile(sSourceDict, sDestDir, bPerformDictationEqualityCheck, bDeleteSourceFile, AlwaysOverwriteExistingDestination, bMultipleFiles,
                false, enDictationState.UNKNOWN, Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode.REFRESH_ONE_BY_ONE);
        }

        internal static Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult copyFile(string sSourceDict, string sDestDir, bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile, enFileOpDialogResult AlwaysOverwriteExistingDestination, bool bMultipleFiles, enDictationState newDictationState)
        {
            // Same defaults as the overload above, but passes the caller's state, which
            // innerCopyFile writes into the copy after copying whenever it is not UNKNOWN.
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}", sSourceDict, sDestDir, bPerformDictationEqualityCheck, bDeleteSourceFile, bMultipleFiles);
            return copyFile(sSourceDict, sDestDir, bPerformDictationEqualityCheck, bDeleteSourceFile, AlwaysOverwriteExistingDestination, bMultipleFiles,
                false, newDictationState, Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode.REFRESH_ONE_BY_ONE);
        }

        /// <param name="bAutoDismiss">Automatically dismiss the File Operation User Dialog box after some displayed seconds or not (false).</param>
        /// <param name="newDictationState">Sets the dictation state to this after copy if the parameter is valid (other than UNKNOWN).</param>
        /// <param name="enDictRefreshMode">refresh dictation entry only if is number</param>
        internal static Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult copyFile(string sSourceDict, string sDestDir, bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile, enFileOpDialogResult AlwaysOverwriteExistingDestination, bool bMultipleFiles, bool bAutoDismiss, enDictationState newDictationState,
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode enDictRefreshMode)
        {
            Trace.LogEnter("WorkflowManager", "copyFile", "{0}, {1}, {2}, {3}, {4}, {5}", sSourceDict, sDestDir, bPerformDictationEqualityCheck, bDeleteSourceFile, bMultipleFiles, bAutoDismiss);
            // The result starts as not-happened; a missing source or an unreachable destination
            // folder is reported through LastException with a localized message and returned
            // without throwing and without touching any file.
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult result = new Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult(false);

            FileInfo fiSource = new FileInfo(sSourceDict);
            if (!fiSource.Exists)
            {
                result.LastException = new FileCopyException(
                    string.Format("Source file doesn't exist. ({0})", sSourceDict),
                    Common.Resources.CommonErrorStrings.ERROR_SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST + "\n(" + sSourceDict + ")");
                return result;
            }

            DirectoryInfo diDestDir = new DirectoryInfo(sDestDir);
            if (!diDestDir.Exists)
            {
                result.LastException = new FileCopyException(
                    string.Format("Destination directory is inaccessible. ({0})", sDestDir),
                    Common.Resources.CommonErrorStrings.ERROR_DEST_DIR_INACCESSIBLE_OR_NOT_EXIST + "\n(" + sDestDir + ")");
                return result;
            }

            // The destination keeps the source file name, e.g. source "C:\In\rec.dss" and folder
            // "D:\Out" give "D:\Out\rec.dss"; addMissingBackslash supplies the separator when the
            // folder path lacks one.
            FileInfo fiDest = new FileInfo(diDestDir.FullName.addMissingBackslash() + fiSource.Name);

            return innerCopyFile(fiSource, fiDest, bPerformDictationEqualityCheck, bDeleteSourceFile, AlwaysOverwriteExistingDestination,
                bMultipleFiles, bAutoDismiss, newDictationState, enDictRefreshMode);
        }

        /// <summary>
        /// This method checks if the Dictations given by their relative FileInfos are identical.
        /// They are identical if they have same author, same creation date and same length
        /// </summary>
        /// <param name="dictSource">Source dictation</param>
        /// <param name="dictDest">Destination dictation</param>
        /// <returns></returns>
        private static bool checkDictationsIdentical(IDictationProperty dictSource, IDictationProperty dictDest)
        {
            Trace.LogEnter("WorkflowManager", "checkDictationsIdentical");
            // A missing property object on either side means the dictations are treated as
            // different, which later forces a copy or a conflict decision rather than a skip.
            if (dictSource == null)
                return false;

            if (dictDest == null)
                return false;

            // Authors are compared case-insensitively, creation times only to the whole second and
            // lengths exactly; e.g. creation times 10:00:00.2 and 10:00:00.9 count as equal, while
            // 10:00:00.9 and 10:00:01.1 do not.
            return (
                (dictSource.Author.ToLower() == dictDest.Author.ToLower()) &&
                ((getDictationCreationTimesInSeconds(dictSource.CreationDateTime) == getDictationCreationTimesInSeconds(dictDest.CreationDateTime))) &&
                (dictSource.DictationLength == dictDest.DictationLength)
                );
        }

        private static bool checkDictationsIdenticalByContent(string fileSource, string fileDest)
        {
            Trace.LogEnter("WorkflowManager", "checkDictationsIdenticalByContent", "{0}, {1}", fileSource, fileDest);
            // Byte-level comparison through DirectoryHelper; innerCopyFile reaches it only after
            // the cheaper property comparison matched, because && stops at the first false
            // operand.
            return DirectoryHelper.fileCompareByContent(fileSource, fileDest, true);
        }

        /// <summary>
        /// Generates information for the overwrite dictation dialog box.
        /// </summary>
        /// <param name="sFullFileName"></param>
        /// <param name="dictPropInfo"></param>
        /// <returns></returns>
        private static string getDictationOverwriteDlgInfo(string sFullFileName, IDictationProperty dictPropInfo)
        {
            Trace.LogEnter("WorkflowManager", "getDictationOverwriteDlgInfo", "{0}", sFullFileName);
            // Web-drive paths are shown as file name plus the account's top node label instead of
            // the local path, e.g. "rec.dss (label)".
            if (ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(sFullFileName))
            {
                sFullFileName = string.Format("{0} ({1})", Path.GetFileName(sFullFileName),
                    FolderTreeController.SpeechLiveTopNodeWithAccountName);
            }
            string sInfo = WLStrings.DBCOL_NAME_WL_FILENAME + ": " + sFullFileName;
            // Without properties the dialog text is just the file name line; with them, author,
            // localized state name and last modification time follow on separate lines, and an
            // empty date is shown as blank.
            if (dictPropInfo != null)
            {
                sInfo = sInfo + "\n" +
                    DictContWrapper.AuthorDisplayText + ": " + dictPropInfo.Author + "\n" +
                    DictContWrapper.StateDisplayText + ": " + DictContWrapper.getEnumText("Status", (int)dictPropInfo.State) + "\n" +
                    DictContWrapper.LastModifiedTimeDisplayText + ": " + (dictPropInfo.LastModificationDateTime.isEmptyDate() ? "" : dictPropInfo.LastModificationDateTime.dateTimeToDisplayedDateTimeString());
            }
            return sInfo;
        }

        /// <summary>
        /// Called from IsDictationIdentical function to get number of seconds from a dictation DateTime 
        /// </summary>
        /// <param name="date">Dictation DateTime </param>
        private static long getDictationCreationTimesInSeconds(DateTime date)
        {
            Trace.LogEnter("WorkflowManager", "getDictationCreationTimesInSeconds", "{0}", date);
            // Integer division drops the sub-second part: TicksPerSecond is 10,000,000, so
            // 635,000,000,123 ticks become 63,500 seconds, and any two times within the same
            // second give the same number.
            return (date.Ticks / TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Decides whether the source may be copied to fiDest and under which name, then copies it.
        /// When the destination already holds a same-named dictation, the auto-resolve setting, a
        /// rename prompt, an overwrite dialog or an earlier yes-to-all or no-to-all answer decides;
        /// identical dictations may still get only their newer properties XML. A full copy first
        /// moves the existing destination into a unique temp folder so it can be moved back if the
        /// copy fails or ends in a pausing state. Errors are returned in the result, not thrown.
        /// </summary>
        private static Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult innerCopyFile(FileInfo fiSource, FileInfo fiDest, bool bPerformDictationEqualityCheck,
            bool bDeleteSourceFile, enFileOpDialogResult AlwaysOverwriteExistingDestination, bool bMultipleFiles, bool bAutoDismiss, enDictationState newDictationState,
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode enDictRefreshMode)
        {
            Trace.LogEnter("WorkflowManager", "innerCopyFile", "{0}, {1}, {2}, {3}", bPerformDictationEqualityCheck, bDeleteSourceFile, bMultipleFiles, bAutoDismiss);
            bool bDestExists = false;
            bool bWebDriveDestXmlOnly = false;
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult result = new Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult(false);
            // Carries the caller's all-files answer forward even when no dialog appears, so a
            // batch caller can pass the returned value into its next call; a shown dialog replaces
            // it with the new answer.
            result.AlwaysOverwriteExistingDestination = AlwaysOverwriteExistingDestination;

            // Keeps the destination as first computed, because fiDest may later point to a
            // generated name, the destination XML or a user-chosen name; the rename prompt of the
            // properties-only case and its list refresh use this first path.
            FileInfo fiFinalDest = new FileInfo(fiDest.FullName);

            // Set only when the newer properties XML of an identical dictation is to be copied
            // alone; together with bAlreadyDisplayed it selects the XML-only copy further down.
            FileInfo fiNewPropAndXmlWithSameName = null;
            //If source and destination is the same, then do nothing
            if (fiSource.FullName.ToLower() == fiDest.FullName.ToLower())
                return result;
            //if dictation comes from other user and has the same name as my dictation I CANT overwrite in these folders!
            if (string.Compare(fiSource.Name, fiDest.Name, true) == 0)
            {
                bDestExists = fiDest.Exists;
                if (!bDestExists)
                {
                    // A web-drive destination may exist only as its properties file, so
                    // "<name>.xml" counts as an existing destination and marks the XML-only case,
                    // where the later code reads the destination properties from the XML path.
                    bDestExists = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(fiDest.FullName) &&
                        DirectoryHelper.CommonFastFileExists(fiDest.FullName + ".xml");
                    if (bDestExists)
                        bWebDriveDestXmlOnly = true;
                }
                else
                    if (new WebDriveHelper().IsDictationWebDrivenAndOnlyItsXmlExists(fiDest.FullName))
                        bWebDriveDestXmlOnly = true;
            }

            // bCopyNeeded decides whether anything is written; bAlreadyDisplayed, when it stays
            // true, makes the copy step copy only fiNewPropAndXmlWithSameName onto fiDest instead
            // of the whole dictation.
            bool bAlreadyDisplayed = false, bCopyNeeded = false;
            if (bDestExists)
            {
                //Do not copy dictations
                //However if the properties were changed then we can use the NEW properties file for copying only, that is it should be copied to the
                //destination and overwritten
                IDictationProperty fiSourceProp = DictContWrapper.getDictationPropertyObject(fiSource.FullName, true);
                // For an XML-only destination the properties are read from the XML path, adding
                // ".xml" unless fiDest already ends with it.
                IDictationProperty fiDestProp = DictContWrapper.getDictationPropertyObject(
                    bWebDriveDestXmlOnly ? (fiDest.FullName.EndsWith(".xml") ? fiDest.FullName : fiDest.FullName + ".xml") :
                    fiDest.FullName, true);

                string strSrc = getDictationOverwriteDlgInfo(fiSource.FullName, fiSourceProp);
                string strDst = getDictationOverwriteDlgInfo(fiDest.FullName, fiDestProp);

                // check if new dictation identical with the old one
                bool bItsSameDict = !bWebDriveDestXmlOnly &&
                    checkDictationsIdentical(fiSourceProp, fiDestProp) &&
                    checkDictationsIdenticalByContent(fiSource.FullName, fiDest.FullName);

                // With auto-resolve on, no overwrite question is asked: different dictations are
                // copied under a new unique name, and identical ones at most update the
                // destination XML.
                if (UserSettController.QuickAccess.WL_AutoResolveFilenameConflicts)
                {
                    bCopyNeeded = true;
                    if (!bItsSameDict)
                    {
                        string generatedDestFile = "";
                        // The counter is inserted before the extension, e.g. "D:\Out\rec.dss"
                        // gives base "D:\Out\rec" and ext ".dss". In the XML-only case the inner
                        // extension of the base is moved into ext as well, so the counter lands
                        // before both extensions.
                        string dictBase = DirectoryHelper.getFullFileNameWithoutExtension(fiDest.FullName);
                        string ext = DirectoryHelper.getFileExtension(fiDest.FullName, true);
                        if (bWebDriveDestXmlOnly)
                        {
                            ext = DirectoryHelper.getFileExtension(dictBase, true) + ext;
                            dictBase = DirectoryHelper.getFullFileNameWithoutExtension(dictBase);
                        }
                        //We want to proceed with a unique dictation name
                        for (int iCounter = 2; iCounter < 10000; ++iCounter)
                        {
                            generatedDestFile = dictBase + "_" + generatePaddedCounterString(4, iCounter) + ext;
                            if (!DirectoryHelper.CommonFastFileExists(generatedDestFile) &&
                                ((generatedDestFile.EndsWith(".xml", true, null)) ||
                                 !DirectoryHelper.CommonFastFileExists(generatedDestFile + ".xml")))
                            {
                                fiDest = new FileInfo(generatedDestFile);
                                break;
                            }
                        }
                    }
                    else if (DirectoryHelper.CommonFastFileExists(fiSourceProp.XMLFileName))
                    {
                        // Identical dictation with a source XML: a strictly newer source XML
                        // replaces the destination XML, an older or equally old one means nothing
                        // is copied, and a missing destination XML is created next to the
                        // destination audio as "<audio>.xml".
                        FileInfo fiSrcTmp = new FileInfo(fiSourceProp.XMLFileName);
                        if (DirectoryHelper.CommonFastFileExists(fiDestProp.XMLFileName))
                        {
                            FileInfo fiDstTmp = new FileInfo(fiDestProp.XMLFileName);
                            if (fiSrcTmp.LastWriteTime > fiDstTmp.LastWriteTime)
                            {
                                fiNewPropAndXmlWithSameName = fiSrcTmp;
                                fiDest = fiDstTmp;
                                bAlreadyDisplayed = true;
                            }
                            else
                            {
                                bCopyNeeded = false;
                            }
                        }
                        else
                        {
                            fiNewPropAndXmlWithSameName = fiSrcTmp;
                            fiDest = new FileInfo(fiDestProp.DictationFileName + ".xml");
                            bAlreadyDisplayed = true;
                        }

                        //If destination file is locked, then ask and suggest a new name
                        if (bAlreadyDisplayed )
                        {
                            // Before writing only the XML, a web-drive destination or one locked
                            // for the current user turns into a rename prompt on the first
                            // computed path; bAlreadyDisplayed is cleared, so an accepted new name
                            // receives a full dictation copy instead of the XML alone.
                            bool webdrive = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(fiFinalDest.FullName);
                            if(webdrive || DictContWrapper.isLockedForCurrentUser(fiDestProp.Locked, fiDestProp.State, fiDestProp.LastUserName) == true)
                            {
                                bAlreadyDisplayed = false;
                                string newDictName = null;
                                try
                                {
                                    // The opened and closed events bracket the modal prompt, and
                                    // the finally block raises the closed event even if the prompt
                                    // throws.
                                    fireOverwriteDictationDialogOpenedEvent();
                                    newDictName = DictRenameHelper.ShowChooseNewDictationName(fiFinalDest.FullName);
                                }
                                finally
                                {
                                    fireOverwriteDictationDialogClosedEvent();
                                }
                                
                                // An empty or null name from the prompt means the user declined,
                                // so nothing is copied and the result stays not-happened.
                                bCopyNeeded = string.IsNullOrEmpty(newDictName) == false;
                                if(bCopyNeeded)
                                    fiDest = new FileInfo(newDictName);
                            }
                        }
                    }
                    
                }
                else
                {
                    // Without auto-resolve, different dictations always need a decision; identical
                    // ones are copied only when the source XML exists and the destination XML is
                    // missing or older by last write time.
                    bCopyNeeded = (!bItsSameDict);
                    if (bCopyNeeded == false)
                    {
                        //Check date of XML property file and see if it is newer then already existed
                        if (DirectoryHelper.CommonFastFileExists(fiSourceProp.XMLFileName))
                        {
                            if (DirectoryHelper.CommonFastFileExists(fiDestProp.XMLFileName))
                            {
                                FileInfo fiSrcTmp = new FileInfo(fiSourceProp.XMLFileName);
                                FileInfo fiDstTmp = new FileInfo(fiDestProp.XMLFileName);
                                if (fiSrcTmp.LastWriteTime > fiDstTmp.LastWriteTime)
                                    bCopyNeeded = true;
                            }
                            else
                                bCopyNeeded = true;
                        }
                    }

                    //Copy the file if not identical
                    if (bCopyNeeded)
                    {

                        //If destination file is locked, then ask and suggest a new name
                        bool webdrive = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(fiDest.FullName);
                        // A web-drive or locked destination is never overwritten after a yes/no
                        // question; the user is asked for another name instead. Otherwise an
                        // earlier YES_ALL or NO_ALL answer skips the dialog: YES_ALL copies and
                        // NO_ALL does not.
                        if (webdrive || DictContWrapper.isLockedForCurrentUser(fiDestProp.Locked, fiDestProp.State, fiDestProp.LastUserName))
                        {
                            string newDictName = null;
                            try
                            {
                                fireOverwriteDictationDialogOpenedEvent();
                                newDictName = DictRenameHelper.ShowChooseNewDictationName(fiDest.FullName);
                            }
                            finally
                            {
                                fireOverwriteDictationDialogClosedEvent();
                            }

                            bCopyNeeded = string.IsNullOrEmpty(newDictName) == false;
                            if (bCopyNeeded)
                                fiDest = new FileInfo(newDictName);

                        }
                        else if (AlwaysOverwriteExistingDestination != enFileOpDialogResult.NO_ALL
                            && AlwaysOverwriteExistingDestination != enFileOpDialogResult.YES_ALL)
                        {

                            //Show dialog here
                            enFileOpDialogResult fileOpResult = enFileOpDialogResult.CANCEL;
                            // The overwrite dialog is created and shown in the worklist UI thread.
                            // Yes-to-all, No-to-all and Cancel are offered only for multi-file
                            // operations; with bAutoDismiss the form gets an AutoDismissTime of 5.
                            using (FrmFileOpDlgBase frmDlg = FormManager.I.WLMain.createFileOpDlgFormInWLThread())
                            {
                                if (bAutoDismiss)
                                    frmDlg.AutoDismissTime = 5;
                                frmDlg.Text = WLStrings.MESSAGE_TITLE_OVERWRITE_DICT_GENERIC;
                                frmDlg.DialogMessageText = string.Format(WLStrings.MESSAGE_CONFIRM_OVERWRITE_DICT_X_WITH_DICT_Y,
                                    strDst + "\n",
                                    strSrc + "\n");
                                frmDlg.YesNoAllButtonsVisible = bMultipleFiles;
                                frmDlg.CancelButtonVisible = bMultipleFiles;

                                try
                                {
                                    fireOverwriteDictationDialogOpenedEvent();
                                    WorklistMainClass.I.NormalMainForm.showModalFormInWLThread(frmDlg);
                                }
                                finally
                                {
                                    fireOverwriteDictationDialogClosedEvent();
                                }
                                fileOpResult = frmDlg.FileOpDialogResult;

                                // YES and YES_ALL copy; the answer is handed back so the caller
                                // can pass YES_ALL or NO_ALL into the next file, and CANCEL sets
                                // UserAborted so a batch can stop.
                                bCopyNeeded = ((fileOpResult == enFileOpDialogResult.YES) || (fileOpResult == enFileOpDialogResult.YES_ALL));
                                result.AlwaysOverwriteExistingDestination = fileOpResult;
                                result.UserAborted = (fileOpResult == enFileOpDialogResult.CANCEL);
                            }
                        }
                        else bCopyNeeded = ((AlwaysOverwriteExistingDestination == enFileOpDialogResult.YES) ||
                            (AlwaysOverwriteExistingDestination == enFileOpDialogResult.YES_ALL));
                    }
                }
            }
            else
                // if it doesn't exist already in destination folder, copy it
                bCopyNeeded = true;

            
            if (bCopyNeeded)
            {
                try
                {
                    // A generated or user-chosen name can coincide with the source path, so the
                    // self-copy check is repeated before any file is written.
                    if (fiSource.FullName.ToLower() != fiDest.FullName.ToLower())
                    {
                        bool failAfterMoveSourceCopy = false;
                        if (bAlreadyDisplayed && fiNewPropAndXmlWithSameName != null)
                        {
                            // Properties-only copy: the newer source XML is copied onto the
                            // destination XML, and in one-by-one mode the list entry of the first
                            // computed destination is refreshed.
                            DirectoryHelper.copyFile(fiNewPropAndXmlWithSameName.FullName, fiDest.FullName);
                            if (enDictRefreshMode == Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                            {
                                Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement.FolderDSManager.I.refreshDictationEntry(fiFinalDest.FullName);
                            }
                        }
                        else
                        {
                            string _origDictationSourceTmp = "";
                            string _sNewDestDictationFullPath = fiDest.FullName;
                            try
                            {
                                // The backup lives in its own GUID-named folder under the temp
                                // directory, e.g. "<temp>\<guid>\rec.dss", so repeated copies of
                                // the same name never collide; the finally block deletes the whole
                                // folder afterwards.
                                _origDictationSourceTmp = System.IO.Path.Combine(DirectoryHelper.getTempDirectory(), Guid.NewGuid().ToString());
                                if (!System.IO.Directory.Exists(_origDictationSourceTmp))
                                {
                                    System.IO.Directory.CreateDirectory(_origDictationSourceTmp);
                                }
                                _origDictationSourceTmp = System.IO.Path.Combine(_origDictationSourceTmp, System.IO.Path.GetFileName(_sNewDestDictationFullPath));


                                //backup the existing dest file
                                if (bWebDriveDestXmlOnly && DirectoryHelper.CommonFastFileExists(_sNewDestDictationFullPath+".xml") && Thread.CurrentThread.IsBackground==false)
                                {
                                    // For a web-drive destination that exists only as XML, an Edit
                                    // synchronization runs first, but only on a foreground thread;
                                    // if it is aborted the method returns before moving or copying
                                    // anything.
                                    var webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(_sNewDestDictationFullPath, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Edit);
                                    new Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveProcess().Start(_sNewDestDictationFullPath, UploadDictationToWebDrive, webDriveParam);
                                    if (webDriveParam.IsAborted)
                                    {
                                        return result;
                                    }
                                }
                                // The existing destination is moved aside before the source is
                                // copied under the destination name, which gives the rollback
                                // below something to restore.
                                DictContWrapper.moveDictation(_sNewDestDictationFullPath, _origDictationSourceTmp);
                                DictContWrapper.copyDictationWithNewName(fiSource.FullName, fiDest.FullName, enDictRefreshMode);
                                IDictationProperty dictNew = DictContWrapper.getDictationPropertyObject(fiDest.FullName);
                                // Only a real state, not UNKNOWN, is written into the copy; the
                                // properties are saved to file and cache, and the list entry is
                                // refreshed in one-by-one mode.
                                if (newDictationState != enDictationState.UNKNOWN)
                                {
                                    //We want to change the state even when called multiple times!
                                    bool bErrCanceled = false;
                                    if (dictNew.State != newDictationState && bErrCanceled == false)
                                    {
                                        dictNew.State = newDictationState;
                                        dictNew.SaveDictationProperties();
                                        DictContWrapper.DictPropController.SaveFileToCache(dictNew);
                                        if (enDictRefreshMode == Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                                        {
                                            FolderDSManager.I.refreshDictationEntry(fiDest.FullName);
                                        }
                                    }
                                }
                                // A copy that ends up in one of these two pausing states is
                                // deleted again and the backed-up destination is moved back. It is
                                // then not reported as a successful operation.
                                if (dictNew.State == enDictationState.READY_PAUSING_SR || dictNew.State == enDictationState.DEF_TRANSCRIBING_PAUSING)
                                {
                                    // Rolling back deletes the new copy and moves the backup to
                                    // its place; failAfterMoveSourceCopy then keeps the result at
                                    // not-happened and stops the source from being deleted.
                                    if (DirectoryHelper.CommonFastFileExists(fiDest.FullName))
                                    {
                                        DictContWrapper.deleteDictation(fiDest.FullName);
                                        DictContWrapper.moveDictation(_origDictationSourceTmp, _sNewDestDictationFullPath);
                                        failAfterMoveSourceCopy = true;
                                    }
                                }
                            }
                            catch
                            {
                                // On a failure after the backup path was set, a partial copy is
                                // deleted and the backup moved back; errors while restoring are
                                // swallowed so that throw re-raises the original exception to the
                                // outer catch.
                                if (_origDictationSourceTmp != "")
                                {
                                    try
                                    {
                                        if (DirectoryHelper.CommonFastFileExists(_sNewDestDictationFullPath))
                                        {
                                            DictContWrapper.deleteDictation(_sNewDestDictationFullPath);
                                        }
                                        DictContWrapper.moveDictation(_origDictationSourceTmp, _sNewDestDictationFullPath);
                                    }
                                    catch
                                    {
                                    }
                                }
                                throw;
                            }
                            finally
                            {
                                // Runs on success too, so after a completed copy the moved-away
                                // destination is discarded together with its temp folder.
                                if (_origDictationSourceTmp != "")
                                {
                                    DirectoryHelper.deleteDirectorySafe(System.IO.Path.GetDirectoryName(_origDictationSourceTmp), true);
                                }
                            }
                        }
                        if (!failAfterMoveSourceCopy)
                        {
                            // The reported destination is where the copy really went, which may be
                            // a generated or user-chosen name rather than the requested path.
                            result.DestinationFileInfo = fiDest;
                            result.OperationHappened = true;
                        }

                        // The source is deleted only for one-by-one refresh mode and only when
                        // the copy was kept. In batch refresh mode a move leaves the source in
                        // place, and the caller has to deal with it.
                        if (bDeleteSourceFile && !failAfterMoveSourceCopy && enDictRefreshMode == Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.enDictationRefreshMode.REFRESH_ONE_BY_ONE)
                        {
                            DictContWrapper.deleteDictation(fiSource.FullName);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions end up in the result instead of propagating; callers must check
                    // ErrorHappened and LastException.
                    result.ErrorHappened = true;
                    result.LastException = e;
                    Trace.LogError(e);
                }
            }

            return result;
        }

        private static void fireOverwriteDictationDialogOpenedEvent()
        {
            Trace.LogEnter("WorkflowManager", "fireOverwriteDictationDialogOpenedEvent");
            // Raised with a null sender because the class is static; nothing happens when there
            // are no subscribers.
            if (OverwriteDictationDialogOpened != null)
                OverwriteDictationDialogOpened(null, EventArgs.Empty);
        }
        private static void fireOverwriteDictationDialogClosedEvent()
        {
            Trace.LogEnter("WorkflowManager", "fireOverwriteDictationDialogClosedEvent");
            if (OverwriteDictationDialogClosed != null)
                OverwriteDictationDialogClosed(null, EventArgs.Empty);
        }
        #endregion


        /// <summary>
        /// Returns whether specified SpeechExec Pro SDS file is password-encrypted.
        /// </summary>
        /// <param name="sDictFileSpec">SpeechExec Pro dictation file specification.</param>
        /// <returns></returns>
        internal static bool isDictationEncrypted(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "isDictationEncrypted", "{0}", sDictFileSpec);
            IDictationProperty dictProp = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
            // Missing properties raise an internal error instead of being read as "not encrypted".
            if (dictProp == null) throw new Shared.Exceptions.ExInternalError("Cannot get dictation properties!");
            return dictProp.Encrypted;
        }

        internal static bool isDictationReadOnly(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "isDictationReadOnly", "{0}", sDictFileSpec);
            return DictContWrapper.DictFileMan.IsDictationReadOnly(sDictFileSpec);
        }


        #region Property-Based SubFolder for save destination handling

        /// <summary>
        /// Returns and creates the SpeechExec Pro Property-Based SubFolder if it's necessary.
        /// It's necessary if the specified preference is enabled and the user selected either rule in Preferences. If the destination path is inaccessible then this method returns the original destination path. Otherwise,
        /// returns the subfolder path: if one of the properties are used then the subfolder name is the corresponding property value. If one of the properties are not used, the subfolder name will be set to empty string.
        /// </summary>
        /// <param name="sBaseFolder">base folder's path where the substitute subfolder to be created</param>
        /// <param name="dict">dictation property object</param>
        /// <returns>Returns and creates the SpeechExec Property-Based SubFolder, or the base folder if it's not necessary</returns>
        internal static string getAndCreatePropertyBasedSubFolder(string sBaseFolder, IDictationProperty dict)
        {
            Trace.LogEnter("WorkflowManager", "getAndCreatePropertyBasedSubFolder", "{0}", sBaseFolder);
            return getAndCreatePropertyBasedSubFolder(sBaseFolder, dict, true);
        }

        /// <summary>
        /// Returns and creates the SpeechExec Pro Property-Based SubFolder if it's necessary.
        /// It's necessary if the specified preference is enabled and the user selected either rule in Preferences. If the destination path is inaccessible then this method returns the original destination path. Otherwise,
        /// returns the subfolder path: if one of the properties are used then the subfolder name is the corresponding property value. If one of the properties are not used, the subfolder name will be set to empty string.
        /// </summary>
        /// <param name="sBaseFolder">base folder's path where the substitute subfolder to be created</param>
        /// <param name="dict">dictation property object</param>
        /// <param name="bKeepCreatedSubFolder">keep the physical folder?</param>
        /// <returns>Returns and creates the SpeechExec Property-Based SubFolder, or the base folder if it's not necessary</returns>
        internal static string getAndCreatePropertyBasedSubFolder(string sBaseFolder, IDictationProperty dict, bool bKeepCreatedSubFolder)
        {
            Trace.LogEnter("WorkflowManager", "getAndCreatePropertyBasedSubFolder", "{0}, {1}", sBaseFolder, bKeepCreatedSubFolder);
            // The base folder comes back unchanged when there is no dictation, no base folder, the
            // rule is switched off, or the base is the local work folder.
            if (dict == null || string.IsNullOrEmpty(sBaseFolder) || UserSettController.QuickAccess.Rules_CreateFinishSubfolderByDictPropertyEnabled == false
                 || sBaseFolder.compare(UserSettController.QuickAccess.USER_LOCALWORK_PATH, true))
                return sBaseFolder;
            // Each configured property adds one nested level in the configured order, e.g. base
            // "D:\Fin\" with a department value "Cardio" and then an author value "Smith" gives
            // "D:\Fin\Cardio\Smith\". IDs unknown to the dictation controller are skipped.
            foreach (string sPropertyID in UserSettController.QuickAccess.Rules_CreateFinishSubfolderByDictPropertyIDs)
            {
                if (DictContWrapper.isExistingDictPropertyID(sPropertyID))
                {
                    var s = getPropertyBasedSubFolderPath(sBaseFolder, dict, sPropertyID, bKeepCreatedSubFolder);
                    // A property whose subfolder cannot be used returns the current base, so it
                    // adds no level; an empty property value gives the same result because
                    // Path.Combine with an empty second part returns the first part.
                    if (s != sBaseFolder)
                    {
                        sBaseFolder = s.addMissingBackslash();
                    }
                }
            }
            return sBaseFolder;
        }

        /// <summary>
        /// Gathers the predefined SubFolder's name if it's necessary, and calls the function to producing the desired behavior.
        /// If the destination path is inaccessible then this method returns the original destination path. Otherwise,
        /// returns the subfolder path based on the specified dictation property ID as SubFolder's name
        /// </summary>
        /// <param name="sBaseFolder">base folder's path where the substitute subfolder to be created</param>
        /// <param name="dict">dictation property object</param>
        /// <param name="sPropertyID">property ID of SpeechExec Pro dictation file</param>
        /// <param name="bKeepCreatedSubFolder">keep the physical folder?</param>
        /// <returns>Returns and creates the SpeechExec Property-Based SubFolder, or the base folder if it's not necessary</returns>
        private static string getPropertyBasedSubFolderPath(string sBaseFolder, IDictationProperty dict, string sPropertyID, bool bKeepCreatedSubFolder)
        {
            Trace.LogEnter("WorkflowManager", "getPropertyBasedSubFolderPath", "{0}, {1}, {2}", sBaseFolder, sPropertyID, bKeepCreatedSubFolder);
            string sSubFolderPath = "";
            object value = null;
            string sSubFolderName = "";
            string firstNonExistingFolder;
            bool destFolderAccessible;

            try
            {
                // Any exception while reading or converting the value is caught below and means no
                // subfolder for this property.
                dict.GetCustomProperty(sPropertyID, ref value);

                if (value != null)
                {
                    // The folder name depends on the property type: short values use their enum
                    // text, bool-typed values the first entry of the multi-enum text array, long
                    // values are reparsed as an invariant integer, and everything else is the
                    // trimmed text of the value. A null value leaves the name empty.
                    switch (DictContWrapper.getDictationPropertyInfoObject(sPropertyID).Type)
                    {
                        case enBasicTypes.eShort:
                            sSubFolderName = DictContWrapper.getEnumText(sPropertyID, (int)value);
                            break;
                        case enBasicTypes.eBool:
                            string[] values = DictContWrapper.getMultiEnumTextArray(sPropertyID, value.ToString());
                            if (values.Length > 0 && values[0] != null && values[0] != "")
                            {
                                sSubFolderName = values[0];
                            }
                            break;
                        case enBasicTypes.eLong:
                            try
                            {
                                // A value that does not parse as a 32-bit integer leaves the name
                                // empty, so this property adds no level.
                                int intValue = Int32.Parse(value.ToString());
                                sSubFolderName = intValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                            }
                            catch
                            {
                            }
                            break;
                        default:
                            sSubFolderName = value.ToString().Trim();
                            break;
                    }
                }
            }
            catch
            {   // No subfolder if the dictation property's value cannot be read
                return sBaseFolder;
            }

            // Characters not allowed in file names are cleaned out before the name becomes a path
            // part.
            sSubFolderName = sSubFolderName.cleanFileNameString();
            sSubFolderPath = Path.Combine(sBaseFolder, sSubFolderName);
            // The first folder of the path that does not exist yet is captured before the
            // writability probe. When the caller does not keep created folders, that folder and
            // everything below it is deleted again, so the disk is left as it was while the
            // computed path is still returned.
            firstNonExistingFolder = DirectoryHelper.GetFirstNonExistingSubfolderPath(sSubFolderPath);
            destFolderAccessible = DirectoryHelper.directoryWritable(sSubFolderPath);

            if (!string.IsNullOrEmpty(firstNonExistingFolder) && !bKeepCreatedSubFolder)
            {
                try
                {
                    DirectoryHelper.deleteDirectoryRecursive(firstNonExistingFolder);
                }
                catch { }
            }
            // An unwritable subfolder falls back to the base folder. When a new folder was kept,
            // every physical folder node whose path equals the base is refreshed so the new
            // subfolder shows up in the tree.
            if (!destFolderAccessible)
                sSubFolderPath = sBaseFolder;
            else if (!string.IsNullOrEmpty(firstNonExistingFolder) & bKeepCreatedSubFolder)
            {
                //refresh the folders what are shown regarding property rules
                foreach (SpeechExec.Common.SystemSettings.SettingItems.FolderItem folderItem in UserSettController.I.getFolderItems())
                {
                    PhysFolderNode folderNode = FolderTreeController.getNode(folderItem.ID) as PhysFolderNode;
                    if (folderNode != null && DirectoryHelper.dirCompareByPath(folderNode.FolderPath, sBaseFolder) == true)
                        folderNode.refreshInfo();
                }
            }
            return sSubFolderPath;
        }

        #endregion

        private static bool isStateInFinish(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInFinish");
            // Only the two ready states count as finished; the pausing variants belong to
            // isStateInSuspended.
            return (state == enDictationState.READY || state == enDictationState.READY_TRANSCRIBING);
        }

        internal static bool isStateInProgress(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInProgress");
            return DictController.Utilities.isDictationInProgress(state);
        }

        internal static bool isStateInSuspended(enDictationState state)
        {
            Trace.LogEnter("WorkflowManager", "isStateInSuspended");
            return (state == enDictationState.READY_PAUSING || state == enDictationState.TRANSCRIBING_PAUSING ||
                state == enDictationState.DEF_RECOGNIZING_PAUSING);
        }

        internal static bool isDictationProcessable(DSFILELIST.DICTATIONRow dictRow)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable");
            // A row is processable only when it exists, is not locked, its file can be accessed
            // and the workflow offers an action other than the two None variants.
            if (dictRow == null)
                return false;
            if (dictRow.LOCKED == true)
            {
                return false;
            }
            if (DictContWrapper.DictFileMan.CanAccess(dictRow.FILESPEC) == false)
                return false;
            WorkflowDetails details = WorkflowHelper.GetWorkflowDetails(dictRow);
            return ((details.Action != WorkflowAction.None) && (details.Action != WorkflowAction.None_DictationUsedBySomeoneElse));
        }

        internal static bool isDictationProcessable(IDictationProperty _dict, bool isInUploadQueue = false)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable");
            if (_dict == null)
                return false;
            // The lock is ignored for dictations waiting in the upload queue.
            if (_dict.Locked == true && isInUploadQueue == false)
            {
                return false;
            }
            // A web-drive dictation that has not been downloaded has no audio file name, so access
            // is checked on its XML file instead.
            if (String.IsNullOrEmpty(_dict.DictationFileName) &&
                ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(_dict.XMLFileName))
            {
                //not downloaded webdrive file
                if (DictContWrapper.DictFileMan.CanAccess(_dict.XMLFileName) == false)
                    return false;
            }
            else
            {
                if (DictContWrapper.DictFileMan.CanAccess(_dict.DictationFileName) == false)
                    return false;
            }

            WorkflowDetails details = WorkflowHelper.GetWorkflowDetails(_dict);
            return ((details.Action != WorkflowAction.None) && (details.Action != WorkflowAction.None_DictationUsedBySomeoneElse));
        }

        internal static bool isDictationProcessable(string sDictFileSpec, out IDictationProperty dictPropObj)
        {
            Trace.LogEnter("WorkflowManager", "isDictationProcessable", "{0}", sDictFileSpec);
            // The out value is null only when the file cannot be accessed; otherwise the loaded
            // properties are handed back even when the dictation turns out not to be processable.
            if (DictContWrapper.DictFileMan.CanAccess(sDictFileSpec) == false)
            {
                dictPropObj = null;
                return false;
            }
            IDictationProperty dictProp = DictContWrapper.getDictationPropertyObject(sDictFileSpec);
            dictPropObj = dictProp;
            return isDictationProcessable(dictProp);
        }
        
        /// <summary>
        /// Creates a backup copy of every downloaded file into a Shadow-Folder if set up by user.
        /// </summary>
        /// <param name="arrDownloadedFiles">Array of downloaded Dictation filespecs</param>
        /// <param name="progressDlgText">Progress dialog's text</param>
        private static Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpThreadParam createBackupCopies(string[] arrDownloadedFiles, string progressDlgText)
        {
            Trace.LogEnter("WorkflowManager", "createBackupCopies", "{0}", progressDlgText);
            Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpThreadParam fileOpThreadParam = new Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpThreadParam();
            string bckDir = UserSettController.QuickAccess.USER_BACKUP_PATH;
            // Backups are made only when a backup path is configured and backup on finish is
            // enabled; otherwise an empty parameter object comes back. Errors are logged and shown
            // to the user, not thrown.
            if ((!string.Empty.Equals(bckDir)) && UserSettController.QuickAccess.Dict_BackupWhenDictFinished)
            {
                try
                {
                    DirectoryHelper.createDirectory(bckDir);
                    fileOpThreadParam = DictCopyHelper.copyDictations(bckDir, arrDownloadedFiles, false, true, progressDlgText);
                }
                catch (Exception e)
                {
                    Trace.LogError(e);
                    SpeechExec.Worklist.Helpers.ErrorHelper.ShowErrorMessage(e);
                }
            }
            return fileOpThreadParam;
        }

        /// <summary>
        /// Create a Special Instructions file name based on a sound file name.
        /// </summary>
        /// <param name="sDictFileSpec"></param>
        /// <returns></returns>
        internal static string createSpecInstrFileNameFromDictFileName(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "createSpecInstrFileNameFromDictFileName", "{0}", sDictFileSpec);
            string sSpecInstrFile;
            // Inserts "i" before the extension, e.g. "C:\In\rec.dss" becomes "C:\In\reci.dss";
            // DictFiles builds OrigSpecInstrFileSpec the same way.
            sSpecInstrFile = DirectoryHelper.getFullFileNameWithoutExtension(sDictFileSpec) + "i" +
                DirectoryHelper.getFileExtension(sDictFileSpec, true);
            return sSpecInstrFile;
        }

        private static enDictationState GetFinalDictationState(enDictationState currentFinalState)
        {
            Trace.LogEnter("WorkflowManager", "GetFinalDictationState", "currentFinalState = {0}", currentFinalState);

            //Return the current state by default
            return currentFinalState;
            
        }
        #region setDictationState
        /// <summary>
        /// Snapshot of what setDictationState overwrote, used to restore it on cancel or error. A
        /// default instance, with UNKNOWN and a null user, means no state was written.
        /// </summary>
        internal class SetDictationStateReturnValue
        {
            internal enDictationState OldDictationState = enDictationState.UNKNOWN;
            internal string OldLastUserName;
        }


        private static SetDictationStateReturnValue setDictationState(string sDictFileSpec, enDictationState newState,
            string sLastUserName, bool bResetDictPos)
        {
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}", sDictFileSpec, sLastUserName, bResetDictPos);
            // Non-throwing variant used for follow-up state writes whose failures are logged
            // rather than propagated.
            return setDictationState(sDictFileSpec, newState, false, sLastUserName, bResetDictPos);
        }

        internal static SetDictationStateReturnValue setDictationState(string sDictFileSpec, enDictationState newState, bool bThrowExceptions,
            string sLastUserName, bool bResetDictPos)
        {
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}, {3}", sDictFileSpec, bThrowExceptions, sLastUserName, bResetDictPos);
            return setDictationState(sDictFileSpec, null, newState, bThrowExceptions, sLastUserName, bResetDictPos);
        }

        internal static SetDictationStateReturnValue setDictationState(string sDictFileSpec, IDictationProperty sourceDictPropObj, enDictationState newState, bool bThrowExceptions,
            string sLastUserName, bool bResetDictPos)
        {
            // Writes the state only when the file exists and can be opened exclusively; XML paths
            // skip the exclusive check. A passed property object is used instead of reloading, so
            // in-memory changes on it, such as a new author or id, are saved together with the
            // state.
            Trace.LogEnter("WorkflowManager", "setDictationState", "{0}, {1}, {2}, {3}", sDictFileSpec, bThrowExceptions, sLastUserName, bResetDictPos);
            bool bCanSet = false;

            // UNKNOWN is never written; the call is logged and returns a default snapshot.
            if (newState == enDictationState.UNKNOWN)
            {
                Trace.LogError("WorkflowManager.setDictationState: Dictation state cannot be set to UNKNOWN: " + sDictFileSpec);
                return new SetDictationStateReturnValue();
            }

            if (DirectoryHelper.CommonFastFileExists(sDictFileSpec))
            {
                try
                {
                    //If it's an xml file we do not need to check whether xml is writable
                    if (sDictFileSpec.ToLower().EndsWith(".xml"))
                    {
                        bCanSet = true;
                    }
                    else
                    {
                        // CanAccessExclusively reports through the ref flag; if it throws, bCanSet
                        // stays false and, unless exceptions were requested, the call only logs
                        // and returns a default snapshot.
                        DictContWrapper.DictFileMan.CanAccessExclusively(ref bCanSet, sDictFileSpec);
                    }
                }
                catch (Exception ex)
                {
                    if (bThrowExceptions == true) throw;
                    else Trace.LogError(ex);
                }
            }
            else
            {
                //if we try to set a state for non-existant dictation then -
                //if bThrowExceptions==true we throw an exception, that will be caught and the program will close gracefully
                //else - we return without setting the state
                if (bThrowExceptions == true) throw new Shared.Exceptions.ExFileNotFound(sDictFileSpec, sDictFileSpec);
                else return new SetDictationStateReturnValue();
            }

            // When bCanSet is false the snapshot stays at UNKNOWN, which is how callers find out
            // that nothing was changed.
            SetDictationStateReturnValue returnValue = new SetDictationStateReturnValue();
            if (bCanSet == true)
            {
                IDictationProperty dict = 
                    sourceDictPropObj == null ? DictContWrapper.getDictationPropertyObject(sDictFileSpec) : sourceDictPropObj;

                returnValue.OldDictationState = dict.State;
                returnValue.OldLastUserName = dict.LastUserName;
                dict.State = newState;
                // Two states also switch the dictation type: READ_PROCESSING to Edit and
                // DEF_RECOGNIZING to DefNuance.
                if (newState == enDictationState.READ_PROCESSING)
                {
                    dict.DictationType = DictationType.Edit;
                }
                else if (newState == enDictationState.DEF_RECOGNIZING)
                {
                    dict.DictationType = DictationType.DefNuance;
                }
                dict.SetCustomProperty("LastModified", DateTime.Now);
                // Resetting puts all four playback positions back to the start.
                if (bResetDictPos == true)
                {
                    dict.DictationPosition = 0;
                    dict.TranscriptionPosition = 0;
                    dict.RecognitionPosition = 0;
                    dict.CorrectionPosition = 0;
                }
                // A null user name keeps the stored last user; callers restoring a snapshot pass
                // its OldLastUserName, which may itself be null.
                if (sLastUserName != null)
                {
                    dict.LastUserName = sLastUserName;
                }
                try
                {
                    // A failed save is logged and shown as an access-denied message, but the
                    // snapshot with the old values is still returned.
                    dict.SaveDictationProperties();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    displayDictStateSettingIsDeniedDialog();
                }
            }

            return returnValue;
        }
        #endregion setDictationState
        #region updateXMLFromSoundFile
        internal static void updateXMLFromSoundFile(string sXMLFile, string sAudioFile, bool bSetCreationTime, PlayRecResult playRecResult)
        {
            Trace.LogEnter("WorkflowManager", "updateXMLFromSoundFile", "{0}, {1}, {2}", sXMLFile, sAudioFile, bSetCreationTime);
            // try to update the XML file's header
            Trace.Log("updateXMLFromSoundFile: update XML with new soundfile info");
            // First step: refresh the XML properties from the audio header when the XML exists and
            // is writable; a read-only XML or a failing update is only logged.
            if (DirectoryHelper.CommonFastFileExists(sXMLFile))
            {
                if (DirectoryHelper.isFileReadOnly(sXMLFile))
                {
                    //We silently fail here because the XML file was supposedly in the correct state after saving
                    Trace.LogError("updateXMLFromSoundFile: Unable to update read-only file " + sXMLFile);
                }
                else
                {
                    try
                    {
                        DictContWrapper.DictFileMan.UpdateDictationPropertiesWithSoundfileInformation(sXMLFile, sAudioFile, bSetCreationTime);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError("updateXMLFromSoundFile: Unable to update from audio file " + sAudioFile);
                        Trace.LogError(ex.Message);
                    }
                }
            }
            else Trace.Log("updateXMLFromSoundFile: XML file doesn't exist");

            // update the legacy headers too.
            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(sAudioFile);
            // Second step: the properties opened through the audio path receive the creation time
            // and the stopped position, then are saved.
            if (dict != null)
            {
                Trace.Log("updateXMLFromSoundFile: update the legacy headers with XML data");
                if (bSetCreationTime)
                {
                    DateTime createTime = DateTime.Now;
                    try
                    {
                        // The audio file's creation time is used; if it cannot be read, the
                        // current time stays in place.
                        createTime = File.GetCreationTime(sAudioFile);
                    }
                    catch { }
                    dict.SetCustomProperty("CreationDateTime", createTime);
                }
                // The position where the player stopped goes into the dictation position after
                // recording and into the transcription position after playback; without a result
                // both positions are left as they are.
                if (playRecResult != null)
                {
                    if(playRecResult.Recording)
                    {
                        dict.DictationPosition = playRecResult.FilePositionWhenStopped;
                    }
                    else
                    {
                        dict.TranscriptionPosition = playRecResult.FilePositionWhenStopped;
                    }
                }
                dict.SaveDictationProperties();
                dict = null;
            }
            Trace.Log("updateXMLFromSoundFile END");
        }
        #endregion updateXMLFromSoundFile
        
        #region Auxiliary general methods
        /// <summary>
        /// Generates a padded counter string from a given int value with default numeric string length.
        /// </summary>
        /// <param name="iCounterValue">int value to be converted to a string.</param>
        /// <returns>padded numeric string.</returns>
        internal static string generatePaddedCounterString(int iCounterValue)
        {
            Trace.LogEnter("WorkflowManager", "generatePaddedCounterString", "{0}", iCounterValue);
            // Default width of 3 digits; innerCopyFile uses the private overload with width 4.
            return generatePaddedCounterString(3, iCounterValue);
        }

        /// <summary>
        /// Generates a padded counter string from a given int value with given numeric string length.
        /// </summary>
        /// <param name="iCounterWidth">target numeric string length</param>
        /// <param name="iCounterValue">int value to be converted to a string.</param>
        /// <returns>padded numeric string.</returns>
        private static string generatePaddedCounterString(int iCounterWidth, int iCounterValue)
        {
            Trace.LogEnter("WorkflowManager", "generatePaddedCounterString", "{0}, {1}", iCounterWidth, iCounterValue);
            string strValue = NumberHelper.intToInnerString(iCounterValue);
            // Pads with leading zeros to at least the given width but never shortens, e.g. a
            // counter string "7" at width 4 gives "0007", while "12345" stays "12345".
            return strValue.PadLeft(Math.Max(strValue.Length, iCounterWidth), '0');
        }

        private static void touchDictation(IDictationProperty dict)
        {
            Trace.LogEnter("WorkflowManager", "touchDictation");
            // Only changes the object in memory; the caller has to save it.
            dict.LastUserName = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;
        }

        /// <summary>
        /// Gets the dictation state for dictation. It takes the XML properties file
        /// path and name as input and returns the current dictation state for that dictation
        /// </summary>
        /// <param name="sDictFileSpec">Dictation Properties (.XML) file path and name</param>
        /// <returns></returns>
        private static enDictationState getDictationState(string sDictFileSpec)
        {
            Trace.LogEnter("WorkflowManager", "getDictationState", "{0}", sDictFileSpec);
            return DictContWrapper.getDictationPropertyObject(sDictFileSpec).State;
        }

        internal static bool hasUnfilledMandatoryProperty(IDictationProperty dictPropObj)
        {
            Trace.LogEnter("WorkflowManager", "hasUnfilledMandatoryProperty");
            object oPropValue = null;
            bool bReturn = false;
            // Only properties required for the current role are checked, and the loop stops at the
            // first unfilled one.
            foreach (IDictationPropertyInformation info in DictContWrapper.AllDictPropInfos)
            {
                if ((info.RequiredByAuthor && RoleInfo.IsAuthor) || (info.RequiredByTranscriptionist && RoleInfo.IsTranscriptionist))
                {
                    oPropValue = null;
                    dictPropObj.GetCustomProperty(info.PropertyIdentifier, true, ref oPropValue);
                    //if bool property - has to be true or else treated as not set
                    if (info.Type == enBasicTypes.eBool)
                    {
                        // A required boolean counts as unfilled when it is missing, an empty
                        // string, or a value that unboxes to the integer 0.
                        if (oPropValue == null || (oPropValue as string) == "")
                        {
                            //empty -> unfilled mandatory
                            bReturn = true;
                        }
                        else
                        {
                            //value is known: if it is false - it is treated like unfilled mandatory prop
                            int intPropValue = -1;
                            try
                            {
                                intPropValue = (int)oPropValue;
                            }
                            catch { }
                            if (intPropValue == 0)
                                bReturn = true;

                        }
                    }
                    else
                    {
                        //enum value must be a valid enum value
                        bool isValid = info.Type != enBasicTypes.eShort;
                        // A required enum value must convert to an integer listed in EnumValues,
                        // e.g. with values 1, 2, 3 a stored 5 counts as unfilled; a value that
                        // cannot convert stays at -1 and is unfilled as well.
                        if (!isValid)
                        {
                            int currValue = -1;
                            try
                            {
                                currValue = Convert.ToInt32(oPropValue);
                            }
                            catch { }

                            if (currValue != -1)
                            {
                                foreach (IEnumDescription ed in info.EnumValues)
                                {
                                    if (ed.Value == currValue)
                                    {
                                        isValid = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Other types only need a non-null, non-empty value.
                        if (oPropValue == null || (oPropValue as string) == "" || !isValid)
                        {
                            //empty -> unfilled mandatory
                            bReturn = true;
                        }
                    }
                }
                if (bReturn == true)
                    break;
            }
            return bReturn;
        }

        internal static bool needToDisplayDictPropDlg(IDictationProperty dictPropObj, bool bNew, bool bDictating, enDictationState nextDictState)
        {
            Trace.LogEnter("WorkflowManager", "needToDisplayDictPropDlg", "{0}, {1}", bNew, bDictating);
            Common.IDs.SettingID setID = null;
            bool bNeed = false;

            // The setting that can force the dialog is chosen only while dictating, by the next
            // state: new or edited dictation at start, suspend, finish, and for speech-recognition
            // dictations also the two transcription states, which reuse the finish setting.
            // Whatever the setting says, unfilled mandatory properties still force the dialog.
            if (bDictating)
            {
                if (nextDictState == enDictationState.DICTATING)
                {
                    setID = bNew ?
                                Common.Constants.SettingIDs.Dict_DispDictPropDialogBeforeNewDictAuth :
                                Common.Constants.SettingIDs.Dict_DispDictPropDialogBeforeEditDictAuth;
                }
                else if (nextDictState == enDictationState.READY_PAUSING)
                {
                    setID = Common.Constants.SettingIDs.Dict_DispDictPropDialogWhenSuspendDictAuth;
                }
                else if (nextDictState == enDictationState.READY)
                {
                    setID = Common.Constants.SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth;
                }
                else if (dictPropObj.IsSrDictation)
                {
                    if(nextDictState == enDictationState.READY_TRANSCRIBING || nextDictState == enDictationState.DEF_TRANSCRIBING)
                        setID =  Common.Constants.SettingIDs.Dict_DispDictPropDialogWhenFinishDictAuth;
                }
            }

            if (setID != null)
            {
                SpeechExec.Common.SystemSettings.SettingItems.BoolSettingItem boolItem1 = UserSettController.I.getBoolItem(setID);
                if (boolItem1 != null)
                    bNeed = boolItem1.BoolValue;
            }

            if (!bNeed && dictPropObj != null)
            {
                bNeed = hasUnfilledMandatoryProperty(dictPropObj);
            }

            return bNeed;
        }

        internal static void displayDictPropDlg(string sFile, DictPropDialogButtonPressedEventHandler closeDialogEventHandler)
        {
            Trace.LogEnter("WorkflowManager", "displayDictPropDlg", "{0}", sFile);
            // Forwards with no welcome help, the default OK caption, and not opened from the
            // simple player.
            displayDictPropDlg(sFile, closeDialogEventHandler, false, null,false);
        }

        internal static void displayDictPropDlg(string sFile, DictPropDialogButtonPressedEventHandler closeDialogEventHandler, bool bShowWelcomeHelp)
        {
            Trace.LogEnter("WorkflowManager", "displayDictPropDlg", "{0}, {1}", sFile, bShowWelcomeHelp);
            displayDictPropDlg(sFile, closeDialogEventHandler, bShowWelcomeHelp, null, false);
        }

        internal static void displayDictPropDlg(string sFile, DictPropDialogButtonPressedEventHandler closeDialogEventHandler, bool bShowWelcomeHelp, string sOKButtonCaption, bool openFromSimplePlayer)
        {
            Trace.LogEnter("WorkflowManager", "displayDictPropDlg", "{0}, {1}, {2}", sFile, bShowWelcomeHelp, sOKButtonCaption);
            // The dialog shows everything locked when the file is read-only or the user may not
            // edit its properties.
            bool bLock = isDictationReadOnly(sFile) || DictContWrapper.isDictPropEditableByUser(sFile) == false;
            SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo hid =
                new SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo(
                    UserSettController.QuickAccess.Dict_HiddenDictPropIDs);
            // Hidden property IDs come from the stored setting; when that yields none, the role's
            // local preferences are used.
            if (hid.HiddenPropertyIDs == null)
                hid = SpeechExec.UICommon.UserSettings.LocalPreferencesManager.I.loadHiddenDictationPropertiesInfo(RoleInfo.UserRoleAsInt);

            bool isWebDrivenDictation = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>().IsWebDrivePath(sFile);
            // A web-drive dictation opened from the simple player is shown without local file
            // access and therefore locked; for all other files the read-only and editability lock
            // applies.
            bool localFileAccess = (isWebDrivenDictation ? !openFromSimplePlayer : true);
            DictContWrapper.DictPropUI.Role = RoleInfo.UserRole;
            DictContWrapper.DictPropUI.AllowedDictPropIDs = null;
            DictContWrapper.DictPropUI.ShowAsLocked =  (isWebDrivenDictation ? !localFileAccess : bLock);
            DictContWrapper.DictPropUI.ShowAuthorAsLocked = UserSettController.QuickAccess.WL_ProhibitToModifyAllFile;
            DictContWrapper.DictPropUI.PrepareDialogBox(new string[] { sFile }, !hid.HiddenPropertyIDs.Contains("MainDocumentFileName"), localFileAccess);

            if (hid != null)
                DictContWrapper.DictPropUI.HiddenPropertyIDs = hid.HiddenPropertyIDs;
            // The property order string is parsed with the same helper as the hidden IDs and
            // applied only when it yields a list.
            hid = new SpeechExec.UICommon.UserSettings.HiddenDictPropertiesInfo(
                    UserSettController.QuickAccess.Dict_DictPropsOrder);
            if (hid != null && hid.HiddenPropertyIDs != null)
                DictContWrapper.DictPropUI.PropertiesOrder = hid.HiddenPropertyIDs;

            if (closeDialogEventHandler != null)
            {
                // Handlers are attached right before the dialog and detached in the finally block,
                // so repeated calls do not pile up subscriptions; detaching with a new delegate
                // works because delegates compare by target and method.
                DictContWrapper.DictPropUI.CloseDialogBox += new DictPropDialogButtonPressedEventHandler(closeDialogEventHandler);
            }
            DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder += ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
            try
            {
                if (sOKButtonCaption != null)
                    DictContWrapper.DictPropUI.OKButtonCaption = sOKButtonCaption;
                DictContWrapper.DictPropUI.ShowWelcomeHelp = bShowWelcomeHelp;
                DictContWrapper.DictPropUI.ShowDialogBox(FormManager.I.TopMostForm, UserSettController.QuickAccess.PR_PlayerAlwaysOnTop);
            }
            finally
            {
                if (closeDialogEventHandler != null)
                    try { DictContWrapper.DictPropUI.CloseDialogBox -= new DictPropDialogButtonPressedEventHandler(closeDialogEventHandler); }
                    catch { }
                try
                {
                    DictContWrapper.DictPropUI.EditDictationPropertiesVisibilityAndOrder -= ChangeDictPropsVisibilityAndOrderHelper.I.OnEditDictationPropertiesVisibilityAndOrder;
                }
                catch { }
            }
        }
        #endregion Auxiliary general methods

        #region Function for displaying some common message boxes

        internal static void displayTempFolderNotAvailableError(string sTempFolder)
        {
            Trace.LogEnter("WorkflowManager", "displayTempFolderNotAvailableError", "{0}", sTempFolder);
            // processExistingDictationInner shows this when its temp folder is not writable and
            // then returns before writing any state.
            MessageBox.Show(FormManager.I.TopMostForm,
                string.Format(WLStrings.MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_NEW_DICTATION, sTempFolder),
                SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        internal static int DisplayCancelConfirmationDialog(bool closeTitle)
        {
            Trace.LogEnter("WorkflowManager", "DisplayCancelConfirmationDialog", "{0}", closeTitle);
            return DisplayCancelConfirmationDialog(closeTitle, false);
        }

        internal static int DisplayCancelConfirmationDialog(bool closeTitle, bool isOnline)
        {
            Trace.LogEnter("WorkflowManager", "DisplayCancelConfirmationDialog", "{0}, {1}", closeTitle, isOnline);
            // The title says close or cancel depending on the caller, and message and button texts
            // differ by AppType.I.IsAuthor.
            string title = closeTitle ? WLStrings.MESSAGE_TITLE_CLOSE_PLAYER_RECORDER_IN_WORKFLOW : WLStrings.MESSAGE_TITLE_CANCEL_PLAYER_RECORDER_IN_WORKFLOW;

            bool isAuthor = SpeechExec.Common.SystemSettings.AppType.I.IsAuthor;

            using (global::SpeechExec.Core.UI.WinForms.Forms.FrmTaskDialog frmDlg = new global::SpeechExec.Core.UI.WinForms.Forms.FrmTaskDialog())
            {
                frmDlg.Title = title;
                frmDlg.Message = isAuthor ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_AUTHOR : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_TRAN;
                frmDlg.Icon = System.Drawing.SystemIcons.Question;
                frmDlg.SetButtonOptions(0, WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_TITLE,
                    isAuthor ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_AUTHOR : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_TRAN,
                    ExeComBtnOptionItem.CommandButtonType.Focused_Push_Button, null);
                frmDlg.SetButtonOptions(1,
                    isAuthor ? WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_AUTHOR : WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_TRAN,
                    WLStrings.MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_DESC,
                    ExeComBtnOptionItem.CommandButtonType.Unfocused_Push_Button, null);

                // Playback is stopped before the question is shown, so the dictation does not keep
                // playing behind the modal dialog.
                PlayRecController.I.Stop();
                frmDlg.UseF1Help = false;
                // The raw dialog result is returned as an int; onProcExistingCloseClicked compares
                // it with DialogResult.Yes.
                return frmDlg.ShowDialog(FormManager.I.TopMostForm);
            }
        }

        internal static bool DisplayFinishConfirmationDialog(PlayRecCancelEventArgs e, bool transcriptionServicesEnabled = true, bool voiceRecognitionEnabled = true, bool sendToOfflineSREnabled = true)
        {
            Trace.LogEnter("WorkflowManager", "DisplayFinishConfirmationDialog", "transcriptionServicesEnabled = {0}, sendToOfflineSREnabled = {1}", transcriptionServicesEnabled, sendToOfflineSREnabled);
            return false;
        }


        static DialogResult displayDictStateSettingIsDeniedDialog()
        {
            Trace.LogEnter("WorkflowManager", "displayDictStateSettingIsDeniedDialog");
            // Shown by setDictationState when saving the new state fails.
            return FormManager.MsgBox(WLStrings.MESSAGE_ERROR_CANT_SET_DICT_STATE_ACCESS_DENIED,
                SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion Functions for displaying some common message boxes

        internal static void HideWL()
        {
            Trace.LogEnter("WorkflowManager", "HideWL");
            WorklistMainClass.I.NormalMainForm.minimizeApplicationToTray();
        }

        internal static void ShowWL()
        {
            Trace.LogEnter("WorkflowManager", "ShowWL");
            WorklistMainClass.I.NormalMainForm.activateWindow();
        }

        public static void SaveCustomDictationProperties(IDictationProperty prop, DictationPropertiesVM dictPropsVM, string[] displayedProperties)
        {
            Trace.LogEnter("WorkflowManager", "SaveCustomDictationProperties");
            // Nothing is written unless both the view model and the displayed property list are
            // given.
            if (dictPropsVM != null && displayedProperties != null)
            {
                foreach (var property in dictPropsVM.GetEnabledPropertyValues(displayedProperties))
                {
                    // A priority already forced by the priority button is not overwritten by the
                    // dialog value.
                    if (property.Key.compare("Priority", true) && m_bNewDictPriorityClicked)
                        continue;

                    prop.SetCustomProperty(property.Key, property.Value);
                    if (SpeechExec.Common.UserSettings.UserCustomStringsController.I.Enabled && string.IsNullOrEmpty(property.Value as string) == false)
                    {
                        // When custom strings are enabled, non-empty string values of combobox
                        // properties that are neither predefined entries nor already stored custom
                        // strings are added to the user's custom strings.
                        var propInfo = DictContWrapper.getDictationPropertyInfoObject(property.Key);
                        //Add its value to the settings?
                        if (propInfo.Type == enBasicTypes.eString && propInfo.StringSimpleEdit == enStringEditTypes.Combobox && propInfo.EnumValues.Any(e => e.Identifier == property.Value as string) == false &&
                            SpeechExec.Common.UserSettings.UserCustomStringsController.I.GetCustomStringsByPropertyID(property.Key).Contains(property.Value) == false)
                        {
                            SpeechExec.Common.UserSettings.UserCustomStringsController.I.CustomStringProperties.Add(property.Key, property.Value as string);
                        }
                    }
                }
                // The properties are saved once, after all values were set.
                prop.SaveDictationProperties();
            }
        }

        public static void UpdateDictProps(DictationPropertiesVM dictPropsVM, string[] displayedProperties, string dictPropXMLFile)
        {
            Trace.LogEnter("WorkflowManager", "UpdateDictProps", "{0}", dictPropXMLFile);
            IDictationProperty prop = DictContWrapper.getDictationPropertyObject(dictPropXMLFile);
            Dictionary<string, object> propValues = new Dictionary<string, object>();

            // Reverse of SaveCustomDictationProperties: the stored values of the enabled displayed
            // properties are read from the file and pushed into the view model. The keys come from
            // one dictionary, so Add cannot meet a duplicate.
            foreach (var propertyID in dictPropsVM.GetEnabledPropertyValues(displayedProperties).Keys)
            {
                object oPropValue = null;
                prop.GetCustomProperty(propertyID, ref oPropValue);
                propValues.Add(propertyID, oPropValue);
            }

            dictPropsVM.UpdateProperties(propValues);
        }

        #region SpeechExecDictation Events

        private static void saveAudioRelatedDictationProperties(string sDictXMLFileSpec, SpeechExecDictation playerRecorder)
        {
            Trace.LogEnter("WorkflowManager", "saveAudioRelatedDictationProperties", "{0}", sDictXMLFileSpec);
            // Callers pass the audio path or the XML path; the same properties are loaded either
            // way.
            IDictationProperty dictToSave = DictContWrapper.getDictationPropertyObject(sDictXMLFileSpec);
            if (dictToSave != null)
            {
                //Setting priority
                if (m_bNewDictPriorityClicked || (m_bExistingDictPriorityClicked && dictToSave.Priority < 8))
                {
                    // Priority is raised to 8 when the new-dictation priority flag is set, or when
                    // the existing-dictation flag is set and the priority is below 8; e.g. 3
                    // becomes 8, while 9 stays 9.
                    dictToSave.Priority = 8; //High
                }
                //reset the error message for SpeechLive transfer
                dictToSave.SELiveLastDictationErrorCode = 0;
                // The last transfer error is cleared whenever the dictation is saved after
                // recording or playback; a failed save is only logged.
                dictToSave.SELiveLastDictationErrorText = "";
                try
                {
                    dictToSave.SaveDictationProperties();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
        }
        #endregion SpeechExecDictation Events

        #region ExisitingDictation

        internal static void transcribeExistingDictation(string sDictFileSpec, IDictationProperty dictPropObj, bool synchronizeFromSpeechDrive)
        {
            Trace.LogEnter("WorkflowManager", "transcribeExistingDictation", "{0}", sDictFileSpec);
            // Transcription runs the shared cycle with bDictating false and not from the waiting
            // list.
            processExistingDictation(sDictFileSpec, false, dictPropObj, false, synchronizeFromSpeechDrive);
        }

        internal static void CheckDictationIdentifier(IDictationProperty dictProp)
        {
            Trace.LogEnter("WorkflowManager", "CheckDictationIdentifier");
            // A dictation without an id gets a new GUID in memory only; setDictationState can save
            // it later in processExistingDictationInner, because it writes the state through the
            // same object.
            if (dictProp.DictationId == null || dictProp.DictationId == "")
            {
                dictProp.DictationId = Guid.NewGuid().ToString();
            }
        }

        private static void processExistingDictation(string sDictFileSpec, bool bDictating, IDictationProperty startingDictPropObj, bool startedFromWaitingList,bool synchronizeFromSpeechDrive)
        {
            Trace.LogEnter("WorkflowManager", "processExistingDictation", "{0}, {1}, {2}", sDictFileSpec, bDictating, startedFromWaitingList);
            // A second request while one is running is dropped silently rather than queued.
            if (IsDictationRunning == true)
                return;
            try
            {
                IsDictationRunning = true;
                processExistingDictationInner(sDictFileSpec, bDictating, startingDictPropObj, startedFromWaitingList, synchronizeFromSpeechDrive);
            }
            finally
            {
                IsDictationRunning = false;
            }

        }

        private static void processExistingDictationInner(string sDictFileSpec, bool bDictating, IDictationProperty startingDictPropObj, bool startedFromWaitingList,bool synchronizeFromSpeechDrive)
        {
            Trace.LogEnter("WorkflowManager", "processExistingDictationInner", "{0}, {1}, {2}", sDictFileSpec, bDictating, startedFromWaitingList);
            // Cleared before the early exits, so a run that stops at the workflow checks does not
            // leave the previous run's outcome behind.
            m_bProcExistingCanceled = false;
            m_bProcExistingSuspended = false;

            // The workflow action decides which UI opens; the simple player opens the file and
            // returns without any state change.
            WorkflowDetails details = WorkflowHelper.GetWorkflowDetails(startingDictPropObj);

            if (details.Action == WorkflowAction.SimplePlayer)
            {
                Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement.FunctionalityHandlers.openSimplePlayer(sDictFileSpec, true);
                return;
            }

            // No action is possible: the optional warning is shown and the dictation is left
            // untouched.
            if ((details.Action == WorkflowAction.None) || (details.Action == WorkflowAction.None_DictationUsedBySomeoneElse))
            {
                if (details.HasWarningMessage == true)
                {
                    FormManager.MsgBox(details.WarningMessage,
                        WLStrings.MESSAGE_TITLE_LOCKED_DICT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }

            // M4A files are played through a temporary WAV conversion further below.
            bool isM4aDigitalPlaying = M4AConvertHelper.IsM4aFile(sDictFileSpec);

            bool isM4aDigitalRecording = false;

            // Recovery information from an earlier run is dropped before this one records its own.
            ErrorRecoveryHelper.clearLastFileInfo();
            // Held for the rest of the run, including the time the modal player is open; the
            // workflow checks above run outside it.
            lock (m_SyncRoot)
            {
                bool bError = false;
                bool bFileOpenError = false;
                bool bUnhandledCancelRequest = false;
                m_bProcExistingCanceled = false;
                m_bPreProcExistingDialogCanceled = false;
                m_bPostProcExistingDialogCanceled = false;
                m_bExistingDictPriorityClicked = m_bNewDictPriorityClicked = false;
                CheckDictationIdentifier(startingDictPropObj);

                // Without a property object the encryption flag is read from the file, which
                // throws if its properties cannot be loaded. A working copy has to be re-encrypted
                // only when the original is encrypted but not DSS-encrypted, and that forces the
                // temp folder.
                bool bOrigFileIsEncrypted = startingDictPropObj != null ? startingDictPropObj.Encrypted : isDictationEncrypted(sDictFileSpec);
                bool bNeedToEncryptWorkingCopy = bOrigFileIsEncrypted && !DictContWrapper.DictFileMan.IsFileDSSEncrypted(sDictFileSpec);
                string sEncryptionPassword = "";
                // The temp folder is also used when the preference asks for it, or when conversion
                // at open or at finish is enabled for a non-speech-recognition dictation.
                bool bUseTempFolderLocation = bNeedToEncryptWorkingCopy || UserSettController.QuickAccess.PR_UseTempPathForDictationEnabled;


                bool bConversionNeeded = UserSettController.QuickAccess.AutoConv_AtOpenAutoConvEnabled &&
                    !isM4aDigitalRecording && ((startingDictPropObj == null || !startingDictPropObj.IsSrDictation)); //For SR dictation we do no conversion

                if (bDictating & isM4aDigitalRecording)
                {
                    bUseTempFolderLocation = true;
                }

                if (bConversionNeeded || (UserSettController.QuickAccess.AutoConv_AtFinishAutoConvEnabled && (startingDictPropObj == null || !startingDictPropObj.IsSrDictation)))
                {
                    bUseTempFolderLocation = true;
                }

                string sTempFolder = "";
                enDictationState currState = enDictationState.UNKNOWN;
                // This is the in-progress state written before the UI opens; the switch sets it
                // from the action, e.g. the correction window gets CORRECTING. The state written
                // after the UI closes is worked out separately below.
                enDictationState finalState = bDictating ? enDictationState.DICTATING : enDictationState.TRANSCRIBING;

                //Change the state for those states that can be conflicting only!
                switch (details.Action)
                {
                    case WorkflowAction.OnlineRecognizer:
                    case WorkflowAction.Recorder:
                        finalState = enDictationState.DICTATING;
                        break;
                    case WorkflowAction.CorrectionWindow:
                        finalState = enDictationState.CORRECTING;
                        break;
                    case WorkflowAction.Player:
                    case WorkflowAction.PlayerLimited:
                        finalState = enDictationState.TRANSCRIBING;
                        break;
                }

                // Two name sets: oWorkingFinalFileNames describes the original location plus its
                // would-be temp copy, oWorkingOriginalFileNames the file the UI really opens. E.g.
                // "D:\Work\rec.dss" with temp "C:\Tmp" gives original "d:\work\rec.dss" and temp
                // "c:\tmp\rec.dss"; the UI opens the temp one only when the temp folder is in use.
                DictFiles oWorkingOriginalFileNames = new DictFiles("");
                DictFiles oWorkingFinalFileNames = new DictFiles(sDictFileSpec);
                if (bUseTempFolderLocation)
                {
                    sTempFolder = UserSettController.QuickAccess.USER_TEMP_PATH;
                    // An unwritable temp folder stops the run before any state is written, so
                    // there is nothing to restore.
                    if (DirectoryHelper.directoryWritable(sTempFolder) == false)
                    {
                        displayTempFolderNotAvailableError(sTempFolder);
                        return;
                    }
                }
                oWorkingFinalFileNames = new DictFiles(sDictFileSpec, sTempFolder);
                SetDictationStateReturnValue retVal = null;

                string user = UserSettController.QuickAccess.Rules_ActiveAuthorProfileName;

                try
                {
                    // Recovery information points to the original first and is switched to the
                    // working copy once that exists.
                    ErrorRecoveryHelper.storeLastFileInfo(oWorkingFinalFileNames.OrigDictFileSpec, sDictFileSpec);

                    // A dictating user becomes the author of a dictation that has none; the state
                    // write below saves this through the same object.
                    if (bDictating && startingDictPropObj != null && String.IsNullOrEmpty(startingDictPropObj.Author))
                    {
                        startingDictPropObj.Author = user;
                    }
                    _processingFileInfo.IsSrDictation = startingDictPropObj.IsSrDictation;
                    oWorkingOriginalFileNames = new DictFiles(!bUseTempFolderLocation
                                                                ? oWorkingFinalFileNames.OrigDictFileSpec
                                                                : oWorkingFinalFileNames.TmpDictFileSpec);

                    //Set the state in WL before starting it to prevent other processes starting it
                    retVal = setDictationState(oWorkingFinalFileNames.OrigDictFileSpec, startingDictPropObj, finalState, false, user, false);

                    // The previous state is kept for restoring; it stays UNKNOWN when the state
                    // could not be written, and then the error path in the finally block leaves
                    // the state alone.
                    if (retVal != null) currState = retVal.OldDictationState;

                    SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam webDriveParam = null;
                    var utility = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>();
                    bool isWebDriveDictation = utility.IsWebDrivePath(oWorkingFinalFileNames.OrigDictFileSpec);
                    _processingFileInfo.IsWebDrivenDictation = isWebDriveDictation;
                    // A web-drive dictation is checked out first when requested. A stopped
                    // check-out ends the run without an error flag; an aborted one marks an error,
                    // so the finally block restores the state and sends a cancel.
                    if (isWebDriveDictation && synchronizeFromSpeechDrive)
                    {
                        webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(oWorkingFinalFileNames.OrigDictFileSpec, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.CheckOut);
                        new Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveProcess().Start(UploadDictationToWebDrive, webDriveParam, false, true);
                        if (webDriveParam.IsCheckOutStopped)
                        {
                            return;
                        }
                        if (webDriveParam.IsAborted)
                        {
                            bError = true;
                            return;
                        }
                    }

                    // Refreshes the list entry so the new in-progress state shows right away.
                    FolderDSManager.I.refreshDictationEntry(sDictFileSpec, false);

                    if (bUseTempFolderLocation && (oWorkingFinalFileNames.OrigDictFileSpec != oWorkingFinalFileNames.TmpDictFileSpec))
                    {
                        // A stale copy in the temp folder is deleted before the original is copied
                        // there.
                        DictContWrapper.deleteDictation(oWorkingFinalFileNames.TmpDictFileSpec);
                        // Cancel in the overwrite dialog of the temp copy deletes the partial copy
                        // and marks an unhandled cancel, which makes the finally block restore the
                        // previous state.
                        if (DictCopyHelper.copyDictations(sTempFolder, new string[] { oWorkingFinalFileNames.OrigDictFileSpec }, false, true).UserAborted)
                        {
                            // CopyFile asked whether the file should be overwritten and the user chose "Cancel", so the file is not opened
                            try { DictContWrapper.deleteDictation(oWorkingFinalFileNames.TmpDictFileSpec); }
                            catch { }
                            bUnhandledCancelRequest = true;
                            return;
                        }
                        // The working copy's read-only flag is cleared so the player can write to
                        // it.
                        DictContWrapper.clearReadOnlyDictationFlagSafe(oWorkingFinalFileNames.TmpDictFileSpec);
                    }
                    ErrorRecoveryHelper.storeLastFileInfo(oWorkingOriginalFileNames.OrigDictFileSpec, sDictFileSpec);

                    bool bNew = false;
                    // The close, finish and suspend handlers must be in place before the UI opens,
                    // because they set the outcome flags that are read once it returns.
                    registerProcExistingPlayerEventHandlers(bDictating);

                    Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.PlayRecResult playRecResult = null;

                    PlayRecStartingInfo startingInfo = new PlayRecStartingInfo();
                    startingInfo.DictationFileSpec = oWorkingOriginalFileNames.OrigDictFileSpec;

                    // Only WAV, DSS and DS2 dictations get the special-instruction file; the names
                    // are lowercase from DictFiles, so the case-sensitive extension comparison
                    // still matches a file named "REC.DSS".
                    string dictExt = System.IO.Path.GetExtension(oWorkingOriginalFileNames.OrigDictFileSpec);
                    if (dictExt == ".wav" || dictExt == ".dss" || dictExt == ".ds2")
                        startingInfo.SpecialInstructionFileSpec = oWorkingOriginalFileNames.OrigSpecInstrFileSpec;
                    startingInfo.UseStartingFilePosition = true;
                    startingInfo.DictationProperty = DictContWrapper.getDictationPropertyObject(startingInfo.DictationFileSpec);
                    startingInfo.DSSPassword = sEncryptionPassword;

                    // The UI resumes at the stored dictation position when dictating and at the
                    // transcription position otherwise.
                    if (startingDictPropObj != null)
                        startingInfo.StartingFilePosition = bDictating ? startingDictPropObj.DictationPosition : startingDictPropObj.TranscriptionPosition;

                    try
                    {
                        m_sTmpDictXMLFullFileSpec = oWorkingOriginalFileNames.OrigXmlFileSpec;

                        Trace.Log("processExistingDictation: start recorder");

                        switch (details.Action)
                        {
                            case WorkflowAction.Recorder:
                                PlayRecController.I.UpdateHotkeys(UserSettController.I.getAllHotkeyItems());
                                startingInfo.CreateDataExchangeFileAtStart = true;
                                startingInfo.OriginalDictationFileSpec = sDictFileSpec;
                                startingInfo.WorkflowStep = UIWorkflowStep.DigitalRecorderStarted;

                                // M4A files cannot be recorded: a warning is shown, the run is
                                // treated as canceled with an empty result, and ticking the
                                // checkbox turns the warning setting off.
                                if (M4AConvertHelper.IsM4aFile(sDictFileSpec))
                                {
                                    using (FrmMessageWithDisableChk frmDlg = new FrmMessageWithDisableChk())
                                    {
                                        frmDlg.Title = WLStrings.MESSAGE_WARNING_TITLE_M4A_FILE_CANNOT_BE_RECORDED;
                                        frmDlg.Message = WLStrings.MESSAGE_WARNING_M4A_FILE_CANNOT_BE_RECORDED;
                                        frmDlg.CheckBoxText = string.Empty;
                                        frmDlg.MessageBoxButtons = MessageBoxButtons.OK;
                                        frmDlg.Icon = System.Drawing.SystemIcons.Warning;
                                        frmDlg.ShowDialog();

                                        if (frmDlg.CheckBoxChecked)
                                        {
                                            UserSettController.QuickAccess.DisplayM4aRecordingNotSupportedWarning = !frmDlg.CheckBoxChecked;
                                        }
                                    }
                                    m_bProcExistingCanceled = true;
                                    playRecResult = new Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.PlayRecResult();
                                }
                                else
                                {
                                    playRecResult = PlayRecController.I.recordFile(startingInfo);
                                }
                                break;
                            case WorkflowAction.Player:
                            case WorkflowAction.PlayerLimited:
                                PlayRecController.I.UpdateHotkeys(
                                        UserSettController.I.getAllHotkeyItems());
                                startingInfo.CreateDataExchangeFileAtStart = true;
                                startingInfo.OriginalDictationFileSpec = sDictFileSpec;

                                startingInfo.WorkflowStep = UIWorkflowStep.DigitalPlayerStarted;

                                string wavSourceFileName = string.Empty;
                                string m4aSourceFileName = string.Empty;
                                string wavXmlFileName = string.Empty;
                                // The M4A file is converted into a WAV in the temp folder and the
                                // player opens the WAV; afterwards the start info points back to
                                // the M4A and the WAV and its XML are deleted.
                                if (isM4aDigitalPlaying)
                                {
                                    m4aSourceFileName = startingInfo.DictationFileSpec;
                                    ConvertHelper.ConvertDictationAsynchronously(m4aSourceFileName, UserSettController.QuickAccess.USER_TEMP_PATH,
                                        WAVEFORMATEX.Empty, ref wavSourceFileName,
                                        false, null);

                                    wavXmlFileName = wavSourceFileName + ".xml";

                                    startingInfo.DictationFileSpec = wavSourceFileName;
                                }

                                playRecResult = PlayRecController.I.playFileVisible(startingInfo);

                                if (isM4aDigitalPlaying)
                                {
                                    startingInfo.DictationFileSpec = m4aSourceFileName;
                                    //Delete wav and xml files
                                    if (DirectoryHelper.CommonFastFileExists(wavSourceFileName))
                                        DirectoryHelper.deleteFileSafe(wavSourceFileName);
                                    if (DirectoryHelper.CommonFastFileExists(wavXmlFileName))
                                        DirectoryHelper.deleteFileSafe(wavXmlFileName);
                                }

                                break;
                            // Any other action gets an empty result and is treated as canceled, so
                            // the state is restored.
                            default:
                                m_bProcExistingCanceled = true;
                                playRecResult = new Zentevik.GALNENIA.SpeechExec.Worklist.Controllers.PlayRecResult();
                                break;
                        }

                        // A canceled password dialog counts as a cancel. Otherwise the password
                        // returned by the player is kept when the file is DSS-encrypted or no
                        // password was known yet, since it may have changed during playback.
                        if (playRecResult.PasswordCanceled)
                        {
                            m_bProcExistingCanceled = true;
                            m_bProcExistingSuspended = false;
                        }
                        else
                        {
                            //Update the passwords since the encryption passwords might have been changed
                            if (DictContWrapper.DictFileMan.IsFileDSSEncrypted(sDictFileSpec) || String.IsNullOrEmpty(sEncryptionPassword))
                            {
                                sEncryptionPassword = playRecResult.DSSPassword;
                            }
                        }
                    }
                    catch (Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.ConvertM4AException m4aExc)
                    {
                        // A failed M4A conversion is treated as a cancel and shows help; an audio
                        // error while opening marks an open error and returns, so the finally
                        // block restores the previous state.
                        m_bProcExistingCanceled = true;
                        new M4AConvertHelper().ShowHelp(m4aExc.LocalizedMessage);
                    }
                    catch (Zentevik.GALNENIA.SpeechExec.Dictation.Exceptions.ExAudioComException e2)
                    {
                        bFileOpenError = true;
                        ErrorHelper.ShowErrorMessage(e2);
                        return;
                    }
                    finally
                    {
                        // Runs whatever the UI outcome: the handlers and the shared XML path are
                        // removed, so later player windows cannot reach this run.
                        m_sTmpDictXMLFullFileSpec = "";
                        unregisterProcExistingPlayerEventHandlers();
                    }

                    // Cancel restores the previous state and last user on the original, cancels
                    // the web-drive operation and refreshes the entry. If the web-drive cancel is
                    // aborted the run returns early and skips the refresh, but the finally block
                    // still clears the recovery information and removes temp copies, since no
                    // error flag is set.
                    if (m_bProcExistingCanceled)
                    {
                        Trace.Log("processExistingDictation: set canceled dictation states");
                        string userName = (retVal == null ? null : retVal.OldLastUserName);
                        setDictationState(oWorkingFinalFileNames.OrigDictFileSpec, startingDictPropObj, currState, false, userName, false);


                        if (ProcessDictationOnWebDrive(oWorkingFinalFileNames.OrigDictFileSpec, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Cancel) == false)
                        {
                            return;
                        }
                        FolderDSManager.I.refreshDictationEntry(oWorkingFinalFileNames.OrigDictFileSpec, false);

                        // When a temp copy was used, its state is restored as well.
                        if (oWorkingOriginalFileNames.OrigDictFileSpec != oWorkingFinalFileNames.OrigDictFileSpec)
                        {
                            setDictationState(oWorkingOriginalFileNames.OrigDictFileSpec, currState, userName, false);
                            FolderDSManager.I.refreshDictationEntry(oWorkingOriginalFileNames.OrigDictFileSpec, false);
                        }

                        ErrorRecoveryHelper.clearLastFileInfo();
                        return;
                    }

                    //The dictation finished or suspended
                    updateXMLFromSoundFile(oWorkingOriginalFileNames.OrigXmlFileSpec, oWorkingOriginalFileNames.OrigDictFileSpec, false, playRecResult);
                    // After finish or suspend the working copy's XML is refreshed from the audio,
                    // and when dictating the priority and transfer error fields are updated.
                    if (bDictating)
                    {
                        saveAudioRelatedDictationProperties(oWorkingOriginalFileNames.OrigDictFileSpec, null);
                    }
                    // Final state: dictating gives READY_PAUSING or READY, transcribing gives
                    // TRANSCRIBING_PAUSING or READY_TRANSCRIBING, depending on whether suspend was
                    // pressed.
                    if (bDictating)
                    {
                        finalState = m_bProcExistingSuspended ? enDictationState.READY_PAUSING : enDictationState.READY;
                    }
                    else
                    {
                        finalState = m_bProcExistingSuspended ? enDictationState.TRANSCRIBING_PAUSING : enDictationState.READY_TRANSCRIBING;
                    }

                    Trace.Log("processExistingDictation: final state:" + finalState.ToString());

                    IDictationProperty dictToSave = DictContWrapper.getDictationPropertyObject(oWorkingOriginalFileNames.OrigDictFileSpec);

                    StorePropertyController.I.SaveEditablePropertiesIfEnabled(dictToSave);

                    string finalFolder = "";
                    string strLocalDict = UserSettController.QuickAccess.USER_LOCALWORK_PATH;


                    bool bCopyAttachmentsIfNeeded = false;
                    // A suspended dictation stays in its original folder; a finished one goes to
                    // the transcription-finished folder configured for it.
                    if (m_bProcExistingSuspended)
                    {
                        finalFolder = oWorkingFinalFileNames.OrigDictFileFullPath;
                    }
                    else
                    {
                        finalFolder = UserSettController.QuickAccess.GetAppropriateFolderPathForDictation(oWorkingFinalFileNames.OrigDictFileSpec,SpeechExec.Common.IDs.FolderType.TRANSCRIBE_FINISHED_FOLDER);
                    }

                    bool bFinalFolderUsed = true;
                    Trace.Log("processExistingDictation: final path:" + finalFolder);
                    // When dictating into an unwritable final folder, the local work folder is
                    // used instead.
                    if (bDictating && finalFolder != "" && DirectoryHelper.directoryWritable(finalFolder) == false)
                    {
                        bFinalFolderUsed = false;
                        finalFolder = strLocalDict;
                        Trace.Log("processExistingDictation: final path changed to LOCALWORK:" + strLocalDict);
                    }
                    // Describes the working copy with the final folder as its temp part, so
                    // TmpDictFileSpec is the destination path, e.g. working "c:\tmp\rec.dss" and
                    // final "E:\Fin" give "e:\fin\rec.dss".
                    DictFiles oWorkingFinalFileNamesBackup = new DictFiles(oWorkingOriginalFileNames.OrigDictFileSpec, finalFolder);

                    // The final state is written to both the original and the working copy before
                    // any copy, so the copied file already carries it.
                    setDictationState(oWorkingFinalFileNames.OrigDictFileSpec, bNew ? enDictationState.READY_TRANSCRIBING : finalState, user, false);
                    setDictationState(oWorkingFinalFileNamesBackup.OrigDictFileSpec, bNew ? enDictationState.READY_TRANSCRIBING : finalState, user, false);

                    if (bCopyAttachmentsIfNeeded)
                    {
                        if(bFinalFolderUsed)
                        {
                            var webDriveClient = ObjectFactory.GetInstance<SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveSettingsController>();
                            SpeechExec.Common.SystemSettings.SettingItems.FolderItem archiveFolderItem = null;
                            bool visible = false;
                            var _utility = ObjectFactory.GetInstance<SpExec.WebDrive.Client.WebDriveUtility>();
                            bool _isWebDrivenArchive = _utility.IsWebDrivePath(finalFolder);

                            if (_isWebDrivenArchive == false)
                            {
                                archiveFolderItem = bDictating ? UserSettController.I.getFolderItem(SpeechExec.Common.IDs.FolderType.AUTH_ARCHIVE_FOLDER) :
                                                                UserSettController.I.getFolderItem(SpeechExec.Common.IDs.FolderType.TRAN_ARCHIVE_FOLDER);

                                visible = archiveFolderItem.Visible;
                            }
                            else
                            {
                                try
                                {
                                    visible = webDriveClient.GetSELiveFolderVisibility(SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveFolderTypes.Archive);
                                }
                                catch
                                {
                                    visible = false;
                                }
                            }

                            //Show warning if the archive folder is not visible
                            if (visible == false)
                            {
                                //Ask only if the user didn't ask not to
                                if (UserSettController.QuickAccess.WL_DisplayArchiveFolderVisibilityWarning)
                                {
                                    using (FrmMessageWithDisableChk frmDlg = new FrmMessageWithDisableChk())
                                    {
                                        frmDlg.CheckBoxText = WLStrings.TEXT_DO_NOT_SHOW_THIS_WARNING_AGAIN;
                                        frmDlg.Title = WLStrings.MESSAGE_ARCHIVE_FOLDER_NOT_VISIBLE_CAPTION;
                                        frmDlg.MessageBoxButtons = MessageBoxButtons.YesNo;
                                        frmDlg.Message = string.Format(WLStrings.MESSAGE_DICTATION_MOVED_TO_ARCHIVE_SHALL_ARCHIVE_BE_DISPLAYED,
                                                                Path.GetFileName(oWorkingFinalFileNamesBackup.OrigDictFileSpec));
                                        frmDlg.Icon = System.Drawing.SystemIcons.Question;
                                        if (DialogResult.Yes == frmDlg.ShowDialog())
                                        {
                                            //Set visibility for the archive folder for the user to see it
                                            if (!_isWebDrivenArchive)
                                            {
                                                archiveFolderItem.Visible = true;
                                                UserSettController.I.setFolderItem(archiveFolderItem);
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    webDriveClient.SetSELiveFolderVisibility(SpExec.WebDrive.Client.Activation.ClientSettings.WebDriveFolderTypes.Archive, true);
                                                }
                                                catch { }
                                            }
                                        }

                                        UserSettController.QuickAccess.WL_DisplayArchiveFolderVisibilityWarning = !frmDlg.CheckBoxChecked;
                                    }
                                }
                            }
                        }
                    }

                    // A copy is needed only when the final folder differs from the working copy's
                    // folder, compared case-insensitively; copyToFinalForTrans returns names whose
                    // temp part is the real destination, which may be a renamed file.
                    bool needFinalCopy = finalFolder != "" &&
                        (oWorkingFinalFileNamesBackup.OrigDictFileFullPath.ToLower() !=
                        finalFolder.ToLower());
                    if (needFinalCopy)
                    {
                        //Copy to the FINAL place (ARCHIVE, LOCALWORK, SPOOL)
                        oWorkingFinalFileNamesBackup = copyToFinalForTrans(bOrigFileIsEncrypted, false,
                            sDictFileSpec, oWorkingFinalFileNamesBackup, finalFolder, sEncryptionPassword, bCopyAttachmentsIfNeeded);

                        FolderDSManager.I.refreshDictationEntry(oWorkingFinalFileNamesBackup.OrigDictFileSpec, false);
                    }

                    if (finalFolder != "")
                    {
                        // The destination copy gets the final state too.
                        setDictationState(oWorkingFinalFileNamesBackup.TmpDictFileSpec, bNew ? enDictationState.READY_TRANSCRIBING : finalState, user, false);
                    }

                    // delete the original dictation if it was moved to its final place
                    bool bOriginalDeleted = false;
                    Trace.Log("processExistingDictation: delete orig files");
                    // The original is deleted when the final state means it now lives elsewhere:
                    // dictating into READY, READY_PAUSING, READ_PROCESSING or DEF_RECOGNIZING,
                    // finishing a transcription, or a speech-recognition dictation ending in a
                    // transcription state. The next check also requires its path to differ from
                    // the destination path TmpDictFileSpec.
                    bool bDeleteOriginal =
                        (bDictating && (finalState == enDictationState.READY || finalState == enDictationState.READY_PAUSING ||
                            finalState == enDictationState.READ_PROCESSING || finalState == enDictationState.DEF_RECOGNIZING)) ||
                        (!bDictating && finalState == enDictationState.READY_TRANSCRIBING) ||
                        (startingDictPropObj.IsSrDictation && bDictating &&
                            (finalState == enDictationState.READY_TRANSCRIBING || finalState == enDictationState.DEF_TRANSCRIBING));
                    if (bDeleteOriginal &&
                        (oWorkingFinalFileNames.OrigDictFileSpec.ToLower() != oWorkingFinalFileNamesBackup.TmpDictFileSpec.ToLower()))
                    {
                        DictContWrapper.deleteDictation(oWorkingFinalFileNames.OrigDictFileSpec);
                        bOriginalDeleted = true;
                    }

                    // Only a finished, not suspended, run sends the finished event with file type,
                    // length and encryption; failures are only logged.
                    if (m_bProcExistingSuspended == false)
                    {
                        try
                        {
                            dictToSave = DictContWrapper.getDictationPropertyObject(oWorkingFinalFileNamesBackup.TmpDictFileSpec);
                            SEProTelemetryArguments speechExecProTelemetryArguments = SEProTelemetryHelper.GetTelemetryArguments(oWorkingFinalFileNamesBackup.TmpDictFileSpec, dictToSave.DictationLength, dictToSave.Encrypted, dictToSave.IsSrDictation);
                            SEProTelemetry.TrackEvent(SEProTelemetryHelper.SEProTelemetryEvent_TranscriptionFinished,
                                    ("dictationType",
                                        dictToSave.IsSrDictation ? SEProTelemetryDictationType.SRDragonNaturallySpeaking.ToString() : SEProTelemetryDictationType.ClassicRecording.ToString()),
                                    ("fileExtension", speechExecProTelemetryArguments.FileExtension),
                                    ("dictationLength", speechExecProTelemetryArguments.DictationLength),
                                    ("encrypted", speechExecProTelemetryArguments.IsEncrypted),
                                    ("DragonNaturallySpeakingEdition", speechExecProTelemetryArguments.DragonNaturallySpeakingEdition),
                                    ("DragonNaturallySpeakingVersion", speechExecProTelemetryArguments.DragonNaturallySpeakingVersion));
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                    }
                    if (isWebDriveDictation)
                    {
                        // The web-drive target is the destination copy, or the original when no
                        // destination name exists.
                        string destinationFullPath = string.IsNullOrEmpty(oWorkingFinalFileNamesBackup.TmpDictFileSpecCaseSensitive) ? oWorkingFinalFileNames.OrigDictFileSpecCaseSensitive : oWorkingFinalFileNamesBackup.TmpDictFileSpecCaseSensitive;

                        // A deleted original means the dictation moved: the same path sends
                        // Delete, another path sends finish with the new name. Otherwise a plain
                        // finish or suspend is sent.
                        if (bOriginalDeleted)
                        {
                            if (string.Compare(oWorkingFinalFileNames.OrigDictFileSpec, destinationFullPath, true) == 0)
                            {
                                webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(oWorkingFinalFileNames.OrigDictFileSpec, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Delete);
                            }
                            else
                            {
                                webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(oWorkingFinalFileNames.OrigDictFileSpec, destinationFullPath, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.FinishOrSuspendWithNewName);
                            }
                        }
                        else
                        {
                            webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(destinationFullPath, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.FinishOrSuspend);
                        }

                        new Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveProcess().Start(destinationFullPath, UploadDictationToWebDrive, webDriveParam);
                        // An aborted upload returns without an error flag, so the finally block
                        // still clears the recovery information and deletes the temp copies.
                        if (webDriveParam.IsAborted)
                        {
                            return;
                        }

                        // The upload may have stored the dictation under another name; the name
                        // sets are rebuilt from that name so the refresh below uses the real file,
                        // and the original set is rebuilt too when it pointed to the same file as
                        // the destination.
                        if (string.Compare(destinationFullPath, webDriveParam.DictationFileSpec, true) != 0)
                        {
                            //if the final destination was copied into the temp because of unique file name creation
                            if (string.Compare(oWorkingFinalFileNames.OrigDictFileSpec, oWorkingFinalFileNamesBackup.TmpDictFileSpec, true) == 0)
                            {
                                oWorkingFinalFileNames = new DictFiles(webDriveParam.DictationFileSpec, oWorkingFinalFileNames.TmpDictFileFullPath);
                            }
                            oWorkingFinalFileNamesBackup = new DictFiles(webDriveParam.DictationFileSpec, oWorkingFinalFileNamesBackup.TmpDictFileFullPath);
                        }
                    }

                    Trace.Log("processExistingDictation: ");
                    // Only a destination that exists is refreshed in the list.
                    if (DirectoryHelper.CommonFastFileExists(oWorkingFinalFileNamesBackup.TmpDictFileSpec))
                    {
                        FolderDSManager.I.refreshDictationEntry(oWorkingFinalFileNamesBackup.TmpDictFileSpec, false);
                    }
                }
                catch (Exception e)
                {
                    // Any exception in the finishing steps is shown and marks the run as failed.
                    bError = true;
                    ErrorHelper.ShowErrorMessage(e);
                }
                finally
                {
                    // Recovery information is kept after an error, so the failed file can still be
                    // found later.
                    if (!bError)
                    {
                        ErrorRecoveryHelper.clearLastFileInfo();
                    }

                    // On error, open error or a canceled temp copy, the previous state and last
                    // user are restored, provided one was recorded, and a cancel is sent to the
                    // web drive.
                    if (bError || bFileOpenError || bUnhandledCancelRequest)
                    {
                        if (currState != enDictationState.UNKNOWN)
                        {
                            setDictationState(oWorkingFinalFileNames.OrigDictFileSpec, currState, retVal == null ? null : retVal.OldLastUserName, false);

                            ProcessDictationOnWebDrive(oWorkingFinalFileNames.OrigDictFileSpec, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Cancel);
                        }
                    }
                    else
                    {
                        // Any run that ends without those flags and used the temp folder deletes
                        // the temp copy and the working copy, unless the dictation itself lives in
                        // the temp folder.
                        if (bUseTempFolderLocation)
                        {
                            //Clean up the temporary local files from PC (if used at all)
                            DictFiles oTempFileNames = new DictFiles(sDictFileSpec, sTempFolder);
                            if (sDictFileSpec.ToLower() != oTempFileNames.TmpDictFileSpec)
                            {
                                try
                                {
                                    DictContWrapper.deleteDictation(oTempFileNames.TmpDictFileSpec);
                                }
                                catch (Exception e2)
                                {
                                    Trace.LogError("processExistingDictation delete _deleteFiles.TmpDictFileSpec: ");
                                    Trace.LogError(e2.Message);
                                }
                                try
                                {
                                    DictContWrapper.deleteDictation(oWorkingOriginalFileNames.OrigDictFileSpec);
                                }
                                catch (Exception e2)
                                {
                                    Trace.LogError("processExistingDictation delete _workingDictFiles.OrigDictFileSpec: ");
                                    Trace.LogError(e2.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool ProcessDictationOnWebDrive(string dictationFullFileName, SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType operationType)
        {
            Trace.LogEnter("WorkflowManager", "ProcessDictationOnWebDrive", "{0}", dictationFullFileName);
            // Runs a single web-drive operation through UploadDictationToWebDrive and reports
            // false only when it was aborted.
            var webDriveParam = new SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam(dictationFullFileName, operationType);
            new Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.WebDriveProcess().Start(dictationFullFileName, UploadDictationToWebDrive, webDriveParam);
            if (webDriveParam.IsAborted)
            {
                return false;
            }
            return true;
        }

        internal static void UploadDictationToWebDrive(object threadParam)
        {
            Trace.LogEnter("WorkflowManager", "UploadDictationToWebDrive");
            // The thread parameter must be this parameter type; any other object makes the cast
            // throw InvalidCastException.
            var webDriveParam = (SpExec.WebDrive.Client.ThreadParams.RecordOrTranscribeDictationThreadParam)threadParam;

            try
            {
                // The progress form is started first and ended in the finally block, even when an
                // operation throws or returns false.
                webDriveParam.ProgressForm.Begin();
                //Create the progress view object
                var view = new Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.Views.RecordOrTranscribeDictationView(webDriveParam.ProgressForm);
                //Create the view model object with the progress view
                var vm = new SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationVM(view);
                //Stop WebDrive Background syncronization and wait if it is processing a dictation
                view.InterruptBackgroundSynchronizationAndWaitForExitIfRunning();

                bool result;
                // Each operation type maps to one view model call; an unknown type counts as a
                // failure.
                switch (webDriveParam.OperationType)
                {
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.TRANSCRIBE:
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Edit:
                        result = vm.SynchronizeSourceDictation(webDriveParam.DictationFileSpec);
                        // Synchronizing also reports whether the simple player was requested; a
                        // check-out reports whether it was stopped, which
                        // processExistingDictationInner treats as a quiet end rather than an
                        // error.
                        webDriveParam.SimplePlayerRequested = view.SimplePlayerRequested;
                        break;
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.CheckOut:
                        result = vm.CheckOut(webDriveParam.DictationFileSpec);
                        webDriveParam.IsCheckOutStopped = view.IsCheckOutStopped;
                        break;
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.FinishOrSuspend:
                        result = vm.FinishOrSuspend(webDriveParam.DictationFileSpec);
                        break;
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.FinishOrSuspendWithNewName:
                        result = vm.FinishOrSuspendWithNewName(webDriveParam.DictationFileSpec, webDriveParam.NewDictationFileSpec);
                        break;
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Delete:
                        result = vm.Delete(webDriveParam.DictationFileSpec);
                        break;
                    case SpExec.WebDrive.Client.ViewModels.SingleDictationOperations.RecordOrTranscribeDictationType.Cancel:
                        result = vm.Cancel(webDriveParam.DictationFileSpec);
                        break;

                    default:
                        result = false;
                        break;
                }
                // A file name reported by the view replaces the requested one, which is how
                // processExistingDictationInner learns about a renamed upload.
                if (string.IsNullOrEmpty(view.DictationFileSpec) == false)
                    webDriveParam.DictationFileSpec = view.DictationFileSpec;

                // A false result marks the parameter as aborted; callers check IsAborted
                // afterwards.
                if (result == false)
                {
                    webDriveParam.IsAborted = true;
                    return;
                }
            }
            finally
            {
                webDriveParam.ProgressForm.End();
            }
        }

        /// <summary>
        /// This method will move or copy transcribed files and all XML informatio from it back to original location. One usage
        /// is to move temporary local working copy of downloaded filed back to original SDS or web folder - see TranscribeWaitingList
        /// Another use is to forcibly overwrite final original transcribed dictation with temporary local working copy (must _almost_ always
        /// be decrypted  - edited dictation)
        /// </summary>
        /// <param name="bOrigFileWasEncrypted">original dictation file was decrypted. Usually the case if we want to overwrite with decrypted file,
        /// can be the case when we return the temporary file if that was created for other purposes.</param>
        /// <param name="bWorkingCopyIsConverted">if file was converted, for example from ADPCM to PCM. In that case the audio will be same but XML will be
        /// modified. Only this affects the behaviour, since if file was converted the XML will be just copied without any checks on property timestamp.
        /// If file was not converted then the XML will be copied only if the copy is newer then the original. AudioManager may decide conversion, it is
        /// not part of WL logic decisions.</param>
        /// <param name="sOrigFileSpec">destination file, that usually is the original one and where the copy(s) are moved/copied</param>
        /// <param name="finalDictFiles">all information about the source dictation, including xml and ppi</param>
        /// <param name="sFinalDestPath">destination path, this will be needed when we are just moving the temporary copy to different final location after
        /// it was re-encrypted/checked-in etc.</param>
        /// <param name="sOrigEncryptionPassword">new encryption password. Must be provided if the original filename was encrypted and temporary file was not.</param>
        /// <returns>final file information, including all necessary file names and paths</returns>
        private static DictFiles copyToFinalForTrans(bool bOrigFileWasEncrypted, bool bWorkingCopyIsConverted, string sOrigFileSpec, DictFiles finalDictFiles,
            string sFinalDestPath, string sOrigEncryptionPassword, bool archiving)
        {
            // origFileSpec starts as the working copy and tmpFileSpec is the destination. When a
            // copy happens, the returned DictFiles keeps the working copy as original and points
            // its temp fields to where the copy really went.
            Trace.LogEnter("WorkflowManager", "copyToFinalForTrans", "{0}, {1}, {2}, {3}", bOrigFileWasEncrypted, bWorkingCopyIsConverted, sOrigFileSpec, sFinalDestPath);
            string origFileSpec = finalDictFiles.OrigDictFileSpecCaseSensitive;
            string tmpFileSpec = finalDictFiles.TmpDictFileSpecCaseSensitive;

            // With bWorkingCopyIsConverted false the first clause of the condition below is always
            // true, so that block runs whenever the working copy was not converted and
            // sOrigFileSpec exists.
            bool modifiedXmlCopied = false;
            //we do not want this code for some cases
            //1. When the temporary file was encrypted and the original was not so still it is needed to re-encrypt
            //   but copy the XML/non-header audio properties too
            //2. When the temporary file WAS converted but (hypothetically) the original file named was encrypted (either with Microsoft encryption or
            //   with SpeechExec encryption). So +the converted file must be saved as new encrypted in the destination, AND the XML header and
            //   non-header audio properties must be copied too.
            if (!(bOrigFileWasEncrypted & bWorkingCopyIsConverted) && !bWorkingCopyIsConverted &&
                DirectoryHelper.CommonFastFileExists(sOrigFileSpec))
            {
                //If the original exists then we want to move the XML properties of the file into it regardless
                //if the the user wants to keep or not.
                string sSrcPath = finalDictFiles.OrigDictFileSpec + ".xml";
                // The working copy's XML is pushed onto the original's XML; when both are the same
                // file nothing is copied, and a failed copy is only logged.
                string sDestFile = sOrigFileSpec + ".xml";

                try
                {
                    // Without a working copy elsewhere the properties are already there: a file is not copied onto itself.
                    if (string.Compare(sSrcPath, sDestFile, true) != 0)
                        DirectoryHelper.copyFileWithReadOnlyClear(sSrcPath, sDestFile);
                }
                catch (Exception e)
                {
                    Trace.LogError(string.Format("copyToFinalForTrans: copy updated xml failed from {0} to {1}. ", sSrcPath, sDestFile), e);
                }
               
                // Attachments go to the folder of sOrigFileSpec in this case.
                CopyAttachedDocumentIfNeeded(finalDictFiles, Path.GetDirectoryName(sOrigFileSpec), bOrigFileWasEncrypted, sOrigEncryptionPassword, archiving);

                modifiedXmlCopied = true;
                // From here on the copy source is sOrigFileSpec, after the XML update above.
                origFileSpec = sOrigFileSpec;
            }

            //hopefully we never ever end up in having different destination and temporary file case, but just in that native would overwrite,
            //leave these methods...
            string outputDirectory = DirectoryHelper.getDirectory(tmpFileSpec, true);
            Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult fileOpResult = new Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult(true);
            fileOpResult.DestinationFileInfo = new FileInfo(sOrigFileSpec);

            // When source and destination differ, NO_ALL is passed so an existing destination is
            // not overwritten without a question; innerCopyFile may still pick a unique name or
            // ask for one. An identical path is not copied at all.
            enFileOpDialogResult allow = (origFileSpec.ToLower() != finalDictFiles.TmpDictFileSpec.ToLower() ? enFileOpDialogResult.NO_ALL : enFileOpDialogResult.YES_ALL);
            fileOpResult = copyFile(origFileSpec, outputDirectory, false, false, allow, false, enDictationState.UNKNOWN);
            if (!fileOpResult.OperationHappened)
            {
                //since the copy was cancelled or not tried (if the same name) check if we at least don't have a different name (temporary file case)
                //if we do then the state was changed to unknown wrongly so we delete the destination file and reset its state
                //alternatively the operation was cancelled and then we need to ask whether to revert to the source file
                if (sOrigFileSpec.ToLower() != origFileSpec.ToLower())
                {
                    // Nothing was copied and the destination differs from the source:
                    // sOrigFileSpec is deleted and the source copied into its folder with NO as
                    // the overwrite answer.
                    outputDirectory = DirectoryHelper.getDirectory(sOrigFileSpec, true);
                    DictContWrapper.deleteDictation(sOrigFileSpec);
                    fileOpResult = copyFile(origFileSpec, outputDirectory, false, false, enFileOpDialogResult.NO, false, enDictationState.UNKNOWN);
                }
                else
                {
                    // Nothing was copied because source and destination are the same file, which
                    // counts as done with sOrigFileSpec as destination.
                    fileOpResult = new Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.FileOperationResult(true);
                    fileOpResult.DestinationFileInfo = new FileInfo(sOrigFileSpec);
                }
            }

            if (fileOpResult.OperationHappened && (fileOpResult.DestinationFileInfo != null))
            {
                string tmpFileSpecUsingTheActualDestination = fileOpResult.DestinationFileInfo.FullName;
                // An XML-only copy reports the XML as destination; the ".xml" is stripped so the
                // names point to the audio, e.g. "e:\fin\rec.dss.xml" becomes "e:\fin\rec.dss".
                if (origFileSpec.EndsWith(".xml") == false && fileOpResult.DestinationFileInfo.FullName.EndsWith(".xml"))
                {
                    tmpFileSpecUsingTheActualDestination =  DirectoryHelper.getFullFileNameWithoutExtension(tmpFileSpecUsingTheActualDestination);
                }
                DictFiles tmp = new DictFiles(tmpFileSpecUsingTheActualDestination);
                // The set is rebuilt without a temp folder and then given the destination's file,
                // its folder with a trailing separator, and its XML name.
                finalDictFiles = new DictFiles(finalDictFiles.OrigDictFileSpecCaseSensitive);
                //set the temporary file info to the one of the destination file
                finalDictFiles.TmpDictFileSpec = tmp.OrigDictFileSpecCaseSensitive;
                finalDictFiles.TmpDictFileFullPath = fileOpResult.DestinationFileInfo.DirectoryName.addMissingBackslash();
                finalDictFiles.TmpXmlFileSpec = finalDictFiles.TmpDictFileSpec + ".xml";
            }


            // Attachments go to the destination folder when they were not copied in the first
            // block.
            if (!bWorkingCopyIsConverted && !modifiedXmlCopied)
            {
                CopyAttachedDocumentIfNeeded(finalDictFiles, outputDirectory,bOrigFileWasEncrypted, sOrigEncryptionPassword,archiving);
            }

            //************************************
            //Setting the dictation to be encrypted.
            //Checking Tmp file if it is encrypted. It might happen that the current xml is missing the crypto mark
            //if the operation was NOT a copy. So let's set that one even the DS file doesn't have the mark. Otherwise
            //if the user modified the file while in Player, the encrypted version will miss the crypto mark
            //*********************************
            if (bOrigFileWasEncrypted)
            {
                // Starts as true so that a failing encryption check still marks the copy as
                // encrypted.
                bool isEncryptedLastCheck = true;
                try
                {
                    isEncryptedLastCheck = DictContWrapper.DictFileMan.IsFileEncrypted(finalDictFiles.TmpDictFileSpec);
                }
                catch
                {}
                if (isEncryptedLastCheck)
                {
                    IDictationProperty prop = DictContWrapper.getDictationPropertyObject(finalDictFiles.TmpDictFileSpec);
                    if (prop != null)
                    {
                        prop.SetCustomProperty("Encrypted", true);
                        prop.SaveDictationProperties();
                    }
                }
            }
            //***********************

            return finalDictFiles;
        }


        private static void CopyAttachedDocumentIfNeeded(DictFiles finalDictFiles, string destDir,
            bool bOrigFileWasEncrypted, string sOrigEncryptionPassword,bool archiving)
        {
            // Attachment paths are relative to the working copy's folder and are recreated under
            // destDir, e.g. "docs\letter.doc" goes from "<working folder>\docs\letter.doc" to
            // "<destDir>\docs\letter.doc".
            IDictationProperty dict = DictContWrapper.getDictationPropertyObject(finalDictFiles.OrigDictFileSpec);
            if (dict != null)
            {
                foreach(string documentRelativePath in dict.AttachedDocuments)
                {
                    //copy attachments
                    try
                    {
                        string sDestDocument = Path.Combine(destDir, documentRelativePath);

                        DirectoryHelper.copyFileWithReadOnlyClear(Path.Combine(finalDictFiles.OrigDictFileFullPath, documentRelativePath), sDestDocument);

                        // With a password, archiving with the decrypt setting on decrypts
                        // encrypted attachments; otherwise attachments of an encrypted dictation
                        // are encrypted when they are not yet. The stored password is decoded
                        // before use.
                        if (!string.IsNullOrEmpty(sOrigEncryptionPassword))
                        {
#pragma warning disable CS0618 // Type or member is obsolete
                            if (archiving && UserSettController.QuickAccess.WL_Archive_DecryptEncryptedDocument)
                            {
                                if (DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(sDestDocument))
                                    DictContWrapper.DictFileMan.DecryptFileWithSpeechExecEncryption(sDestDocument, UICommon.Forms.FrmPwdDlg.EncryptionObject.DecryptString(sOrigEncryptionPassword));
                            }
                            else if (bOrigFileWasEncrypted && !DictContWrapper.DictFileMan.IsFileSpeechExecEncrypted(sDestDocument))
                                DictContWrapper.DictFileMan.EncryptFileWithSpeechExecEncryption(sDestDocument, UICommon.Forms.FrmPwdDlg.EncryptionObject.DecryptString(sOrigEncryptionPassword));
#pragma warning restore CS0618 // Type or member is obsolete
                        }

                    }
                    catch (Exception e2)
                    {
                        // A failing attachment is logged and the loop goes on with the next one.
                        Trace.LogError("copyToFinalForTrans: copy document failed: " + documentRelativePath);
                        Trace.LogError(e2);
                    }
                }
            }
        }

        private static bool IsAudioFormatSame(WAVEFORMATEX wavFormatInfo, IDictationFileAudioInformation audioInfo)
        {
            Trace.LogEnter("WorkflowManager", "IsAudioFormatSame");
            // The formats match only when all seven fields are equal, including the extra-info
            // size.
            if (audioInfo.FormatTag == wavFormatInfo.wFormatTag &&
                audioInfo.Channels == wavFormatInfo.nChannels &&
                audioInfo.SamplesPerSec == wavFormatInfo.nSamplesPerSec &&
                audioInfo.AvgBytesPerSec == wavFormatInfo.nAvgBytesPerSec &&
                audioInfo.BlockAlign == wavFormatInfo.nBlockAlign &&
                audioInfo.BitsPerSample == wavFormatInfo.wBitsPerSample &&
                audioInfo.Size == wavFormatInfo.extraInfoSize
                )
                return true;
            return false;
        }

        internal static bool convertExistingDictation(WAVEFORMATEX targetFormat, ref DictFiles origWorkingFiles, bool ignoreDssProModeCheckForConversion, 
            enWebDriveSynchronizationMode webDriveSyncMode = enWebDriveSynchronizationMode.Off)
        {
            Trace.LogEnter("WorkflowManager", "convertExistingDictation", "{0}", ignoreDssProModeCheckForConversion);
            try
            {
                // No conversion is done when the audio already has the target format.
                IDictationFileAudioInformation audio = DictContWrapper.getDictationAudioInfoObject(origWorkingFiles.OrigDictFileSpec);
                //check convert needed - that also includes check for conversion possibility
                if (IsAudioFormatSame(targetFormat, audio))
                    return true;

                NameValueCollection convertResult = ConvertHelper.convertDictations(new string[] { origWorkingFiles.OrigDictFileSpec }, true, true,
                    targetFormat, ignoreDssProModeCheckForConversion, webDriveSyncMode);
                // When the converted file has another name, origWorkingFiles is replaced with
                // names built from it, so the caller continues with the new file.
                if (convertResult != null && convertResult.Count > 0 && convertResult[0].ToLower() != origWorkingFiles.OrigDictFileSpec)
                {
                    //converted filename has changed most probably because conversion was from ADPCM to PCM, so keep the new file name
                    origWorkingFiles = new DictFiles(convertResult[0].ToLower());
                }
            }
            catch (Exception ex)
            {
                // Conversion errors are logged and shown, and false tells the caller to stop.
                Trace.PublishException(ex);
                FormManager.MsgBox(WLStrings.MESSAGE_ERROR_WHEN_CONVERTING_DICT,
                            SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #region Internal struct that used to encapsulate variant of dictation filenames info and calculations
        /// <summary>
        /// Value type holding every derived name of one dictation: lowercase and case-sensitive
        /// full specs, folder, name, extension, XML and special-instruction file, plus optional
        /// names for a copy in another folder. Names are worked out once in the constructor; the
        /// setters change only their own field, so setting OrigDictFileSpec does not update
        /// OrigXmlFileSpec.
        /// </summary>
        public struct DictFiles
        {
            private string m_OrigDictFileSpec;
            private string m_OrigDictFileSpecCaseSensitive;
            private string m_OrigDictFileName;
            private string m_OrigDictFileNameWithExtension;
            private string m_OrigDictFileFullPath;
            private string m_OrigDictFileExtension;
            private string m_OrigXmlFileSpec;
            private string m_OrigSpecInstrFileSpec;

            private string m_TmpDictFileSpec;
            private string m_TmpDictFileSpecCaseSensitive;

            private string m_TmpDictFileFullPath;
            private string m_TmpXmlFileSpec;

            /// <summary>
            /// An empty path, as used for the placeholder in processExistingDictationInner, leaves
            /// every field empty.
            /// </summary>
            public DictFiles(string origDictFileSpec)
                : this(origDictFileSpec, "")
            {
                Trace.LogEnter("SetDictationStateReturnValue", "DictFiles", "{0}", origDictFileSpec);

            }

            internal DictFiles(string origDictFileSpec, string sTempFolder)
            {
                Trace.LogEnter("SetDictationStateReturnValue", "DictFiles", "{0}, {1}", origDictFileSpec, sTempFolder);

                m_OrigDictFileName = m_OrigDictFileFullPath = m_OrigDictFileExtension = m_OrigXmlFileSpec = m_OrigSpecInstrFileSpec =
                    m_OrigDictFileNameWithExtension = "";
                m_TmpDictFileSpec = m_TmpDictFileSpecCaseSensitive = m_TmpDictFileFullPath = m_TmpXmlFileSpec = "";

                // Both forms of the full spec are trimmed; the lowercase form is the one compared
                // elsewhere.
                m_OrigDictFileSpecCaseSensitive = origDictFileSpec.Trim();
                m_OrigDictFileSpec = m_OrigDictFileSpecCaseSensitive.ToLower();

                if (m_OrigDictFileSpec == "")
                    return;

                m_OrigDictFileName = DirectoryHelper.getFileNameWithoutExtension(m_OrigDictFileSpec);
                m_OrigDictFileFullPath = DirectoryHelper.getDirectory(m_OrigDictFileSpec, true);
                m_OrigDictFileExtension = DirectoryHelper.getFileExtension(m_OrigDictFileSpec, true);
                m_OrigDictFileNameWithExtension = DirectoryHelper.getFileName(m_OrigDictFileSpec, true);
                // E.g. "D:\Work\Rec.DSS" gives "d:\work\rec.dss", XML "d:\work\rec.dss.xml" and
                // special instructions "d:\work\reci.dss".
                m_OrigSpecInstrFileSpec = m_OrigDictFileFullPath + m_OrigDictFileName
                    + "i" + m_OrigDictFileExtension;
                m_OrigXmlFileSpec = m_OrigDictFileSpec + ".xml";

                // With a temp folder the copy names use the lowercase file name, e.g. temp
                // "C:\Tmp" gives "C:\Tmp\rec.dss" and "c:\tmp\rec.dss".
                if (sTempFolder != null && sTempFolder != "")
                {
                    sTempFolder = sTempFolder.addMissingBackslash();
                    m_TmpDictFileFullPath = sTempFolder.ToLower();
                    m_TmpDictFileSpecCaseSensitive = sTempFolder + m_OrigDictFileNameWithExtension;
                    m_TmpDictFileSpec = m_TmpDictFileSpecCaseSensitive.ToLower();
                    m_TmpXmlFileSpec = m_TmpDictFileSpec + ".xml";
                }
            }

            public string OrigDictFileSpec
            {
                get { return m_OrigDictFileSpec; }
                set { m_OrigDictFileSpec = value.Trim().ToLower(); m_OrigDictFileSpecCaseSensitive = value.Trim(); }
            }

            public string OrigDictFileSpecCaseSensitive
            {
                get { return m_OrigDictFileSpecCaseSensitive; }
            }

            internal string OrigDictFileName
            {
                get { return m_OrigDictFileName; }
                set { m_OrigDictFileName = value.Trim().ToLower(); }
            }

            internal string OrigDictFileNameWithExtension
            {
                get { return m_OrigDictFileNameWithExtension; }
                set { m_OrigDictFileNameWithExtension = value.Trim().ToLower(); }
            }

            internal string OrigDictFileFullPath
            {
                get { return m_OrigDictFileFullPath; }
                set { m_OrigDictFileFullPath = value.Trim().ToLower(); }
            }

            internal string OrigDictFileExtension
            {
                get { return m_OrigDictFileExtension; }
                set { m_OrigDictFileExtension = value.Trim().ToLower(); }
            }

            internal string OrigXmlFileSpec
            {
                get { return m_OrigXmlFileSpec; }
                set { m_OrigXmlFileSpec = value.Trim().ToLower(); }
            }

            internal string OrigSpecInstrFileSpec
            {
                get { return m_OrigSpecInstrFileSpec; }
                set { m_OrigSpecInstrFileSpec = value.Trim().ToLower(); }
            }

            internal string TmpDictFileSpec
            {
                get { return m_TmpDictFileSpec; }
                // Unlike the original spec, the temp spec is not trimmed.
                set { m_TmpDictFileSpec = value.ToLower(); m_TmpDictFileSpecCaseSensitive = value; }
            }

            internal string TmpDictFileSpecCaseSensitive
            {
                get { return m_TmpDictFileSpecCaseSensitive; }
            }

            internal string TmpDictFileFullPath
            {
                get { return m_TmpDictFileFullPath; }
                set { m_TmpDictFileFullPath = value.ToLower(); }
            }

            internal string TmpXmlFileSpec
            {
                get { return m_TmpXmlFileSpec; }
                set { m_TmpXmlFileSpec = value.ToLower(); }
            }
        }
        #endregion Internal struct for to encapsulate variant of dictation filenames info and calculations

        private class ProcessingFileInfo
        {
            public bool IsWebDrivenDictation { get; set; }
            public bool IsSrDictation { get; set; }
        }

        internal enum UIWorkflowStep
        {
            DigitalRecorderStarted = 0,
            DigitalRecorderClosed = 1,
            DigitalPlayerStarted = 2,
            DigitalPlayerClosed = 3,
            OnlineRecorderStarted = 4,
            OnlineRecorderClosed = 5,
            CorrectionWindowStarted = 6,
            CorrectionWindowClosed = 7,
        }


        #region Functions for registering & unregistering event handlers in current Player instance (if any)

        private static void registerProcExistingPlayerEventHandlers(bool bRegisterPriority)
        {
            Trace.LogEnter("WorkflowManager", "registerProcExistingPlayerEventHandlers", "{0}", bRegisterPriority);
            if (PlayRecController.I != null)
            {
                // Removing first makes registration idempotent, so registering twice does not run
                // each handler twice.
                unregisterProcExistingPlayerEventHandlers();
                PlayRecController.I.CloseClicked += new PlayRecCancelEventHandler(onProcExistingCloseClicked);
                PlayRecController.I.FinishClicked += new PlayRecCancelEventHandler(onProcExistingFinishClicked);
                PlayRecController.I.SuspendClicked += new PlayRecCancelEventHandler(onProcExistingSuspendClicked);
            }
        }

        private static void unregisterProcExistingPlayerEventHandlers()
        {
            Trace.LogEnter("WorkflowManager", "unregisterProcExistingPlayerEventHandlers");
            #region unregister the cancel functionality of the existing player/dictation window
            // Each removal has its own try, so one failure, such as a missing controller instance,
            // does not keep the others in place.
            try { PlayRecController.I.CloseClicked -= new PlayRecCancelEventHandler(onProcExistingCloseClicked); }
            catch { }
            try { PlayRecController.I.FinishClicked -= new PlayRecCancelEventHandler(onProcExistingFinishClicked); }
            catch { }
            try { PlayRecController.I.SuspendClicked -= new PlayRecCancelEventHandler(onProcExistingSuspendClicked); }
            catch { }
            #endregion
        }

        #endregion Functions for registering & unregistering event handlers in current Player instance (if any)

        #region Functions for common event handling in current Player instance (DictPropDialog, Cancel, Finish, Suspend)

        private static void onProcExistingBeginPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingBeginPropDlgButtonClick");
            // OK validates the required properties in the dialog; any other button marks the
            // dialog as canceled.
            if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
            {
                FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
            }
            else m_bPreProcExistingDialogCanceled = true;
        }

        private static void onProcExistingEndPropDlgButtonClick(DictPropDialogButtonPressedEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingEndPropDlgButtonClick");
            if (e.PressedButton == enDictPropDialogPressedButtonEnum.OK)
            {
                FunctionalityHandlers.validateRequiredDictPropsInDialog(e);
            }
            else m_bPostProcExistingDialogCanceled = true;
        }

        private static void onProcExistingCloseClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingCloseClicked");

            // Without a player window the simple-player wording is used.
            bool bSimplePlayer = true;

            if (e.PlayerRecorder != null)
            {
                bSimplePlayer = e.PlayerRecorder.SimplePlayer;
            }

            // Anything but Yes keeps the window open and leaves the outcome flags unchanged.
            e.Cancel = DisplayCancelConfirmationDialog(bSimplePlayer) != (int)System.Windows.Forms.DialogResult.Yes;

            if (e.Cancel) return;

            m_bProcExistingCanceled = true;
            m_bProcExistingSuspended = false;
        }

        private static void onProcExistingFinishClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingFinishClicked");

			// Pending property changes that fail validation veto the finish, leaving the window
			// open.
			if (PlayRecController.I.ValidateDictationPropertyChanges())
			{
				e.Cancel = true;
				return;
			}

			DisplayFinishConfirmationDialog(e);

			// After an accepted finish the close handler is removed, so a later close of the same
			// window cannot mark the run as canceled.
			if (!e.Cancel)
            {
                #region unregister the cancel functionality of the existing player/dictation window
                try { PlayRecController.I.CloseClicked -= new PlayRecCancelEventHandler(onProcExistingCloseClicked); }
                catch { }
                #endregion
            }

            // The run counts as finished, and the priority and transfer error fields of the
            // working copy's XML are updated.
            m_bProcExistingCanceled = false;
            m_bProcExistingSuspended = false;

            //Save file name, position
            saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);
        }


        private static void onProcExistingSuspendClicked(PlayRecCancelEventArgs e)
        {
            Trace.LogEnter("WorkflowManager", "onProcExistingSuspendClicked");

            // Same validation veto as for finish.
            if (PlayRecController.I.ValidateDictationPropertyChanges())
            {
                e.Cancel = true;
                return;
            }

            #region unregister the cancel functionality of the existing player/dictation window
            try { PlayRecController.I.CloseClicked -= new PlayRecCancelEventHandler(onProcExistingCloseClicked); }
            catch { }
            #endregion

            // The run counts as suspended, so processExistingDictationInner picks a pausing state
            // and keeps the dictation in place.
            m_bProcExistingCanceled = false;
            m_bProcExistingSuspended = true;
            //Save file name, position
            saveAudioRelatedDictationProperties(m_sTmpDictXMLFullFileSpec, e.PlayerRecorder);
        }

        #endregion Functions for common event handling in current Player instance (DictPropDialog, Cancel, Finish, Suspend)

        #endregion ExisitingDictation
    }
}
