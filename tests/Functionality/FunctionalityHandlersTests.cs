// Tests of the worklist's menu and key handlers that run without the main window (part 003): one for
// each group of the File, Edit, Settings, Help and player handlers. Dialogs a handler opens are
// answered by a timer while the handler waits for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using Stubs.SoundDevice;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Worklist;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Tests.Workflow;
using static Tests.Workflow.WorklistTestFolders;

namespace Tests.Functionality
{
    /// <summary>
    /// Calls the worklist's menu and player handlers directly, or through FunctionalityController
    /// after registering the app's functions, on real dictation files in temporary worklist
    /// folders, and checks the files, settings and player state they leave behind. Handlers that
    /// act on the grid selection run inside inGridOfFolder with a chosen selection; handlers that
    /// open a modal dialog run through answerDialogs, whose callback finds the dialog's controls by
    /// walking its control tree, fills them in and accepts or closes the dialog. The player tests
    /// open a dictation in PlayRecController and read its wave file back byte by byte.
    /// </summary>
    [Collection("UserSettings")]
    public class FunctionalityHandlersTests : IDisposable
    {
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        public void Dispose()
        {
            // Closes the player's dictation before the folders are disposed, as the player tests
            // open files under m_folders.Dir; it runs in every test, whether or not one was
            // opened.
            PlayRecController.I.Dictation.Close();
            // The system check reports the cloud client's state: the state and the cloud settings it made go again.
            if (ObjectFactory.ContainsInstance<ClientStateController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<ClientStateController>());
            if (ObjectFactory.ContainsInstance<WebDriveSettingsController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<WebDriveSettingsController>());
            m_folders.Dispose();
        }

        /// <summary>
        /// Walks the tree depth first, each control before its children, so controls nested in
        /// panels are found too; the tests' Single() calls fail if a dialog gains a second control
        /// of the sought type.
        /// </summary>
        private static IEnumerable<Control> allControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(allControls(c)));
        }

        [Fact]
        public void FileSendToSpeechRecognitionQueuesTheSelectedDictationForRecognition()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string selected = makeDictation(inbox.Path, "selected.wav", 500, "");
            // A second dictation that stays unselected shows that the handler only touches the
            // selection.
            string other = makeDictation(inbox.Path, "other.wav", 500, "");
            UserSettController.I.setStringItemValue(SettingIDs.Rules_ActiveAuthorProfileName, "Typist One", true);

            // The handler runs while the grid shows the inbox with only the first dictation
            // selected.
            inGridOfFolder(FolderDSManager.I.getDataSet(inbox), new[] { selected }, grid => FunctionalityHandlers.sendSelectedDictationsToSR());

            Assert.Equal(enDictationState.DEF_RECOGNIZING, read(selected).State);
            Assert.Equal(DictationType.DefNuance, read(selected).DictationType);
            // The recognition request is stamped with the active author profile set above.
            Assert.Equal("Typist One", read(selected).LastUserName);
            Assert.Equal(enDictationState.READY, read(other).State);
        }

        [Fact]
        public void EditChangeStateSetsTheChosenStateOnTheSelectedDictation()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string selected = makeDictation(inbox.Path, "letter.wav", 500, "");

            // answerDialogs runs the handler and answers the FrmChangeDictationState dialog it
            // opens with the callback.
            inGridOfFolder(FolderDSManager.I.getDataSet(inbox), new[] { selected }, grid => answerDialogs<FrmChangeDictationState>(FunctionalityHandlers.changeSelectedDictationState, dialog =>
            {
                ComboBox states = allControls(dialog).OfType<ComboBox>().Single();
                // The dialog preselects the dictation's current state, READY here; the items are
                // IEnumDescription values whose Value is the enum's int.
                Assert.Equal((int)enDictationState.READY, ((IEnumDescription)states.SelectedItem).Value);
                states.SelectedItem = states.Items.Cast<IEnumDescription>().Single(s => s.Value == (int)enDictationState.READY_TRANSCRIBING);
                ((Button)dialog.AcceptButton).PerformClick();
            }));

            Assert.Equal(enDictationState.READY_TRANSCRIBING, read(selected).State);
        }

        [Fact]
        public void SettingsGeneralStoresTheChangedSettingsAndTheToolbarFollows()
        {
            answerDialogs<FrmGeneralSettings>(FunctionalityHandlers.showGeneralSettingsDialog, dialog =>
            {
                // Found by its label text, so renaming the check box breaks this test.
                allControls(dialog).OfType<CheckBox>().Single(c => c.Text == "Show the texts of the toolbar buttons").Checked = false;
                // The only number field on the dialog, read back below as WL_AutoSendMinutes.
                allControls(dialog).OfType<NumericUpDown>().Single().Value = 7;
                ((Button)dialog.AcceptButton).PerformClick();
            });

            // The toolbar's view model follows at once, without a restart.
            Assert.False(WorklistMainClass.I.MainToolbarVM.IsToolbarButtonTextVisible);
            // Loading the settings again from the XML file shows the values were written to disk
            // and not only held in memory.
            UserSettController.Initialize(Path.Combine(m_folders.Dir, "UserSettings.xml"));
            Assert.False(UserSettController.I.getBoolItem(SettingIDs.WL_ToolbarDisplayToolbarItemText).BoolValue);
            Assert.Equal(7, UserSettController.I.getIntItem(SettingIDs.WL_AutoSendMinutes).IntValue);
        }

        [Fact]
        public void HelpSystemCheckReportsTheWorklistFoldersThatAreMissing()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            FolderItem archive = UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER);
            // Removing the archive's directory is what the check must report as missing.
            Directory.Delete(archive.Path);
            string report = null;

            answerDialogs<FrmTextViewer>(FunctionalityHandlers.showSystemInfoDialog, dialog =>
            {
                // The report is read from the dialog's single text box before Close ends the
                // handler.
                report = allControls(dialog).OfType<TextBox>().Single().Text;
                dialog.Close();
            });

            Assert.Contains(inbox.DisplayName + ": " + inbox.Path + " - OK", report);
            // Each folder line reads display name, " (hidden)" for a hidden folder, a colon, the
            // path, then " - OK" or " - missing".
            Assert.Contains(archive.DisplayName + " (hidden): " + archive.Path + " - missing", report);
        }

        [Fact]
        public void PlayerKeysWindMarkDeleteAndUndoInTheOpenDictation()
        {
            string path = makeDictation(m_folders.Dir, "memo.wav", 10000, "");
            byte[] original = File.ReadAllBytes(path);
            PlayRecController.I.Dictation.SimplePlayer = false;
            PlayRecController.I.Dictation.Open(path, false);

            // Each wind moves one step of 3000 ms: 0, 3000, 6000, back to 3000 for the start mark,
            // then 6000 for the end mark, so 3000 to 6000 is deleted, leaving 10000 - 3000 = 7000
            // ms.
            FunctionalityHandlers.prFFWD();
            FunctionalityHandlers.prFFWD();
            FunctionalityHandlers.prRew();
            FunctionalityHandlers.prMarkBeginningOfSelection();
            FunctionalityHandlers.prFFWD();
            FunctionalityHandlers.prMarkEndOfSelection();
            FunctionalityHandlers.prDeleteMarkedSelection();

            // 3 s (48000 bytes) cut out at 3 s: the sound after 6 s now starts there.
            Assert.Equal(7000, PlayRecController.I.Dictation.Length);
            Assert.Equal(3000, PlayRecController.I.Dictation.Position);
            byte[] cut = File.ReadAllBytes(path);
            // 44 skips the wave header; 96000 bytes is 6 s at 16000 bytes per second.
            Assert.Equal(original.Skip(44 + 96000).Take(100), cut.Skip(44 + 48000).Take(100));

            FunctionalityHandlers.prUndoDeleteSelection();
            PlayRecController.I.Dictation.Close();
            // The file is compared only after Close, once the player has finished with it; undo
            // must give back every byte.
            Assert.Equal(original, File.ReadAllBytes(path));
        }

        [Fact]
        public void PlayerHotkeyRunsItsFunction()
        {
            PlayRecController.I.Dictation.SimplePlayer = false;
            PlayRecController.I.Dictation.Open(makeDictation(m_folders.Dir, "memo.wav", 10000, ""), false);
            FunctionalityController.initialize();
            // A fresh store with the transcription app's functions registered, so PR_FFWD has a
            // handler for the hotkey to reach.
            FunctionalityController.registerAppDependentFunctionalities(WorklistAppType.Transcription);
            PlayRecController.I.UpdateHotkeys(new[] { new HotkeySettingItem("PR_FFWD", Keys.F9) });

            // OnKey reports the key as handled, and one wind from 0 puts the position at exactly
            // one step.
            Assert.True(PlayRecController.I.OnKey(Keys.F9));
            Assert.Equal(PlayRecController.WindStepMs, PlayRecController.I.Dictation.Position);
        }

        [Fact]
        public void PlayerRecordingInInsertModeKeepsTheSoundAfterThePosition()
        {
            string path = makeDictation(m_folders.Dir, "memo.wav", 2000, "");
            byte[] original = File.ReadAllBytes(path);
            PlayRecController.I.Dictation.SimplePlayer = false;
            PlayRecController.I.Dictation.Open(path, false);
            // 1000 ms is 16000 bytes after the 44-byte header, the offset the assertions below
            // split the file at.
            PlayRecController.I.Dictation.Position = 1000;

            // The toggle flips the mode, so it is only called when insert mode is not already on.
            if (!PlayRecController.I.InsertMode)
                FunctionalityHandlers.prInsOverwriteToggle();
            FunctionalityHandlers.prRecStopDictToggle();
            // The recorded length depends on timing, so the test measures how much the file grew
            // instead of expecting an exact size.
            Thread.Sleep(400);
            FunctionalityHandlers.prRecStopDictToggle();
            FunctionalityHandlers.prInsOverwriteToggle();
            PlayRecController.I.Dictation.Close();

            byte[] recorded = File.ReadAllBytes(path);
            int inserted = recorded.Length - original.Length;
            Assert.True(inserted > 0);
            // The first second before the insert point is unchanged.
            Assert.Equal(original.Take(44 + 16000).Skip(44), recorded.Take(44 + 16000).Skip(44));
            // All sound after the insert point follows the inserted bytes intact, which overwrite
            // mode would have replaced.
            Assert.Equal(original.Skip(44 + 16000), recorded.Skip(44 + 16000 + inserted));
        }

        [Fact]
        public void AudioKeysChangeTheSoundDeviceByTheirStepWithinItsRange()
        {
            FunctionalityController.initialize();
            FunctionalityController.registerAppDependentFunctionalities(WorklistAppType.Transcription);
            PlayRecController.I.Dictation.Open(makeDictation(m_folders.Dir, "memo.wav", 1000, ""), true);
            // The starting values are read first, since the expected results are relative to them.
            int tone = PlayRecController.I.GetAudioFeature(enFunctionalityType.Tone), speed = PlayRecController.I.GetAudioFeature(enFunctionalityType.Speed);

            FunctionalityController.executeFunctionality(FunctionalityID.FUNC_TONE_DOWN);
            FunctionalityController.executeFunctionality(FunctionalityID.FUNC_SPEED_DOWN);
            // Thirty steps push the volume past its top, where it has to stop at 100.
            for (int i = 0; i < 30; i++)
                FunctionalityController.executeFunctionality(FunctionalityID.FUNC_VOLUME_UP);

            // Reads the private sound device field of the open dictation by reflection; in these
            // tests it is the SoundDeviceStandIn stub.
            SoundDeviceStandIn device = (SoundDeviceStandIn)typeof(SpeechExecDictation).GetField("m_device", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PlayRecController.I.Dictation);
            // One down step is 5 with a floor of -50: a tone of 0 becomes -5, while a tone of -48
            // stops at -50.
            Assert.Equal(Math.Max(-50, tone - 5), device.Tone);
            Assert.Equal(Math.Max(-50, speed - 5), device.Speed);
            Assert.Equal(100, device.Volume);
        }
    }
}
