using System;
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.Views
{
    /// <summary>
    /// What the user sees of an operation on one cloud dictation: its progress in the cloud
    /// process's window, its questions and errors; and what the user chose.
    /// </summary>
    internal sealed class RecordOrTranscribeDictationView
    {
        private readonly IProgressCallback m_progressForm;

        internal RecordOrTranscribeDictationView(IProgressCallback progressForm)
        {
            m_progressForm = progressForm;
        }

        /// <summary>The user wants the dictation only played, as someone else works on it.</summary>
        internal bool SimplePlayerRequested { get; set; }

        /// <summary>The dictation could not be checked out; the user has been told why.</summary>
        internal bool IsCheckOutStopped { get; set; }

        /// <summary>The dictation's file name after the operation, when it changed.</summary>
        internal string DictationFileSpec { get; set; }

        internal void InterruptBackgroundSynchronizationAndWaitForExitIfRunning()
        {
            WebDriveAutoSynchronizator.I.InterruptSynchronizationAndWaitForExitIfRunning(true, m_progressForm);
        }

        internal void ShowProgress(string sText, string sDictFileSpec)
        {
            m_progressForm.SetProgressLabel(string.Format("{0} {1}", sText, Path.GetFileName(sDictFileSpec)));
        }

        internal bool AskToPlayOnly(string sDictFileSpec, string sCheckedOutBy)
        {
            return FormManager.MsgBox(string.Format("{0} is being worked on by {1}. Do you want to listen to it without changing it?",
                Path.GetFileName(sDictFileSpec), sCheckedOutBy), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        internal void ShowMessage(string sMessage)
        {
            FormManager.MsgBox(sMessage, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        internal void ShowError(Exception ex)
        {
            ErrorHelper.ShowErrorMessage(ex);
        }
    }
}
