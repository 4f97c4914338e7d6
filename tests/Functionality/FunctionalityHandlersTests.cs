// Tests of the worklist's menu and key handlers that run without the main window (part 003): one for
// each group of the File, Edit, Settings, Help and player handlers. Dialogs a handler opens are
// answered by a timer while the handler waits for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;

namespace Tests.Functionality
{
    [Collection("UserSettings")]
    public class FunctionalityHandlersTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "handlertests-" + Guid.NewGuid().ToString("N"));

        public FunctionalityHandlersTests()
        {
            Directory.CreateDirectory(m_dir);
            UserSettController.Initialize(Path.Combine(m_dir, "UserSettings.xml"));
            foreach (FolderItem folder in UserSettController.I.getFolderItems())
            {
                folder.Path = Path.Combine(m_dir, folder.FolderType.ToString());
                Directory.CreateDirectory(folder.Path);
                UserSettController.I.setFolderItem(folder);
            }
        }

        public void Dispose()
        {
            PlayRecController.I.Dictation.Close();
            foreach (FolderItem folder in UserSettController.I.getFolderItems())
            {
                FolderDSManager.I.removeWatchedFolder(folder.ID);
            }
            // The system check reports the cloud client's state: the state and the cloud settings it made go again.
            if (ObjectFactory.ContainsInstance<ClientStateController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<ClientStateController>());
            if (ObjectFactory.ContainsInstance<WebDriveSettingsController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<WebDriveSettingsController>());
            try { Directory.Delete(m_dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>A PCM WAV dictation of the length whose sound bytes count up, with its properties file.</summary>
        private static string makeDictation(string folder, string name, int ms)
        {
            string path = Path.Combine(folder, name);
            WAVEFORMATEX f = WAVEFORMATEX.Pcm(8000, 16, 1);
            int dataLength = f.nAvgBytesPerSec * ms / 1000;
            using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.ASCII))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write(f.wFormatTag); w.Write(f.nChannels); w.Write(f.nSamplesPerSec); w.Write(f.nAvgBytesPerSec);
                w.Write(f.nBlockAlign); w.Write(f.wBitsPerSample); w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength);
                w.Write(Enumerable.Range(0, dataLength).Select(i => (byte)(i / 2)).ToArray());
            }
            IDictationProperty dictation = new DictationPropertyController().GetDictationProperty(path, false);
            dictation.State = enDictationState.READY;
            dictation.SaveDictationProperties();
            return path;
        }

        private static IDictationProperty readDictation(string path)
        {
            return new DictationPropertyController().GetDictationProperty(path, false);
        }

        /// <summary>Runs the handler; the dialog of the type it opens is answered by the action.</summary>
        private static void answerDialog<T>(Action handler, Action<T> answer) where T : Form
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    answer(dialog);
                };
                timer.Start();
                handler();
            }
        }

        private static IEnumerable<Control> allControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(allControls(c)));
        }

        /// <summary>The folder's dictations in a grid, as the main window shows the selected folder, with the row of the file selected.</summary>
        private static void inGridOfFolder(FolderItem folder, string selectedFile, Action test)
        {
            using (Form form = new Form())
            {
                WorklistGrid grid = new WorklistGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                grid.Initialize();
                form.Show();
                FileListController.Instance.attachGrid(grid);
                MainGridController.addGridController(FileListController.Instance);
                try
                {
                    MainGridController.changeView(FolderDSManager.I.getDataSet(folder));
                    grid.ClearSelection();
                    grid.Rows.Single(r => (string)r.Cells[WorklistGrid.FILESPEC_COLUMN].Value == selectedFile).Selected = true;
                    test();
                }
                finally
                {
                    MainGridController.deactivateAll();
                    FileListController.Instance.detachGrid();
                }
            }
        }

        [Fact]
        public void FileSendToSpeechRecognitionQueuesTheSelectedDictationForRecognition()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string selected = makeDictation(inbox.Path, "selected.wav", 500);
            string other = makeDictation(inbox.Path, "other.wav", 500);
            UserSettController.I.setStringItemValue(SettingIDs.Rules_ActiveAuthorProfileName, "Typist One", true);

            inGridOfFolder(inbox, selected, FunctionalityHandlers.sendSelectedDictationsToSR);

            Assert.Equal(enDictationState.DEF_RECOGNIZING, readDictation(selected).State);
            Assert.Equal(DictationType.DefNuance, readDictation(selected).DictationType);
            Assert.Equal("Typist One", readDictation(selected).LastUserName);
            Assert.Equal(enDictationState.READY, readDictation(other).State);
        }

        [Fact]
        public void EditChangeStateSetsTheChosenStateOnTheSelectedDictation()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            string selected = makeDictation(inbox.Path, "letter.wav", 500);

            inGridOfFolder(inbox, selected, () => answerDialog<FrmChangeDictationState>(FunctionalityHandlers.changeSelectedDictationState, dialog =>
            {
                ComboBox states = allControls(dialog).OfType<ComboBox>().Single();
                Assert.Equal((int)enDictationState.READY, ((IEnumDescription)states.SelectedItem).Value);
                states.SelectedItem = states.Items.Cast<IEnumDescription>().Single(s => s.Value == (int)enDictationState.READY_TRANSCRIBING);
                ((Button)dialog.AcceptButton).PerformClick();
            }));

            Assert.Equal(enDictationState.READY_TRANSCRIBING, readDictation(selected).State);
        }

        [Fact]
        public void SettingsGeneralStoresTheChangedSettingsAndTheToolbarFollows()
        {
            answerDialog<FrmGeneralSettings>(FunctionalityHandlers.showGeneralSettingsDialog, dialog =>
            {
                allControls(dialog).OfType<CheckBox>().Single(c => c.Text == "Show the texts of the toolbar buttons").Checked = false;
                allControls(dialog).OfType<NumericUpDown>().Single().Value = 7;
                ((Button)dialog.AcceptButton).PerformClick();
            });

            Assert.False(WorklistMainClass.I.MainToolbarVM.IsToolbarButtonTextVisible);
            UserSettController.Initialize(Path.Combine(m_dir, "UserSettings.xml"));
            Assert.False(UserSettController.I.getBoolItem(SettingIDs.WL_ToolbarDisplayToolbarItemText).BoolValue);
            Assert.Equal(7, UserSettController.I.getIntItem(SettingIDs.WL_AutoSendMinutes).IntValue);
        }

        [Fact]
        public void HelpSystemCheckReportsTheWorklistFoldersThatAreMissing()
        {
            FolderItem inbox = UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER);
            FolderItem archive = UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER);
            Directory.Delete(archive.Path);
            string report = null;

            answerDialog<FrmTextViewer>(FunctionalityHandlers.showSystemInfoDialog, dialog =>
            {
                report = allControls(dialog).OfType<TextBox>().Single().Text;
                dialog.Close();
            });

            Assert.Contains(inbox.DisplayName + ": " + inbox.Path + " - OK", report);
            Assert.Contains(archive.DisplayName + " (hidden): " + archive.Path + " - missing", report);
        }

        [Fact]
        public void PlayerKeysWindMarkDeleteAndUndoInTheOpenDictation()
        {
            string path = makeDictation(m_dir, "memo.wav", 10000);
            byte[] original = File.ReadAllBytes(path);
            PlayRecController.I.Dictation.SimplePlayer = false;
            PlayRecController.I.Dictation.Open(path, false);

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
            Assert.Equal(original.Skip(44 + 96000).Take(100), cut.Skip(44 + 48000).Take(100));

            FunctionalityHandlers.prUndoDeleteSelection();
            PlayRecController.I.Dictation.Close();
            Assert.Equal(original, File.ReadAllBytes(path));
        }

        [Fact]
        public void PlayerRecordingInInsertModeKeepsTheSoundAfterThePosition()
        {
            string path = makeDictation(m_dir, "memo.wav", 2000);
            byte[] original = File.ReadAllBytes(path);
            PlayRecController.I.Dictation.SimplePlayer = false;
            PlayRecController.I.Dictation.Open(path, false);
            PlayRecController.I.Dictation.Position = 1000;

            if (!PlayRecController.I.InsertMode)
                FunctionalityHandlers.prInsOverwriteToggle();
            FunctionalityHandlers.prRecStopDictToggle();
            Thread.Sleep(400);
            FunctionalityHandlers.prRecStopDictToggle();
            FunctionalityHandlers.prInsOverwriteToggle();
            PlayRecController.I.Dictation.Close();

            byte[] recorded = File.ReadAllBytes(path);
            int inserted = recorded.Length - original.Length;
            Assert.True(inserted > 0);
            Assert.Equal(original.Take(44 + 16000).Skip(44), recorded.Take(44 + 16000).Skip(44));
            Assert.Equal(original.Skip(44 + 16000), recorded.Skip(44 + 16000 + inserted));
        }

        [Fact]
        public void AudioKeysChangeTheSettingByTheirStepWithinItsRange()
        {
            int speed = PlayRecController.I.GetAudioFeature(enFunctionalityType.Speed);
            FunctionalityHandlers.adjustAudioFeature(FunctionalityID.FUNC_SPEED_DOWN);
            Assert.Equal(Math.Max(-50, speed - 5), PlayRecController.I.GetAudioFeature(enFunctionalityType.Speed));

            for (int i = 0; i < 30; i++)
                FunctionalityHandlers.adjustAudioFeature(FunctionalityID.FUNC_VOLUME_UP);
            Assert.Equal(100, PlayRecController.I.GetAudioFeature(enFunctionalityType.Volume));
        }
    }
}
