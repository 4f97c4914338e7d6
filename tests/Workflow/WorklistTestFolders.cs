// Set-up shared by the tests that run the worklist's jobs through part 003: the user's settings and
// the worklist's folders in a temp folder, dictations made there, and the dialogs a job opens answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Worklist;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Tests.Workflow
{
    internal sealed class WorklistTestFolders : IDisposable
    {
        internal readonly string Dir = Path.Combine(Path.GetTempPath(), "worklisttests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The user's settings in the temp folder, each worklist folder (and the temp and local work folders) in one
        /// of its own there. The paths are in lower case, as the workflow takes them (file names are not case
        /// sensitive on the program's system).
        /// </summary>
        internal WorklistTestFolders()
        {
            Directory.CreateDirectory(Dir);
            takeMainWindowClassLoadFailure();
            UserSettController.Initialize(Path.Combine(Dir, "UserSettings.xml"));
            foreach (FolderItem folder in UserSettController.I.getFolderItems())
            {
                folder.Path = Path.Combine(Dir, folder.FolderType.ToString().ToLowerInvariant());
                Directory.CreateDirectory(folder.Path);
                UserSettController.I.setFolderItem(folder);
            }
            UserSettController.I.setStringItemValue(SettingIDs.User_TempPath, Directory.CreateDirectory(Path.Combine(Dir, "temp")).FullName, false);
            UserSettController.I.setStringItemValue(SettingIDs.User_LocalWorkPath, Directory.CreateDirectory(Path.Combine(Dir, "localwork")).FullName, true);
        }

        /// <summary>
        /// Under Mono the main window's class cannot load (its WPF toolbar host). The program's
        /// reference to it is read first; the one failed load of the class is then taken here, so
        /// that it does not fall on the job under test.
        /// </summary>
        internal static void takeMainWindowClassLoadFailure()
        {
            Assert.Null(WorklistMainClass.I.NormalMainForm);
            try { loadMainWindowClass(); } catch (TypeLoadException) { }
        }

        private static void loadMainWindowClass()
        {
            GC.KeepAlive(typeof(FrmWorkListMain));
        }

        internal string this[FolderType folderType]
        {
            get { return UserSettController.I.getFolderItem(folderType).Path; }
        }

        public void Dispose()
        {
            foreach (FolderItem folder in UserSettController.I.getFolderItems())
                FolderDSManager.I.removeWatchedFolder(folder.ID);
            try { Directory.Delete(Dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>A PCM WAV file of the milliseconds of sound.</summary>
        internal static string makeWave(string path, int ms, int rate = 8000, short bits = 16, short channels = 1)
        {
            WAVEFORMATEX f = WAVEFORMATEX.Pcm(rate, bits, channels);
            int dataLength = f.nAvgBytesPerSec * ms / 1000 / f.nBlockAlign * f.nBlockAlign;
            using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.ASCII))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write(f.wFormatTag); w.Write(f.nChannels); w.Write(f.nSamplesPerSec); w.Write(f.nAvgBytesPerSec);
                w.Write(f.nBlockAlign); w.Write(f.wBitsPerSample); w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength);
                w.Write(Enumerable.Range(0, dataLength).Select(i => (byte)(i / 2)).ToArray());
            }
            return path;
        }

        /// <summary>A dictation: a PCM WAV file of the length, whose sound bytes count up, with its properties beside it.</summary>
        internal static string makeDictation(string folder, string name, int ms, string author,
            enDictationState state = enDictationState.READY, string lastUser = "", int priority = 0)
        {
            string path = makeWave(Path.Combine(folder, name), ms);
            IDictationProperty dictation = new DictationPropertyController().GetDictationProperty(path, false);
            dictation.Author = author;
            dictation.State = state;
            dictation.LastUserName = lastUser;
            dictation.Priority = priority;
            dictation.SaveDictationProperties();
            return path;
        }

        internal static IDictationProperty read(string path)
        {
            return new DictationPropertyController().GetDictationProperty(path, false);
        }

        /// <summary>The folder list (a folder's data set) in a grid, as the main window shows the selected folder, with the files selected.</summary>
        internal static void inGridOfFolder(object list, IEnumerable<string> selected, Action<WorklistGrid> job)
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
                    MainGridController.changeView(list);
                    grid.ClearSelection();
                    foreach (var row in grid.Rows.Where(r => selected.Contains((string)r.Cells[WorklistGrid.FILESPEC_COLUMN].Value)))
                        row.Selected = true;
                    job(grid);
                }
                finally
                {
                    MainGridController.deactivateAll();
                    FileListController.Instance.detachGrid();
                }
            }
        }

        /// <summary>Runs the job; each modal dialog of the type it opens meanwhile is answered by the action.</summary>
        internal static void answerDialogs<T>(Action job, Action<T> answer) where T : Form
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                        answer(dialog);
                };
                timer.Start();
                job();
            }
        }
    }
}
