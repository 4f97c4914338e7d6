using System;
using System.IO;
using System.Linq;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Cloud dictations in the worklist: whether only the properties of one have been fetched, and
    /// handing them to the account's transcription service or speech recognition (and recalling
    /// them from the transcription service). The service refusing a dictation ends the operation
    /// with its reason; the cloud folders are synchronized afterwards.
    /// </summary>
    internal class WebDriveHelper
    {
        internal bool IsDictationWebDrivenAndOnlyItsXmlExists(string sDictFileSpec)
        {
            string sSoundFile = DictationProperty.GetSoundFileName(sDictFileSpec);
            return ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(sSoundFile) && !File.Exists(sSoundFile) && File.Exists(sSoundFile + ".xml");
        }

        /// <summary>Sends the dictations with the number of speakers the settings give.</summary>
        internal void SendDictationsForTranscriptionService(string[] arrDictFileSpecs)
        {
            Trace.LogEnter("WebDriveHelper", "SendDictationsForTranscriptionService", "{0}", arrDictFileSpecs.Length);
            int numberOfSpeakers = settings.GetSettingValue(WebDriveSettingIds.TSNumberOfSpeakers, 1);
            runOnService(arrDictFileSpecs, (client, folderId, sFileName) => client.SendDictationToTranscriptionService(folderId, sFileName, numberOfSpeakers));
        }

        internal void RecallDictationsFromTranscriptionService(string[] arrDictFileSpecs)
        {
            Trace.LogEnter("WebDriveHelper", "RecallDictationsFromTranscriptionService", "{0}", arrDictFileSpecs.Length);
            runOnService(arrDictFileSpecs, (client, folderId, sFileName) => client.RecallDictationFromTranscriptionService(folderId, sFileName));
        }

        /// <summary>
        /// Sends the dictations in the language chosen in the settings; where the settings leave
        /// the choice open, in the first language the account prefers (else supports).
        /// </summary>
        internal void SendDictationsForVoiceRecognition(string[] arrDictFileSpecs)
        {
            Trace.LogEnter("WebDriveHelper", "SendDictationsForVoiceRecognition", "{0}", arrDictFileSpecs.Length);
            string sLanguage = settings.GetSettingValue(WebDriveSettingIds.SelectedVoiceRecognitionLanguage, VoiceRecognitionPageVM.AlwaysAskLanguageCode);
            if (sLanguage == VoiceRecognitionPageVM.AlwaysAskLanguageCode)
            {
                sLanguage = (settings.GetSettingValue(WebDriveSettingIds.VoiceRecognitionPreferredLanguages, "") + "," +
                    settings.GetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, "")).Split(',').FirstOrDefault(s => s.Length > 0);
            }
            runOnService(arrDictFileSpecs, (client, folderId, sFileName) => client.SendDictationForVoiceRecognition(folderId, sFileName, sLanguage));
        }

        private static DSAPPSETTINGS.APPSETTINGSDataTable settings
        {
            get { return ObjectFactory.GetInstance<WebDriveSettingsController>().Settings.APPSETTINGS; }
        }

        private static void runOnService(string[] arrDictFileSpecs, Action<SELiveService, Guid, string> operation)
        {
            var utility = ObjectFactory.GetInstance<WebDriveUtility>();
            var azureController = ObjectFactory.GetInstance<AzureController>();
            SELiveService client = azureController.GetCurrentSELiveServiceClient();
            try
            {
                foreach (string sDictFileSpec in arrDictFileSpecs)
                {
                    int subscriptionId;
                    Guid folderId;
                    string sSoundFile = DictationProperty.GetSoundFileName(sDictFileSpec);
                    if (client == null || !utility.TryGetFolder(sSoundFile, out subscriptionId, out folderId) || subscriptionId != azureController.CurrentUserAccount.SubscriptionId)
                        throw new InvalidOperationException("The dictation is not in a folder of the cloud account: " + sSoundFile);

                    operation(client, folderId, Path.GetFileName(sSoundFile));
                }
            }
            finally
            {
                WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
            }
        }
    }
}
