using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive
{
    /// <summary>
    /// Brings the local copies of the cloud folders shown (archive folders only once, unless they
    /// are refreshed automatically) up to date with the cloud service, in the background, with
    /// its progress in the main window's status bar. A run first asks the service for the
    /// account's settings, which also tells whether it answers; it goes on only while online.
    /// A cloud operation on one dictation interrupts it; it is resumed afterwards.
    /// </summary>
    internal sealed class WebDriveAutoSynchronizator
    {
        /// <summary>Beside a folder's local copy: the names of the dictations the service had at the last run.</summary>
        internal const string SynchronizedDictationsFileName = "SynchronizedDictations.txt";

        internal static WebDriveAutoSynchronizator I { get; } = new WebDriveAutoSynchronizator();

        private readonly object m_lock = new object();
        private Thread m_thread;
        private volatile bool m_bInterruptRequested;
        private bool m_bRunAgain;

        /// <summary>Raised, on the synchronization's thread, when a run has ended.</summary>
        internal event Action SynchronizationFinished;

        internal bool IsRunning
        {
            get { lock (m_lock) return m_thread != null; }
        }

        /// <summary>Set when a running synchronization was interrupted, until it is resumed.</summary>
        internal bool IsInterrupted { get; private set; }

        /// <summary>Starts a run; while one runs, another follows it.</summary>
        internal void StartOrResumeSynchronization()
        {
            Trace.LogEnter("WebDriveAutoSynchronizator", "StartOrResumeSynchronization");

            lock (m_lock)
            {
                IsInterrupted = false;
                if (m_thread != null)
                {
                    m_bRunAgain = true;
                    return;
                }
                m_bInterruptRequested = false;
                m_thread = new Thread(synchronize) { IsBackground = true, Name = "WebDriveAutoSynchronizator" };
                m_thread.Start();
            }
        }

        /// <summary>
        /// Stops the running synchronization after the dictation it is at, and with bWaitForExit
        /// waits for that (telling so on the progress callback, if one is given).
        /// </summary>
        internal void InterruptSynchronizationAndWaitForExitIfRunning(bool bWaitForExit, IProgressCallback progressCallback)
        {
            Trace.LogEnter("WebDriveAutoSynchronizator", "InterruptSynchronizationAndWaitForExitIfRunning", "{0}", bWaitForExit);

            Thread thread;
            lock (m_lock)
            {
                thread = m_thread;
                if (thread == null)
                    return;
                m_bInterruptRequested = true;
                m_bRunAgain = false;
                IsInterrupted = true;
            }

            if (bWaitForExit && thread != Thread.CurrentThread)
            {
                progressCallback?.SetProgressLabel("Waiting for the cloud folders' synchronization to stop");
                // A window's thread keeps handling its messages: the synchronization may be
                // waiting for it to show its progress.
                while (!thread.Join(50))
                {
                    Application.DoEvents();
                }
            }
        }

        private void synchronize()
        {
            do
            {
                synchronizeFolders();
                SynchronizationFinished?.Invoke();
            }
            while (runAgain());
        }

        private bool runAgain()
        {
            lock (m_lock)
            {
                if (m_bRunAgain)
                {
                    m_bRunAgain = false;
                    m_bInterruptRequested = false;
                    return true;
                }
                m_thread = null;
                return false;
            }
        }

        private void synchronizeFolders()
        {
            Trace.LogEnter("WebDriveAutoSynchronizator", "synchronizeFolders");

            IProgressCallback progress = WorklistMainClass.I.NormalMainForm;
            bool bBegun = false;
            try
            {
                var clientStateController = ObjectFactory.GetInstance<ClientStateController>();
                ObjectFactory.GetInstance<MainController>().RetrieveUserSettings();
                var settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
                if (clientStateController.ClientState != AggregatedClientState.Online || settingsController.Settings == null)
                    return;

                // The queued uploads go on as soon as the service answers again.
                WebDriveQueueUploader.I.StartIfNeeded();

                var azureController = ObjectFactory.GetInstance<AzureController>();
                SELiveService client = azureController.GetCurrentSELiveServiceClient();
                var account = azureController.CurrentUserAccount;
                bool bWithArchive = settingsController.IsAutoRefreshArchiveFolderEnabled || !settingsController.FirstArchiveFolderRefreshCompleted;
                DSAPPSETTINGS.LIVEFOLDERSRow[] folders = FolderTreeController.getShownWebDriveFolders(settingsController)
                    .Where(f => bWithArchive || f.FolderTypeForCurrentUser != (int)WebDriveFolderTypes.Archive).ToArray();

                progress?.Begin(0, folders.Length);
                bBegun = true;
                for (int i = 0; i < folders.Length && !m_bInterruptRequested; i++)
                {
                    progress?.SetProgressLabel(folders[i].GetFriendlyName());
                    synchronizeFolder(client, folders[i].FolderID, FolderTreeController.getLocalCachePath(folders[i]), account.Email);
                    progress?.StepTo(i + 1);
                }

                if (bWithArchive && !m_bInterruptRequested)
                    settingsController.FirstArchiveFolderRefreshCompleted = true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                try
                {
                    if (bBegun)
                        progress?.End();
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Takes the service's copy of each dictation whose local copy holds no work of the user
        /// (queued for upload, or checked out to the user): its properties file, and drops a sound
        /// the service has changed (it is downloaded when the dictation is opened). A dictation the
        /// service had at the last run and has no longer is deleted; one only the local folder
        /// has (never uploaded) is left as it is.
        /// </summary>
        private void synchronizeFolder(SELiveService client, Guid folderId, string sFolderPath, string sUser)
        {
            Trace.LogEnter("WebDriveAutoSynchronizator", "synchronizeFolder", "{0}", sFolderPath);

            DictationContext[] dictations = client.GetFolderDictations(folderId);
            Directory.CreateDirectory(sFolderPath);
            string sSynchronizedFile = Path.Combine(Path.GetDirectoryName(sFolderPath), SynchronizedDictationsFileName);
            var synchronized = new HashSet<string>(File.Exists(sSynchronizedFile) ? File.ReadAllLines(sSynchronizedFile) : new string[0], StringComparer.OrdinalIgnoreCase);
            var utility = ObjectFactory.GetInstance<WebDriveUtility>();
            WebDriveQueueUploader.I.RemoveUploadedItems(sFolderPath);

            foreach (DictationContext dictation in dictations)
            {
                if (m_bInterruptRequested)
                    return;

                string sSoundFile = Path.Combine(sFolderPath, dictation.FileName);
                if (WebDriveQueueUploader.I.HoldsLocalChanges(sSoundFile) || string.Equals(dictation.CheckedOutBy, sUser, StringComparison.OrdinalIgnoreCase))
                    continue;

                if (dictation.Properties != null && !(File.Exists(sSoundFile + ".xml") && File.ReadAllBytes(sSoundFile + ".xml").SequenceEqual(dictation.Properties)))
                    File.WriteAllBytes(sSoundFile + ".xml", dictation.Properties);
                if (File.Exists(sSoundFile) && utility.GetFileHash(sSoundFile) != dictation.SoundHash)
                    File.Delete(sSoundFile);
            }

            foreach (string sXmlFile in Directory.GetFiles(sFolderPath, "*.xml"))
            {
                string sSoundFile = DictationProperty.GetSoundFileName(sXmlFile);
                string sName = Path.GetFileName(sSoundFile);
                if (dictations.Any(d => string.Equals(d.FileName, sName, StringComparison.OrdinalIgnoreCase)) ||
                    WebDriveQueueUploader.I.HoldsLocalChanges(sSoundFile))
                    continue;

                if (synchronized.Contains(sName))
                    DictContWrapper.deleteDictation(sSoundFile);
            }

            File.WriteAllLines(sSynchronizedFile, dictations.Select(d => d.FileName));
        }
    }
}
