// Tests of the dictation workflow through part 003 (WorkflowManager and its helpers): copy and move
// into a folder where the name is taken, rename, delete, finishing a transcription, the local work
// folder's synchronization and the recovery after a crash; a locked or missing file.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.Utility.Exceptions;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;
using SpeechExec.Core.UI.WinForms.Forms;
using Stubs.Telemetry;
using static Tests.Workflow.WorklistTestFolders;

namespace Tests.Workflow
{
    /// <summary>
    /// Joins the named test collection, so xunit runs these tests one after another with any other
    /// class in it, since the user settings are process-wide.
    /// </summary>
    [Collection("UserSettings")]
    public class WorkflowTests : IDisposable
    {
        /// <summary>
        /// The folders object sets up the user settings in a fresh temp folder and points every
        /// worklist folder there; field initializers run before the constructor body, so the
        /// lookups below already see those paths.
        /// </summary>
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        private readonly string m_inbox;
        private readonly string m_source;

        public WorkflowTests()
        {
            m_inbox = m_folders[FolderType.INBOX_FOLDER];
            // The source folder is not one of the settings' folder items, so it stands for a place
            // outside the worklist.
            m_source = Directory.CreateDirectory(Path.Combine(m_folders.Dir, "source")).FullName;
            // Sets the active author profile name to "Me", the same name the tests pass as the
            // current user to setDictationState and as the last user of the crash test's
            // dictation; "Other" then stands for another user.
            UserSettController.I.setStringItemValue(SettingIDs.Rules_ActiveAuthorProfileName, "Me", true);
        }

        public void Dispose()
        {
            // The playback controller's dictation is closed first, and only then are the folders
            // unwatched and deleted.
            PlayRecController.I.Dictation.Close();
            m_folders.Dispose();
        }

        /// <summary>The folder's dictations in a grid, as the main window shows them, with the files selected.</summary>
        private static void inGridOfFolder(string folderPath, string[] selected, Action job)
        {
            // Looks up the folder item whose path equals the given path exactly (Single throws if
            // none or several match) and shows that folder's data set in a grid; the grid argument
            // is dropped because the jobs act on the selection through the program's handlers.
            WorklistTestFolders.inGridOfFolder(FolderDSManager.I.getDataSet(UserSettController.I.getFolderItems().Single(f => f.Path == folderPath)),
                selected, grid => job());
        }

        [Fact]
        public void CopyOntoADictationOfTheSameName_FollowsTheOverwriteAnswer()
        {
            string source = makeDictation(m_source, "memo.wav", 500, "Smith");
            string dest = makeDictation(m_inbox, "memo.wav", 800, "Jones");

            // the answer "No to all" given for an earlier dictation of the batch
            FileOperationResult result = WorkflowManager.copyFile(source, m_inbox, true, false, enFileOpDialogResult.NO_ALL, true);
            // With NO_ALL as the earlier answer, the copy skips the existing dictation without
            // asking, so nothing is written and the destination keeps Jones.
            Assert.False(result.OperationHappened);
            Assert.Equal("Jones", read(dest).Author);

            // With YES_ALL the destination is overwritten: its author and length now come from the
            // source, and a copy leaves the source in place.
            result = WorkflowManager.copyFile(source, m_inbox, true, false, enFileOpDialogResult.YES_ALL, true);
            Assert.True(result.OperationHappened);
            Assert.Equal("Smith", read(dest).Author);
            Assert.Equal(500, read(dest).DictationLength);
            Assert.True(File.Exists(source));

            // a copy suspended for recognition is not kept: the dictation it was to overwrite and the moved one stay
            source = makeDictation(Directory.CreateDirectory(Path.Combine(m_source, "suspended")).FullName, "memo.wav", 300, "Brown",
                enDictationState.READY_PAUSING_SR);
            result = WorkflowManager.copyFile(source, m_inbox, true, true, enFileOpDialogResult.YES_ALL, true);
            // Neither file changes: dest still has Smith from the overwrite above, and source
            // still has Brown.
            Assert.False(result.OperationHappened);
            Assert.Equal("Smith", read(dest).Author);
            Assert.Equal("Brown", read(source).Author);
        }

        [Fact]
        public void MoveOntoADictationAnotherUserHas_IsSavedUnderTheNameTheUserGives()
        {
            string source = makeDictation(m_source, "memo.wav", 500, "Smith");
            string dest = makeDictation(m_inbox, "memo.wav", 800, "Jones", enDictationState.TRANSCRIBING, "Other");
            string offered = null;

            // With these flags the dictation is moved, as the source is gone afterwards; the
            // destination name is held by another user in TRANSCRIBING, so a text input dialog
            // asks for a new name, which the answer sets to "letter" and accepts.
            answerDialogs<FrmTextInput>(() => DictCopyHelper.copyDictations(m_inbox, new[] { source }, true, false), dialog =>
            {
                // The dialog's first control must hold exactly one text box, or Single fails the
                // test.
                TextBox name = dialog.Controls[0].Controls.OfType<TextBox>().Single();
                offered = name.Text;
                name.Text = "letter";
                ((Button)dialog.AcceptButton).PerformClick();
            });

            // The name offered is the original with a numbered suffix, "memo_0002.wav"; ".wav" is
            // added to the entered name, giving letter.wav.
            Assert.Equal("memo_0002.wav", offered);
            Assert.Equal("Smith", read(Path.Combine(m_inbox, "letter.wav")).Author);
            Assert.Equal("Jones", read(dest).Author);
            // A move takes the properties file (the sound's name plus ".xml") along with the
            // sound.
            Assert.False(File.Exists(source) || File.Exists(source + ".xml"));
        }

        [Fact]
        public void RenameGivesTheSelectedDictationAndItsPropertiesTheNewName()
        {
            string memo = makeDictation(m_inbox, "memo.wav", 500, "Smith");

            // The rename handler acts on the grid's selection, so the grid is set up with memo
            // selected before the handler runs.
            inGridOfFolder(m_inbox, new[] { memo }, () => answerDialogs<FrmTextInput>(FunctionalityHandlers.renameSelectedDictation, dialog =>
            {
                dialog.Controls[0].Controls.OfType<TextBox>().Single().Text = "letter";
                ((Button)dialog.AcceptButton).PerformClick();
            }));

            // Only the renamed pair stays in the inbox, compared in sorted order.
            Assert.Equal(new[] { "letter.wav", "letter.wav.xml" }, Directory.GetFiles(m_inbox).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("Smith", read(Path.Combine(m_inbox, "letter.wav")).Author);
        }

        [Fact]
        public void DeleteRemovesTheSelectedDictationsButNotOneAnotherUserHas()
        {
            string mine = makeDictation(m_inbox, "mine.wav", 500, "Smith");
            string other = makeDictation(m_inbox, "other.wav", 500, "Smith", enDictationState.TRANSCRIBING, "Other");
            string kept = makeDictation(m_inbox, "kept.wav", 500, "Smith");
            int questions = 0;

            // the question whether to delete is answered yes, the message about the locked one is closed
            inGridOfFolder(m_inbox, new[] { mine, other }, () => answerDialogs<Form>(FunctionalityHandlers.deleteSelectedDictations, dialog =>
            {
                questions++;
                dialog.DialogResult = DialogResult.Yes;
            }));

            Assert.Equal(2, questions);
            Assert.False(File.Exists(mine) || File.Exists(mine + ".xml"));
            // Both files of the other user's dictation remain, and kept was never selected.
            Assert.True(File.Exists(other) && File.Exists(other + ".xml"));
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void StateOfALockedSound_IsLeftAsItIs()
        {
            string memo = makeDictation(m_inbox, "memo.wav", 500, "Smith");
            // FileShare.None keeps any other opener out of the sound while the stream is open, so
            // the state change cannot write.
            using (new FileStream(memo, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                WorkflowManager.setDictationState(memo, enDictationState.TRANSCRIBING, false, "Me", false);
            }
            // The call on the locked file neither throws nor changes the state; once the stream is
            // disposed, the same call succeeds.
            Assert.Equal(enDictationState.READY, read(memo).State);

            WorkflowManager.setDictationState(memo, enDictationState.TRANSCRIBING, false, "Me", false);
            Assert.Equal(enDictationState.TRANSCRIBING, read(memo).State);
        }

        [Fact]
        public void MissingFile_IsReportedToTheCaller()
        {
            string missing = Path.Combine(m_inbox, "gone.wav");

            // setDictationState throws ExFileNotFound for an absent file, whereas copyFile does
            // not throw: it returns OperationHappened false with a FileCopyException in
            // LastException and creates nothing in the target.
            Assert.Throws<ExFileNotFound>(() => WorkflowManager.setDictationState(missing, enDictationState.READY, true, "Me", false));
            FileOperationResult result = WorkflowManager.copyFile(missing, m_source, false, false, enFileOpDialogResult.NO, false);
            Assert.False(result.OperationHappened);
            Assert.IsType<FileCopyException>(result.LastException);
            Assert.Empty(Directory.GetFiles(m_source));
        }

        [Fact]
        public void FinishMovesTheTranscriptionToTheFinishedFolder()
        {
            string memo = makeDictation(m_inbox, "memo.wav", 2000, "Smith");
            enDictationState stateWhileOpen = enDictationState.UNKNOWN;
            int eventsBefore = File.Exists(TelemetryServiceStandIn.EventLogPath) ? File.ReadAllLines(TelemetryServiceStandIn.EventLogPath).Length : 0;

            // The player opens modally; the answer reads the state while it is open, then presses
            // the finish button, found by name anywhere in its control tree.
            answerDialogs<FrmPlayer>(() => WorkflowManager.transcribeExistingDictation(memo, read(memo), false), player =>
            {
                stateWhileOpen = read(memo).State;
                player.Controls.Find("btnFinish", true).Cast<Button>().Single().PerformClick();
            });

            Assert.Equal(enDictationState.TRANSCRIBING, stateWhileOpen);
            string finished = Path.Combine(m_folders[FolderType.TRANSCRIBE_FINISHED_FOLDER], "memo.wav");
            // After the finish the dictation lies in the finished folder as READY_TRANSCRIBING,
            // with its properties carried along.
            Assert.Equal(enDictationState.READY_TRANSCRIBING, read(finished).State);
            Assert.Equal("Smith", read(finished).Author);
            Assert.False(File.Exists(memo) || File.Exists(memo + ".xml"));
            // No last file is stored for the user's role after the finish, so crash recovery would
            // find nothing to restore.
            Assert.Null(LocalPreferencesManager.I.loadLastFile(RoleInfo.UserRoleAsInt));
            // The finish sends its telemetry event with the dictation's values.
            Assert.EndsWith(" Transcription finished dictationType=ClassicRecording, fileExtension=wav, dictationLength=2, encrypted=no",
                File.ReadAllLines(TelemetryServiceStandIn.EventLogPath).Skip(eventsBefore).Single());
        }

        [Fact]
        public void LocalWorkSynchronizationMovesFinishedWorkAndDropsTranscribedWork()
        {
            string localWork = UserSettController.QuickAccess.USER_LOCALWORK_PATH;
            string finishedWork = makeDictation(localWork, "finished.wav", 500, "Smith", enDictationState.Finished);
            string transcribed = makeDictation(localWork, "transcribed.wav", 500, "Smith", enDictationState.Transcribed);

            // With this synchronization type the program asks first; the task dialog's accept
            // button confirms, and Synchronize returns true.
            answerDialogs<FrmTaskDialog>(() => Assert.True(LocalWorkSyncHelper.Synchronize(SynchronizationType.AskBeforeMovingDictations)),
                dialog => ((Button)dialog.AcceptButton).PerformClick());

            // Both dictations leave the local work folder, but only the Finished one arrives in
            // the finished folder, as READY; the Transcribed one is not put there.
            Assert.Empty(Directory.GetFiles(localWork));
            string moved = Path.Combine(m_folders[FolderType.TRANSCRIBE_FINISHED_FOLDER], "finished.wav");
            Assert.Equal(enDictationState.READY, read(moved).State);
            Assert.False(File.Exists(Path.Combine(m_folders[FolderType.TRANSCRIBE_FINISHED_FOLDER], "transcribed.wav")));
        }

        [Fact]
        public void ADictationLeftOpenAtACrash_IsSuspendedBackInItsFolder()
        {
            // A WorkInProgress dictation by "Me" in the temp folder, as a file left open when the
            // program ended.
            string work = makeDictation(UserSettController.QuickAccess.USER_TEMP_PATH, "memo.wav", 500, "Smith", enDictationState.WorkInProgress, "Me");
            // Records the temp file and the inbox path it belongs to, which recoverLostFile reads
            // back.
            ErrorRecoveryHelper.storeLastFileInfo(work, Path.Combine(m_inbox, "memo.wav"));

            // the question whether to go on with it now is answered no
            answerDialogs<Form>(() => ErrorRecoveryHelper.recoverLostFile(false), dialog => dialog.DialogResult = DialogResult.No);

            // Declining to go on puts the dictation back at its inbox path as WorkSuspended,
            // removes the temp sound and its properties, and clears the stored last file.
            Assert.Equal(enDictationState.WorkSuspended, read(Path.Combine(m_inbox, "memo.wav")).State);
            Assert.False(File.Exists(work) || File.Exists(work + ".xml"));
            Assert.Null(LocalPreferencesManager.I.loadLastFile(RoleInfo.UserRoleAsInt));
        }
    }
}
