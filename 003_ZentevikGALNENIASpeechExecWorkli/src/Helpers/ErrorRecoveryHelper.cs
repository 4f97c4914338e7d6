/*
 * Recovers a dictation left unfinished by an earlier session, using the last-file record stored
 * per user role. recoverLostFile first settles any ".fresh" copy of the work file, then calls
 * recoverAndSuspendFile. That method moves the dictation into a suspended or interrupted state,
 * repairs its main document, saves the properties and moves the file into a destination folder. If
 * a destination path comes back, the user is offered to continue the dictation. storeLastFileInfo
 * writes the record that this recovery later reads, and recoverLostFile clears it on every exit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
	internal sealed class ErrorRecoveryHelper
	{
		private ErrorRecoveryHelper()
		{
		}

		internal static void recoverLostFile(bool checkModalDialog)
		{
            try
            {
                LastFileInfo lfi = LocalPreferencesManager.I.loadLastFile(RoleInfo.UserRoleAsInt);

                // Returning here still runs the finally block, so the record is cleared.
                if (lfi == null || lfi.WorkFileSpec == "") return;

                string freshFileSpec = lfi.WorkFileSpec + ".fresh";

                bool fFreshFileExists = DirectoryHelper.CommonFastFileExists(freshFileSpec);

                // If the work file exists, a leftover fresh copy is deleted; if only the fresh
                // copy exists, it is renamed into place. For example, with "a.dss" missing and
                // "a.dss.fresh" present, the fresh file becomes "a.dss".
                if (DirectoryHelper.CommonFastFileExists(lfi.WorkFileSpec))
                {
                    if (fFreshFileExists)
                    {
                        File.Delete(freshFileSpec);
                    }
                }
                else if (fFreshFileExists)
                {
                    File.Move(freshFileSpec, lfi.WorkFileSpec);
                }

                if (!DirectoryHelper.CommonFastFileExists(lfi.WorkFileSpec))
                {
                    MessageBox.Show(FormManager.I.WLMain,
                        string.Format(WLStrings.MESSAGE_LOST_DICT_FILE_X_NOT_AVAILABLE_FOR_RECOVERY,
                        lfi.WorkFileSpec),
                        WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                // An empty string means nothing was moved or the user declined, so no continue
                // question is asked.
                string recoveredDictationPath = recoverAndSuspendFile(lfi);

                if (recoveredDictationPath != "" &&
                    MessageBox.Show(FormManager.I.WLMain,
                    string.Format(WLStrings.MESSAGE_CONFIRM_CONTINUE_RECOVERED_FILE_X, recoveredDictationPath),
                    WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes
                    )
                {
                    FunctionalityHandlers.processExistingDictation(recoveredDictationPath);
                }
            }
            finally
            {
                // Clears the record on every path, including early returns and exceptions thrown
                // above.
                clearLastFileInfo();
            }
		}

		private static string recoverAndSuspendFile(LastFileInfo lfi)
		{
			IDictationProperty dp = DictContWrapper.getDictationPropertyObject(lfi.WorkFileSpec);
			
			// A missing property object is only logged, and the empty result makes recoverLostFile
			// skip its question.
			if (dp == null)
			{
				Trace.LogError("recoverAndSuspendFile: Unable to get dict. prop. object for: " + lfi.WorkFileSpec);
			    return "";
			}
			else
			{
			    // New becomes DictationSuspended, after authors first recover the audio;
			    // DictationRecording becomes DictationInterrupted; WorkInProgress becomes
			    // WorkSuspended. Any other state is left unchanged.
			    if(dp.State == enDictationState.New)
			    {
			        if (RoleInfo.IsAuthor)
			        {
			            PlayRecController.I.recoverFile(lfi.WorkFileSpec);
			        }

			        dp.State = enDictationState.DictationSuspended;
			    }
                else if(dp.State == enDictationState.DictationRecording)
			    {
			        dp.State = enDictationState.DictationInterrupted;
			    }
                else if(dp.State == enDictationState.WorkInProgress)
                {
                    dp.State = enDictationState.WorkSuspended;
			    }
			}
			
            if (DirectoryHelper.IsDragonDictation(lfi.WorkFileSpec))
            {
                int nlength = DictationFileAudioInformation.GetDRADictationAudioLength(lfi.WorkFileSpec);
                // For files IsDragonDictation accepts, DictationLength is reset from the audio
                // length read from the file itself.
                dp.SetCustomProperty("DictationLength", nlength);
            }
			
			// recover main document
			bool fempty = string.IsNullOrEmpty(dp.MainDocumentFileName);
            // With no stored name, the document is looked for next to the work file with ".rtf"
            // appended, so C:\w\a.dss gives C:\w\a.dss.rtf. Otherwise the stored name is joined to
            // the work file's folder.
            string mainDocPath = fempty ? (lfi.WorkFileSpec + ".rtf") : Path.Combine(Path.GetDirectoryName(lfi.WorkFileSpec), dp.MainDocumentFileName);

			string freshMainDocPath = mainDocPath + ".fresh";
			
			bool fFreshMainDocExists = System.IO.File.Exists(freshMainDocPath);

			if (File.Exists(mainDocPath))
			{
				if (fFreshMainDocExists)
				{
					File.Delete(freshMainDocPath);
				}
			}
			else if (fFreshMainDocExists)
			{
				File.Move(freshMainDocPath, mainDocPath);
			}

			// The name is written back only when it was empty and the file now exists, so an
			// existing stored name is never changed.
			if (fempty && File.Exists(mainDocPath))
			{
				dp.MainDocumentFileName = Path.GetFileName(mainDocPath);
			}

			// Saved after the main document name is set; a failed save is ignored so that moving
			// still runs.
			try
			{
				dp.SaveDictationProperties();
			}
			catch {}

            string destFolder = "";
            try
            {
                // An empty or blank original path leaves destFolder empty, and any error while
                // reading its folder also leaves it empty.
                if (lfi.OrigFileSpec.Trim() != "") destFolder = DirectoryHelper.getDirectory(lfi.OrigFileSpec, true);
            }
            catch
            {                
            }

            // The folder goes through determineFolder twice: first with the role's suspended
            // folder, then with the local work path.
            destFolder = DPMAutoDownloadHelper.determineFolder(destFolder, RoleInfo.IsAuthor ?
                UserSettController.QuickAccess.AUTH_SUSPENDED_FOLDER_PATH :
                UserSettController.QuickAccess.TRAN_SUSPENDED_FOLDER_PATH);

            destFolder = DPMAutoDownloadHelper.determineFolder(destFolder,
                UserSettController.QuickAccess.USER_LOCALWORK_PATH);
            
			if (!DirectoryHelper.directoryExists(destFolder))
			{
				return "";
			}

			string fileName = DirectoryHelper.getFileName(lfi.WorkFileSpec, true);
			string destinationFileSpec = Path.Combine(destFolder, fileName);

			bool fProceed = false;

			// The comparison ignores case. When the destination is the work file itself, nothing
			// is copied and fProceed stays false, so the method returns "" and no continue
			// question is asked.
			if (destinationFileSpec.ToLower() != lfi.WorkFileSpec.ToLower())
			{
				if (DirectoryHelper.CommonFastFileExists(destinationFileSpec))
				{
					// The existing destination dictation is deleted only after the user answers
					// Yes, and a failed delete is ignored. Answering No leaves fProceed false and
					// the method returns "".
					if (DialogResult.Yes == MessageBox.Show(FormManager.I.WLMain, string.Format(WLStrings.MESSAGE_CONFIRM_RECOVERY_OF_FILE_X,
						lfi.WorkFileSpec), WLStrings.MESSAGE_TITLE_DICT_FILE_RECOVERY, MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning))
					{
						fProceed = true;
					}
					if(fProceed)
					{
						try
						{
							DictContWrapper.deleteDictation(destinationFileSpec);
						}
						catch{}
					}
				}
				else
				{
					fProceed = true;
				}

				if(fProceed)
				{
					try
					{
						DictContWrapper.copyDictation(lfi.WorkFileSpec, destFolder);
					}
					catch (Exception ex)
					{
						// On a failed copy the error is shown and the work file is left where it
						// was.
						ErrorHelper.ShowErrorMessage(ex);
						return "";
					}
					// The work file is deleted only once it was copied.
					try
					{
						DictContWrapper.deleteDictation(lfi.WorkFileSpec);
					}
					catch{}
				}
			}

			if(!fProceed)
			{
				return "";
			}

			return destinationFileSpec;
		}
		
		internal static void clearLastFileInfo()
		{
            LocalPreferencesManager.I.clearLastFile(RoleInfo.UserRoleAsInt);
		}
		
		/// <summary>
		/// Stored per user role, the same key that recoverLostFile reads and clearLastFileInfo
		/// removes.
		/// </summary>
		internal static void storeLastFileInfo(string sWorkFileSpec, string sOrigFileSpec)
		{
            LocalPreferencesManager.I.storeLastFile(RoleInfo.UserRoleAsInt, sWorkFileSpec, sOrigFileSpec);
		}				
	}
}
