using System;
using System.ServiceModel;
using System.Threading.Tasks;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Fetches the current account's settings from its regional service (folders, transcription
    /// and speech recognition settings) and hands them on through UserSettingsRetrieved: each
    /// time the account is set anew, and whenever the AccountScanner asks.
    /// </summary>
    public partial class MainController
    {
        public MainController()
        {
            ObjectFactory.GetInstance<AzureController>().SELiveServiceClientsReinitialized += () => Task.Run(() => RetrieveUserSettings());
        }

        /// <summary>Raised with the account id and its settings as the service returned them.</summary>
        public event Action<int, UserSettingsContext, TranscriptionServiceAccountSettingsContext, NdevSrSettingsContext> UserSettingsRetrieved;

        /// <summary>Raised when the service could not be asked or refused the account.</summary>
        public event Action<Exception> UserSettingsRetrievalFailed;

        public void RetrieveUserSettings()
        {
            var azureController = ObjectFactory.GetInstance<AzureController>();
            UserAccount account = azureController.CurrentUserAccount;
            try
            {
                SELiveService client = azureController.GetCurrentSELiveServiceClient();
                if (client == null || account == null)
                    return;

                UserSettingsContext userSettings = client.GetUserSettings(account.Email, account.Role);
                TranscriptionServiceAccountSettingsContext tsSettings = client.GetTranscriptionServiceAccountSettings();
                NdevSrSettingsContext srSettings = client.GetNdevSrSettings();
                UserSettingsRetrieved?.Invoke(account.SubscriptionId, userSettings, tsSettings, srSettings);
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                Logger.LogError(ex);
                UserSettingsRetrievalFailed?.Invoke(ex);
            }
        }
    }
}
