using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue
{
    /// <summary>
    /// The dictations whose local changes go to the cloud service: each is uploaded and checked in,
    /// one after the other, on a background thread. While the service cannot be reached the queue
    /// waits until it is started again (by the next synchronization); a dictation the service
    /// refuses stays in the queue in conflict until its upload is cancelled. An uploaded dictation
    /// stays listed until the next synchronization of its folder has taken the service's copy.
    /// </summary>
    internal sealed class WebDriveQueueUploader
    {
        internal static WebDriveQueueUploader I { get; } = new WebDriveQueueUploader();

        private readonly object m_lock = new object();
        private readonly List<UploadQueueItem> m_items = new List<UploadQueueItem>();
        private Thread m_thread;
        private bool m_bCancelRequested;

        /// <summary>Raised, on any thread, when a dictation was queued or taken out, or its state changed.</summary>
        internal event Action QueueChanged;

        internal UploadQueueItem[] Items
        {
            get { lock (m_lock) return m_items.ToArray(); }
        }

        internal bool IsRunningAndHasItems
        {
            get
            {
                lock (m_lock)
                    return m_thread != null && m_items.Any(i => i.State == UploadQueueItemState.Queued || i.State == UploadQueueItemState.Uploading);
            }
        }

        /// <summary>Queues the dictation (again, if it is not being uploaded) and starts the uploads.</summary>
        internal void Enqueue(string sDictFileSpec)
        {
            Trace.LogEnter("WebDriveQueueUploader", "Enqueue", "{0}", sDictFileSpec);

            lock (m_lock)
            {
                UploadQueueItem item = find(sDictFileSpec);
                if (item == null)
                {
                    m_items.Add(new UploadQueueItem(DictationProperty.GetSoundFileName(sDictFileSpec)));
                }
                else if (item.State != UploadQueueItemState.Uploading)
                {
                    item.State = UploadQueueItemState.Queued;
                    item.Error = null;
                }
            }
            raiseQueueChanged();
            StartIfNeeded();
        }

        /// <summary>Starts uploading the queued dictations, unless that runs already.</summary>
        internal void StartIfNeeded()
        {
            lock (m_lock)
            {
                if (m_thread != null || m_bCancelRequested || !m_items.Any(i => i.State == UploadQueueItemState.Queued))
                    return;

                m_thread = new Thread(uploadThreadProc) { IsBackground = true, Name = "WebDriveQueueUploader" };
                m_thread.Start();
            }
        }

        internal DequeueResult DequeueDictationIfInQueue(string sDictFileSpec)
        {
            Trace.LogEnter("WebDriveQueueUploader", "DequeueDictationIfInQueue", "{0}", sDictFileSpec);

            lock (m_lock)
            {
                UploadQueueItem item = find(sDictFileSpec);
                if (item == null)
                    return DequeueResult.NotInQueue;

                switch (item.State)
                {
                    case UploadQueueItemState.Uploading:
                        return DequeueResult.CannotDequeueIsUploading;
                    case UploadQueueItemState.Uploaded:
                        return DequeueResult.ExistsOnServer;
                    case UploadQueueItemState.Conflict:
                        return DequeueResult.CannotDequeueIsInConflictState;
                }
                m_items.Remove(item);
            }
            raiseQueueChanged();
            return DequeueResult.Dequeued;
        }

        /// <summary>Takes a dictation that is not being uploaded out of the queue; its local copy stays as it is.</summary>
        internal void CancelUpload(string sDictFileSpec)
        {
            Trace.LogEnter("WebDriveQueueUploader", "CancelUpload", "{0}", sDictFileSpec);

            lock (m_lock)
            {
                UploadQueueItem item = find(sDictFileSpec);
                if (item != null && item.State != UploadQueueItemState.Uploading)
                    m_items.Remove(item);
            }
            raiseQueueChanged();
        }

        /// <summary>
        /// Cancels the queued uploads and waits for the running one to end. While uploads run, the
        /// user is asked first with ShowWarningWithYesAsDefault; false when the user says no.
        /// </summary>
        internal bool CancelUploadAndWaitForExit(UploadQueueCancelOption option)
        {
            Trace.LogEnter("WebDriveQueueUploader", "CancelUploadAndWaitForExit", "{0}", option);

            if (!IsRunningAndHasItems)
                return true;

            if (option == UploadQueueCancelOption.ShowWarningWithYesAsDefault &&
                FrmAskQuestion.showDialog(WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC,
                    string.Format(WLStrings.MESSAGE_CONFIRM_APP_CLOSE, "- " + WLStrings.MESSAGE_APP_CLOSE_WITH_FILES_IN_UPLOAD_QUEUE + "\r\n"),
                    SystemIcons.Warning, 15, DialogResult.Yes, WLStrings.AUTO_DISMISS_EXITING_IN_X_SECONDS) != DialogResult.Yes)
                return false;

            Thread thread;
            lock (m_lock)
            {
                m_bCancelRequested = true;
                m_items.RemoveAll(i => i.State == UploadQueueItemState.Queued);
                thread = m_thread;
            }
            raiseQueueChanged();

            thread?.Join();
            lock (m_lock)
                m_bCancelRequested = false;
            return true;
        }

        /// <summary>Whether the dictation's local copy holds changes the service has not taken yet.</summary>
        internal bool HoldsLocalChanges(string sDictFileSpec)
        {
            lock (m_lock)
            {
                UploadQueueItem item = find(sDictFileSpec);
                return item != null && item.State != UploadQueueItemState.Uploaded;
            }
        }

        /// <summary>The dictation's upload state as it is shown, or null when it is not in the queue.</summary>
        internal string GetStateText(string sDictFileSpec)
        {
            lock (m_lock)
                return find(sDictFileSpec)?.StateText;
        }

        /// <summary>Forgets the uploaded dictations of the folder, which now has the service's copies.</summary>
        internal void RemoveUploadedItems(string sFolderPath)
        {
            lock (m_lock)
                m_items.RemoveAll(i => i.State == UploadQueueItemState.Uploaded && DirectoryHelper.dirCompareByPath(Path.GetDirectoryName(i.DictationFileSpec), sFolderPath));
            raiseQueueChanged();
        }

        private UploadQueueItem find(string sDictFileSpec)
        {
            string sSoundFile = DictationProperty.GetSoundFileName(sDictFileSpec);
            return m_items.FirstOrDefault(i => string.Equals(i.DictationFileSpec, sSoundFile, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Uploads the queued dictations until none is left, the upload is cancelled or the
        /// service cannot be reached (the dictation then stays queued).
        /// </summary>
        private void uploadThreadProc()
        {
            while (true)
            {
                UploadQueueItem item;
                lock (m_lock)
                {
                    item = m_bCancelRequested ? null : m_items.FirstOrDefault(i => i.State == UploadQueueItemState.Queued);
                    if (item == null)
                    {
                        m_thread = null;
                        return;
                    }
                    item.State = UploadQueueItemState.Uploading;
                }
                raiseQueueChanged();

                UploadQueueItemState state = UploadQueueItemState.Uploaded;
                string sError = null;
                try
                {
                    upload(item.DictationFileSpec);
                }
                catch (FaultException ex)
                {
                    Trace.LogError(ex);
                    state = UploadQueueItemState.Conflict;
                    sError = ex.Message;
                }
                catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
                {
                    Trace.LogError(ex);
                    state = UploadQueueItemState.Queued;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    state = UploadQueueItemState.Conflict;
                    sError = ex.Message;
                }

                lock (m_lock)
                {
                    item.State = state;
                    item.Error = sError;
                    if (state == UploadQueueItemState.Queued)
                        m_thread = null;
                }
                raiseQueueChanged();
                if (state == UploadQueueItemState.Queued)
                    return;
            }
        }

        /// <summary>Sends the dictation's sound and properties to its folder on the service, and checks it in.</summary>
        private static void upload(string sSoundFile)
        {
            int subscriptionId;
            Guid folderId;
            if (!ObjectFactory.GetInstance<WebDriveUtility>().TryGetFolder(sSoundFile, out subscriptionId, out folderId))
                throw new InvalidOperationException("The dictation is not in a cloud folder: " + sSoundFile);

            var azureController = ObjectFactory.GetInstance<AzureController>();
            SELiveService client = azureController.GetCurrentSELiveServiceClient();
            UserAccount account = azureController.CurrentUserAccount;
            if (client == null || account == null)
                throw new CommunicationException("No cloud account is set up.");
            if (account.SubscriptionId != subscriptionId)
                throw new InvalidOperationException("The dictation belongs to another cloud account: " + sSoundFile);

            string sXmlFile = sSoundFile + ".xml";
            client.UploadDictation(folderId, Path.GetFileName(sSoundFile), File.Exists(sSoundFile) ? File.ReadAllBytes(sSoundFile) : null,
                File.Exists(sXmlFile) ? File.ReadAllBytes(sXmlFile) : null, true);
        }

        private void raiseQueueChanged()
        {
            QueueChanged?.Invoke();
        }
    }
}
