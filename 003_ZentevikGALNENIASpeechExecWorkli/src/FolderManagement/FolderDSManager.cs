using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement
{
    /// <summary>
    /// Keeps the dictations of the worklist's folders (by folder key). A folder is read the first
    /// time it is asked for, and watched from then on: while DictationEventsEnabled is set its list
    /// follows the changes of its files on disk. A folder no longer watched is read anew when next
    /// asked for. The dictations' upload states follow the upload queue. While there is a main
    /// window, the lists are changed on its thread.
    /// </summary>
    internal sealed partial class FolderDSManager
    {
        private static readonly FolderDSManager s_instance = new FolderDSManager();

        private readonly Dictionary<string, FolderData> m_folders = new Dictionary<string, FolderData>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, FileSystemWatcher> m_watchers = new Dictionary<string, FileSystemWatcher>(StringComparer.OrdinalIgnoreCase);

        private sealed class FolderData
        {
            internal FolderItem Folder;
            internal DSFILELIST DataSet;
        }

        private FolderDSManager()
        {
            WebDriveQueueUploader.I.QueueChanged += refreshUploadStates;
        }

        internal static FolderDSManager I
        {
            get { return s_instance; }
        }

        /// <summary>The changes of watched folders are taken over (set once the window has loaded).</summary>
        internal bool DictationEventsEnabled { get; set; }

        /// <summary>The folder's dictations have been read (at its path as it is now).</summary>
        internal bool isLoaded(FolderItem folder)
        {
            lock (m_folders)
            {
                FolderData data;
                return m_folders.TryGetValue(folder.ID, out data) && isSameFolder(data.Folder, folder);
            }
        }

        /// <summary>
        /// The dictations of the folder (and of its subfolders when it shows their contents); read
        /// from disk the first time, and again when the folder's path or that choice has changed.
        /// A folder that cannot be read gives an empty list.
        /// </summary>
        internal DSFILELIST getDataSet(FolderItem folder)
        {
            lock (m_folders)
            {
                FolderData data;

                if (m_folders.TryGetValue(folder.ID, out data) && isSameFolder(data.Folder, folder))
                {
                    return data.DataSet;
                }
            }

            removeWatchedFolder(folder.ID);
            DSFILELIST dataSet = readFolder(folder);

            lock (m_folders)
            {
                FolderData data;

                if (!m_folders.TryGetValue(folder.ID, out data) || !isSameFolder(data.Folder, folder))
                {
                    data = new FolderData { Folder = folder, DataSet = dataSet };
                    m_folders[folder.ID] = data;
                }

                dataSet = data.DataSet;
            }

            startWatcher(folder, null);
            return dataSet;
        }

        private static bool isSameFolder(FolderItem folder1, FolderItem folder2)
        {
            return DirectoryHelper.dirCompareByPath(folder1.Path, folder2.Path) && folder1.ShowSubfolderContentsInFileList == folder2.ShowSubfolderContentsInFileList;
        }

        private DSFILELIST readFolder(FolderItem folder)
        {
            Trace.LogEnter("FolderDSManager", "readFolder", "{0}", folder.Path);

            DSFILELIST dataSet = new DSFILELIST();

            if (WorklistMainClass.I.NormalMainForm != null)
            {
                WorklistMainClass.I.NormalMainForm.AddLoadingFolder(folder);
            }

            try
            {
                if (Directory.Exists(folder.Path))
                {
                    GetDictationPropertiesOfAllFilesResult result = DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(
                        folder.Path, folder.ShowSubfolderContentsInFileList, true, false);

                    foreach (IDictationProperty dictation in result.DictationProperties)
                    {
                        dataSet.DICTATION.AddOrUpdateDICTATIONRow(dictation);
                    }

                    foreach (KeyValuePair<string, string> failed in result.FailedFiles)
                    {
                        Trace.LogError(string.Format("Dictation {0} could not be read: {1}", failed.Key, failed.Value));
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                if (WorklistMainClass.I.NormalMainForm != null)
                {
                    WorklistMainClass.I.NormalMainForm.RemoveLoadingFolder(folder);
                }
            }

            dataSet.AcceptChanges();
            return dataSet;
        }

        /// <summary>Reads the folder's dictations, unless that has been done, and watches the folder.</summary>
        internal void addWatchedFolder(FolderItem folder, bool? doesFolderExist)
        {
            Trace.LogEnter("FolderDSManager", "addWatchedFolder", "{0}", folder.Path);

            getDataSet(folder);
            startWatcher(folder, doesFolderExist);
        }

        /// <summary>A cloud folder is watched in its local copy, as any folder.</summary>
        internal void addWatchedWebDriveFolder(FolderItem folder, bool? doesFolderExist)
        {
            addWatchedFolder(folder, doesFolderExist);
        }

        /// <summary>Watches the folder's files (and those of its subfolders when it shows their contents), if it exists.</summary>
        private void startWatcher(FolderItem folder, bool? doesFolderExist)
        {
            lock (m_watchers)
            {
                if (m_watchers.ContainsKey(folder.ID) || !(doesFolderExist ?? Directory.Exists(folder.Path)))
                {
                    return;
                }

                FileSystemWatcher watcher = new FileSystemWatcher(folder.Path);
                watcher.IncludeSubdirectories = folder.ShowSubfolderContentsInFileList;
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size;
                watcher.Created += onFileChanged;
                watcher.Changed += onFileChanged;
                watcher.Deleted += onFileChanged;
                watcher.Renamed += onFileRenamed;
                watcher.EnableRaisingEvents = true;
                m_watchers.Add(folder.ID, watcher);
            }
        }

        /// <summary>Stops watching the folder; its dictations are read anew when next asked for.</summary>
        internal void removeWatchedFolder(string folderKey)
        {
            Trace.LogEnter("FolderDSManager", "removeWatchedFolder", "{0}", folderKey);

            lock (m_watchers)
            {
                FileSystemWatcher watcher;

                if (m_watchers.TryGetValue(folderKey, out watcher))
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                    m_watchers.Remove(folderKey);
                }
            }

            reloadFolder(folderKey);
        }

        /// <summary>Drops the folder's list, so that it is read again when next asked for.</summary>
        internal void reloadFolder(string folderKey)
        {
            lock (m_folders)
            {
                m_folders.Remove(folderKey);
            }
        }

        private void onFileChanged(object sender, FileSystemEventArgs e)
        {
            if (DictationEventsEnabled)
            {
                refreshDictationEntry(e.FullPath);
            }
        }

        private void onFileRenamed(object sender, RenamedEventArgs e)
        {
            if (DictationEventsEnabled)
            {
                refreshDictationEntry(e.OldFullPath);
                refreshDictationEntry(e.FullPath);
            }
        }

        internal void refreshDictationEntry(string sDictFileSpec)
        {
            refreshDictationEntry(sDictFileSpec, true);
        }

        /// <summary>
        /// Brings the row of the dictation (given by its sound or properties file) up to date in the
        /// lists of the folders it is in: added, changed, or removed when it is gone. The file being
        /// processed keeps its row while it is away. Other files are ignored.
        /// </summary>
        internal void refreshDictationEntry(string sDictFileSpec, bool bUseCache)
        {
            string soundFile = DictationProperty.GetSoundFileName(sDictFileSpec);

            if (!DictationPropertyController.SoundFileExtensions.Contains(Path.GetExtension(soundFile).ToLowerInvariant()))
            {
                return;
            }

            if (WorklistMainClass.I.NormalMainForm != null && WorklistMainClass.I.NormalMainForm.InvokeRequired)
            {
                WorklistMainClass.I.NormalMainForm.BeginInvoke(new Action<string, bool>(refreshDictationEntry), sDictFileSpec, bUseCache);
                return;
            }

            IDictationProperty dictation = null;

            try
            {
                dictation = File.Exists(soundFile) ? DictContWrapper.getDictationPropertyObject(soundFile, bUseCache) : null;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            foreach (FolderData data in foldersContaining(soundFile))
            {
                if (dictation != null)
                {
                    data.DataSet.DICTATION.AddOrUpdateDICTATIONRow(dictation);
                }
                else if (!string.Equals(soundFile, FileListController.Instance.CurrentProcessingFileName, StringComparison.OrdinalIgnoreCase))
                {
                    DSFILELIST.DICTATIONRow row = data.DataSet.DICTATION.FindByFILESPEC(soundFile);

                    if (row != null)
                    {
                        data.DataSet.DICTATION.Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>Brings the upload state of the listed dictations up to date with the upload queue.</summary>
        private void refreshUploadStates()
        {
            if (WorklistMainClass.I.NormalMainForm != null && WorklistMainClass.I.NormalMainForm.InvokeRequired)
            {
                WorklistMainClass.I.NormalMainForm.BeginInvoke(new Action(refreshUploadStates));
                return;
            }

            FolderData[] folders;
            lock (m_folders)
            {
                folders = m_folders.Values.ToArray();
            }

            foreach (FolderData data in folders)
            {
                foreach (DSFILELIST.DICTATIONRow row in data.DataSet.DICTATION.Rows)
                {
                    row.setUploadState();
                }
            }
        }

        private FolderData[] foldersContaining(string soundFile)
        {
            string directory = Path.GetDirectoryName(soundFile);

            lock (m_folders)
            {
                return m_folders.Values.Where(d => DirectoryHelper.dirCompareByPath(d.Folder.Path, directory) ||
                    (d.Folder.ShowSubfolderContentsInFileList && directory.StartsWith(d.Folder.Path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)))
                    .ToArray();
            }
        }
    }
}
