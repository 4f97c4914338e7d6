using System;
using System.ServiceModel;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Core;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Controllers;

namespace SpExec.WebDrive.Client.Activation.ClientState
{
    /// <summary>
    /// Sums up the cloud client's state for the host: turned off while the settings have no
    /// enabled account, otherwise online or offline by the last answer of the service, and
    /// unavailable when the service refused the account.
    /// </summary>
    public class ClientStateController : IClientStateController
    {
        private readonly object _lock = new object();
        private bool _isEnabled;

        public ClientStateController()
        {
            Trace.LogEnter(nameof(ClientStateController), nameof(ClientStateController));

            ClientState = AggregatedClientState.Unknown;
            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            settingsController.SELiveClientSettingsChanged += OnSettingsChanged;
            // Settings loaded before this controller was made count as the first change.
            OnSettingsChanged(new SELiveClientSettingsChangedEventArgs(settingsController.Settings));
            MainController mainController = ObjectFactory.GetInstance<MainController>();
            mainController.UserSettingsRetrieved += (subscriptionId, userSettings, tsSettings, srSettings) => OnServiceAnswered(AggregatedClientState.Online);
            // A fault is the service's answer refusing the account; any other failure means it
            // could not be reached.
            mainController.UserSettingsRetrievalFailed += ex => OnServiceAnswered(ex is FaultException
                ? AggregatedClientState.WebDriveUnavailableInternalError
                : AggregatedClientState.Offline);
        }

        public event Action<ClientStateChangedEventArgs> AggregatedClientStateChanged;

        public AggregatedClientState ClientState { get; private set; }

        private void OnSettingsChanged(SELiveClientSettingsChangedEventArgs args)
        {
            lock (_lock)
            {
                _isEnabled = args.IsSELiveConfigured && args.IsSELiveAccountEnabled;
                if (!_isEnabled)
                    SetState(AggregatedClientState.WebDriveFeatureHasBeenTurnedOff);
                else if (ClientState == AggregatedClientState.WebDriveFeatureHasBeenTurnedOff)
                    SetState(AggregatedClientState.Unknown);
            }
        }

        private void OnServiceAnswered(AggregatedClientState state)
        {
            lock (_lock)
            {
                if (_isEnabled)
                    SetState(state);
            }
        }

        private void SetState(AggregatedClientState state)
        {
            if (ClientState == state)
                return;

            Trace.LogEnter(nameof(ClientStateController), nameof(SetState), "{0}", state);
            ClientState = state;
            AggregatedClientStateChanged?.Invoke(new ClientStateChangedEventArgs(state));
        }
    }
}
