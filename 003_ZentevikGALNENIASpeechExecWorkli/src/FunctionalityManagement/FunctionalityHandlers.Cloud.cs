using System;
using System.Collections.Generic;
using System.Linq;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.ThreadParams;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The cloud service: starting and setting it up, connecting, its web pages, sending the
    /// selected cloud dictations to its transcription service or voice recognition (and recalling
    /// them), and backing up a cloud folder.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>Where the cloud service's features are presented.</summary>
        private const string DiscoverMoreAddress = "https://www.vendor.example/speechlive/";

        private static WebDriveSettingsController WebDriveSettings
        {
            get { return ObjectFactory.GetInstance<WebDriveSettingsController>(); }
        }

        /// <summary>
        /// Starts using the cloud: its settings (account and folders), then connects.
        /// </summary>
        internal static void StartWebDrive()
        {
            Trace.LogEnter("FunctionalityHandlers", "StartWebDrive");
            ShowWebDriveSettings();
        }

        /// <summary>
        /// The cloud settings; after a change the client connects with them.
        /// </summary>
        internal static void ShowWebDriveSettings()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowWebDriveSettings");

            try
            {
                if (WebDriveSettings.ShowSettingsDialog(WLMainForm.Handle, false))
                    GoOnlineAndRefreshSelectedWebDriveFolder();
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void GoOnline()
        {
            Trace.LogEnter("FunctionalityHandlers", "GoOnline");
            GoOnlineAndRefreshSelectedWebDriveFolder();
        }

        /// <summary>
        /// Asks the cloud service for the account's settings in the background (the client state
        /// then becomes online or offline); once online, the cloud folders are synchronized and
        /// the selected one shown again. Nothing happens while the cloud is not set up.
        /// </summary>
        internal static void GoOnlineAndRefreshSelectedWebDriveFolder()
        {
            Trace.LogEnter("FunctionalityHandlers", "GoOnlineAndRefreshSelectedWebDriveFolder");

            if (!WebDriveSettings.IsWebDriveEnabled)
                return;

            ObjectFactory.GetInstance<ProcessHelper>().StartActionInBackgroundWorker(
                (sender, e) => ObjectFactory.GetInstance<MainController>().RetrieveUserSettings(),
                (sender, e) =>
                {
                    if (e.Error != null)
                    {
                        Trace.LogError(e.Error);
                        return;
                    }
                    if (ObjectFactory.GetInstance<ClientStateController>().ClientState != AggregatedClientState.Online)
                        return;

                    WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
                    PhysFolderNode node = FolderTreeController.SelectedFolderNode as PhysFolderNode;
                    if (node != null && ObjectFactory.GetInstance<WebDriveUtility>().IsWebDrivePath(node.FolderPath))
                        refreshDictationList();
                });
        }

        /// <summary>The cloud service's web application, in the browser.</summary>
        internal static void ShowGoToSpeechLive()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowGoToSpeechLive");
            openAddress(ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().BrokerServiceAddress);
        }

        /// <summary>What the cloud service offers, in the browser.</summary>
        internal static void ShowDiscoverMore()
        {
            Trace.LogEnter("FunctionalityHandlers", "ShowDiscoverMore");
            openAddress(DiscoverMoreAddress);
        }

        private static void openAddress(string sAddress)
        {
            try
            {
                ObjectFactory.GetInstance<ProcessHelper>().Start(sAddress);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        internal static void SendSelectedDictationsForTranscriptionService()
        {
            Trace.LogEnter("FunctionalityHandlers", "SendSelectedDictationsForTranscriptionService");
            runOnSelectedCloudDictations(WebDriveSettings.IsTranscriptionServiceEnabled, "The transcription service is not enabled for your account.",
                fileSpecs => new WebDriveHelper().SendDictationsForTranscriptionService(fileSpecs));
        }

        internal static void PerformRecallFromTS()
        {
            Trace.LogEnter("FunctionalityHandlers", "PerformRecallFromTS");
            runOnSelectedCloudDictations(WebDriveSettings.IsTranscriptionServiceEnabled, "The transcription service is not enabled for your account.",
                fileSpecs => new WebDriveHelper().RecallDictationsFromTranscriptionService(fileSpecs));
        }

        internal static void SendSelectedDictationsForVoiceRecognition()
        {
            Trace.LogEnter("FunctionalityHandlers", "SendSelectedDictationsForVoiceRecognition");
            runOnSelectedCloudDictations(WebDriveSettings.IsVoiceRecognitionEnabled, "Voice recognition is not enabled for your account.",
                fileSpecs => new WebDriveHelper().SendDictationsForVoiceRecognition(fileSpecs));
        }

        /// <summary>
        /// Hands the selected cloud dictations (the others are left out) to a cloud operation when
        /// the account has the feature; the list is shown again afterwards.
        /// </summary>
        private static void runOnSelectedCloudDictations(bool bFeatureEnabled, string sFeatureDisabledMessage, Action<string[]> operation)
        {
            try
            {
                if (!bFeatureEnabled)
                {
                    FormManager.MsgBox(sFeatureDisabledMessage, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    return;
                }

                WebDriveUtility webDriveUtility = ObjectFactory.GetInstance<WebDriveUtility>();
                string[] fileSpecs = getSelectedDictationFileSpecs().Where(f => webDriveUtility.IsWebDrivePath(f) && !isUsedBySomeoneElse(f)).ToArray();
                if (fileSpecs.Length == 0)
                    return;

                PlayStopToggleHelper.stop();
                operation(fileSpecs);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowErrorMessage(ex);
            }
            finally
            {
                refreshDictationList();
            }
        }

        /// <summary>
        /// The local folders a cloud folder node stands for: its own folder.
        /// </summary>
        private static List<string> DetermineRelevantSELiveFolderPaths(FolderNodeBase folderNode)
        {
            return new List<string> { ((PhysFolderNode)folderNode).FolderPath };
        }

        /// <summary>
        /// Copies every dictation of the cloud folder (its sound when it has been downloaded, its
        /// properties and instruction) into the target folder, counting them. Runs as a cloud
        /// process.
        /// </summary>
        private static void BackupWebDriveFolder(object threadParam)
        {
            Trace.LogEnter("FunctionalityHandlers", "BackupWebDriveFolder");

            var param = (BackupWebDriveFolderThreadParam)threadParam;
            foreach (IDictationProperty dict in DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(param.FolderPath, false, false, true).DictationProperties)
            {
                DictContWrapper.copyDictation(dict.XMLFileName, param.TargetPath);
                param.NumberOfBackedUpDictations++;
            }
        }
    }
}
