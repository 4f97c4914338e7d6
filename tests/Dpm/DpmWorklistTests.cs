// Tests of the worklist's side of the pocket device, drag and drop and copy and paste (part 003):
// the automatic download of the dictations of a simulated device plugged in before the start into the
// inbox through DPMController and DPMAutoDownloadHelper, a drop on a folder of the tree, a paste of cut dictations; the device
// pulled out during the download, a name taken where a dictation is pasted.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PIA.DpmCtrlLib;
using Stubs.Dpm;
using Tests.Workflow;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.DPM.Enums;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using static Tests.Workflow.WorklistTestFolders;

namespace Tests.Dpm
{
    [Collection("UserSettings")]
    public class DpmWorklistTests : IDisposable
    {
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        private readonly string m_inbox;

        public DpmWorklistTests()
        {
            m_inbox = m_folders[FolderType.INBOX_FOLDER];
        }

        public void Dispose()
        {
            foreach (SimulatedDpmDevice device in SimulatedDpmDevice.Plugged) device.Unplug();
            DPMAutoDownloadHelper.deinitialize();
            DPMController.deinitialize();
            m_folders.Dispose();
        }

        /// <summary>
        /// The device support as the program starts it, with the automatic download switched on in the device
        /// settings. The ready device is taken into use on this thread, as the main window's thread takes it.
        /// </summary>
        private void startAutoDownload()
        {
            DPMController.initialize();
            DPMAutoDownloadHelper.initialize();
            DPMController.I.DPM.DPMEventDeviceReady += DPMController.I.DPM.OnDeviceReady;
            string ini = Path.Combine(m_folders.Dir, "dpm.ini");
            File.WriteAllText(ini, "[DPMSettings]\r\nDownloadMode=1\r\n");
            DPMController.I.DPM.ImportSettings(ini, false);
        }

        /// <summary>
        /// The message loop of the main window's thread (Mono's WindowsFormsSynchronizationContext posts to
        /// the first thread that made a control): what is posted to it runs when the loop runs.
        /// </summary>
        private sealed class MessageLoop : SynchronizationContext
        {
            private readonly List<Action> m_posted = new List<Action>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_posted) m_posted.Add(() => d(state));
            }

            public void Run()
            {
                Action[] posted;
                lock (m_posted) { posted = m_posted.ToArray(); m_posted.Clear(); }
                foreach (Action action in posted) action();
            }
        }

        /// <summary>Plugs in a device holding the sound files of the lengths (ms).</summary>
        private SimulatedDpmDevice plugDevice(params int[] lengths)
        {
            string drive = Directory.CreateDirectory(Path.Combine(m_folders.Dir, "drive")).FullName;
            for (int i = 0; i < lengths.Length; i++)
                makeWave(Path.Combine(drive, "DICT000" + (i + 1) + ".WAV"), lengths[i]);
            return SimulatedDpmDevice.Plug(drive, dpmDeviceType.DPM4_8000);
        }

        [Fact]
        public void ADeviceWithTwoDictationsPluggedInBeforeTheStart_HasBothDownloadedIntoTheInbox()
        {
            UserSettController.I.setStringItemValue(SettingIDs.Rules_ActiveAuthorProfileName, "JOHN", true);
            SimulatedDpmDevice device = plugDevice(2000, 3000);

            // The start runs on the main window's thread, which then runs its message loop.
            MessageLoop loop = new MessageLoop();
            SynchronizationContext testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(loop);
            try
            {
                startAutoDownload();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
            }
            Assert.False(DPMController.I.IsConnected);
            loop.Run();

            Assert.True(DPMController.I.IsConnected);
            // The device is known by its type and has the active author put on it.
            Assert.Equal(enDpmDeviceType.DPM4_8000, DPMController.I.DPM.DpmDeviceType);
            Assert.Equal("JOHN", device.Settings.Keyword1String);
            Assert.Equal(2000, read(Path.Combine(m_inbox, "DICT0001.WAV")).DictationLength);
            Assert.Equal(3000, read(Path.Combine(m_inbox, "DICT0002.WAV")).DictationLength);
            Assert.Equal(enDictationState.NEW, read(Path.Combine(m_inbox, "DICT0002.WAV")).State);
        }

        [Fact]
        public void ADevicePulledOutDuringTheDownload_IsReportedAndTheDictationsDownloadedStay()
        {
            startAutoDownload();
            // pulled out while the second file is being copied
            DpmTests.onCopyProgress(DPMController.I.DPM, () =>
            {
                if (Directory.GetFiles(m_inbox).Length > 1) SimulatedDpmDevice.Plugged.Single().Unplug();
            });
            int messages = 0;

            answerDialogs<Form>(() => plugDevice(2000, 2000), dialog =>
            {
                messages++;
                dialog.DialogResult = DialogResult.OK;
            });

            Assert.Equal(1, messages);
            Assert.False(DPMController.I.IsConnected);
            Assert.Single(Directory.GetFiles(m_inbox));
        }

        [Fact]
        public void DictationFilesDroppedOnAFolderOfTheTree_AreCopiedIntoIt()
        {
            string source = makeDictation(Directory.CreateDirectory(Path.Combine(m_folders.Dir, "source")).FullName, "memo.wav", 500, "Smith");
            using (Form form = new Form())
            using (DictationFoldersTree tree = new DictationFoldersTree { Dock = DockStyle.Fill })
            {
                form.Controls.Add(tree);
                FolderTreeController.initialize(tree, new DictationFoldersTree());
                TreeDragDropController.I.attachControl(tree);
                form.Show();
                TreeNode inboxNode = FolderTreeController.getNode(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).ID);
                System.Drawing.Point onNode = tree.PointToScreen(new System.Drawing.Point(inboxNode.Bounds.X + 5, inboxNode.Bounds.Y + 5));

                // dropped on the inbox's node as a copy
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { source });
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree,
                    new object[] { new DragEventArgs(data, 0, onNode.X, onNode.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy) });
                TreeDragDropController.I.detachControl(tree);
            }

            Assert.Equal("Smith", read(Path.Combine(m_inbox, "memo.wav")).Author);
            Assert.True(File.Exists(source));
        }

        [Fact]
        public void PasteOfCutDictations_MovesThemAndRenamesOneWhoseNameIsTaken()
        {
            UserSettController.I.setBoolItemValue(SettingIDs.WL_AutoResolveFilenameConflicts, true, false, false);
            string source = Directory.CreateDirectory(Path.Combine(m_folders.Dir, "source")).FullName;
            string[] cut = { makeDictation(source, "memo.wav", 500, "Smith"), makeDictation(source, "letter.wav", 500, "Smith") };
            makeDictation(m_inbox, "memo.wav", 800, "Jones");
            CopyPasteController.I.Initialize(ExtensionConstants.MediaExtensions.Concat(new[] { ".xml" }).ToArray());

            CopyPasteController.I.Cut(cut);
            // Mono's DataObject keeps the file list as the StringCollection it was given; the Windows clipboard
            // gives it back as the string[] the program reads.
            IDataObject clip = Clipboard.GetDataObject();
            DataObject onClipboard = new DataObject(DataFormats.FileDrop, ((StringCollection)clip.GetData(DataFormats.FileDrop)).Cast<string>().ToArray());
            onClipboard.SetData(DragDropController.CFSTR_PREFERREDDROPEFFECT, clip.GetData(DragDropController.CFSTR_PREFERREDDROPEFFECT));
            Clipboard.SetDataObject(onClipboard, true);
            CopyPasteController.I.Paste(m_inbox);

            Assert.Empty(Directory.GetFiles(source));
            Assert.Equal("Jones", read(Path.Combine(m_inbox, "memo.wav")).Author);
            Assert.Equal("Smith", read(Path.Combine(m_inbox, "memo_0002.wav")).Author);
            Assert.Equal("Smith", read(Path.Combine(m_inbox, "letter.wav")).Author);
            Assert.Null(Clipboard.GetDataObject()?.GetData(DataFormats.FileDrop));
        }
    }
}
