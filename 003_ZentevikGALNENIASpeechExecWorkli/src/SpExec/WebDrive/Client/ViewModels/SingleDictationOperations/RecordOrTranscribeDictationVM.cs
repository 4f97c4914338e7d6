using System;
using System.IO;
using System.ServiceModel;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.Views;

namespace SpExec.WebDrive.Client.ViewModels.SingleDictationOperations
{
    /// <summary>
    /// The operations on one cloud dictation, between its local copy and the cloud service. Each
    /// returns false when it did not get through (the user has been told why).
    /// </summary>
    internal sealed class RecordOrTranscribeDictationVM
    {
        private readonly RecordOrTranscribeDictationView m_view;

        internal RecordOrTranscribeDictationVM(RecordOrTranscribeDictationView view)
        {
            m_view = view;
        }

        /// <summary>
        /// Fetches the service's copy (sound and properties) before the dictation is opened; a local
        /// copy the user has checked out holds the user's work and is kept. While someone else
        /// works on the dictation, it is opened only to be played, if the user wants that.
        /// </summary>
        internal bool SynchronizeSourceDictation(string sDictFileSpec)
        {
            return run(sDictFileSpec, "Downloading", (client, folderId, sSoundFile, sUser) =>
            {
                DictationContext dictation = client.DownloadDictation(folderId, Path.GetFileName(sSoundFile));
                bool bCheckedOutByUser = string.Equals(dictation.CheckedOutBy, sUser, StringComparison.OrdinalIgnoreCase);
                if (!bCheckedOutByUser || !File.Exists(sSoundFile))
                {
                    if (dictation.Sound != null)
                        File.WriteAllBytes(sSoundFile, dictation.Sound);
                    if (dictation.Properties != null)
                        File.WriteAllBytes(sSoundFile + ".xml", dictation.Properties);
                }
                if (dictation.CheckedOutBy == null || bCheckedOutByUser)
                    return true;

                m_view.SimplePlayerRequested = m_view.AskToPlayOnly(sSoundFile, dictation.CheckedOutBy);
                return m_view.SimplePlayerRequested;
            });
        }

        /// <summary>Checks the dictation out for work; when someone else has it, the check-out is stopped.</summary>
        internal bool CheckOut(string sDictFileSpec)
        {
            return run(sDictFileSpec, "Checking out", (client, folderId, sSoundFile, sUser) =>
            {
                try
                {
                    client.CheckOutDictation(folderId, Path.GetFileName(sSoundFile));
                }
                catch (FaultException<DictationOperationFault> ex)
                {
                    m_view.ShowMessage(ex.Message);
                    m_view.IsCheckOutStopped = true;
                }
                return true;
            });
        }

        /// <summary>The work on the cloud dictation goes back to the service through the upload queue.</summary>
        internal bool FinishOrSuspend(string sDictFileSpec)
        {
            if (ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(sDictFileSpec))
                WebDriveQueueUploader.I.Enqueue(sDictFileSpec);
            return true;
        }

        /// <summary>
        /// The dictation was moved locally: it leaves its cloud folder, and goes to the cloud folder
        /// it was moved to, if it was moved to one.
        /// </summary>
        internal bool FinishOrSuspendWithNewName(string sDictFileSpec, string sNewDictFileSpec)
        {
            if (!Delete(sDictFileSpec))
                return false;

            if (ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(sNewDictFileSpec))
                WebDriveQueueUploader.I.Enqueue(sNewDictFileSpec);
            return true;
        }

        /// <summary>Deletes the dictation on the service and locally.</summary>
        internal bool Delete(string sDictFileSpec)
        {
            return run(sDictFileSpec, "Deleting", (client, folderId, sSoundFile, sUser) =>
            {
                client.DeleteDictation(folderId, Path.GetFileName(sSoundFile));
                DictContWrapper.deleteDictation(sSoundFile);
                return true;
            });
        }

        /// <summary>Gives the dictation back to the service unchanged.</summary>
        internal bool Cancel(string sDictFileSpec)
        {
            return run(sDictFileSpec, "Giving back", (client, folderId, sSoundFile, sUser) =>
            {
                client.CancelCheckOut(folderId, Path.GetFileName(sSoundFile));
                return true;
            });
        }

        /// <summary>
        /// Runs a service call on the dictation of the current account's folder; a refusal of the
        /// service, or no answer, is shown and ends in false.
        /// </summary>
        private bool run(string sDictFileSpec, string sProgressText, Func<SELiveService, Guid, string, string, bool> operation)
        {
            Trace.LogEnter("RecordOrTranscribeDictationVM", "run", "{0}, {1}", sProgressText, sDictFileSpec);

            var utility = ObjectFactory.GetInstance<WebDriveUtility>();
            string sSoundFile = utility.GetAudioFileNameForDictation(sDictFileSpec);
            m_view.ShowProgress(sProgressText, sSoundFile);
            try
            {
                int subscriptionId;
                Guid folderId;
                var azureController = ObjectFactory.GetInstance<AzureController>();
                UserAccount account = azureController.CurrentUserAccount;
                SELiveService client = azureController.GetCurrentSELiveServiceClient();
                if (!utility.TryGetFolder(sSoundFile, out subscriptionId, out folderId) || client == null || account == null || account.SubscriptionId != subscriptionId)
                    throw new InvalidOperationException("The dictation is not in a folder of the cloud account: " + sSoundFile);

                return operation(client, folderId, sSoundFile, account.Email);
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException || ex is InvalidOperationException)
            {
                Trace.LogError(ex);
                m_view.ShowError(ex);
                return false;
            }
        }
    }
}
