using System;
using System.Linq;
using System.ServiceModel;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.WebDriveServer;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.WebDrive.Client.Controllers
{
    /// <summary>
    /// Makes the clients of the cloud service: the broker (accounts and activation codes), the
    /// regional services of the accounts, and the regional service client of the account the
    /// program works with, which it keeps until the account changes.
    /// </summary>
    public partial class AzureController
    {
        private readonly object _lock = new object();
        private ClientEndpointBehavior _currentEndpointBehavior;
        private SELiveService _currentSELiveServiceClient;

        /// <summary>Raised after the account the program works with was set anew.</summary>
        public event Action SELiveServiceClientsReinitialized;

        /// <summary>The account the program works with, or null when none is set.</summary>
        public UserAccount CurrentUserAccount => _currentEndpointBehavior?.Inspector.Account;

        public SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role)
        {
            return CallBroker(broker => broker.GetAssociatedSubscriptionList(email, password, role));
        }

        public SubscriptionActivationContext GetSubscriptionForActivation(int subscriptionId, Guid activationId, int role)
        {
            return CallBroker(broker => broker.GetSubscriptionForActivation(subscriptionId, activationId, role));
        }

        public SubscriptionActivationContext GetSubscriptionForActivationWihoutId(Guid activationId, int role)
        {
            return CallBroker(broker => broker.GetSubscriptionForActivationWithoutId(activationId, role));
        }

        /// <summary>A client of the regional service at the base address, calling as the behavior's user.</summary>
        public SELiveService GetSELiveServiceClient(string regionalServiceBaseUrl, ClientEndpointBehavior endpointBehavior)
        {
            var factory = new ChannelFactory<SELiveService>(CreateBinding(), new EndpointAddress(regionalServiceBaseUrl + "SELiveService"));
            factory.Endpoint.Behaviors.Add(endpointBehavior);
            SELiveService client = factory.CreateChannel();
            // Opened here, as callers use it from several tasks at once.
            ((ICommunicationObject)client).Open();
            return client;
        }

        public SELiveActivationService GetSELiveActivationClient(string regionalServiceBaseUrl)
        {
            return new ChannelFactory<SELiveActivationService>(CreateBinding(),
                new EndpointAddress(regionalServiceBaseUrl + "SELiveActivationService")).CreateChannel();
        }

        /// <summary>
        /// Sets the account the program works with. Its regional service client is made on first
        /// use, by GetCurrentSELiveServiceClient.
        /// </summary>
        public void ReinitializeSELiveServiceClients(int subscriptionId, ClientEndpointBehavior endpointBehavior)
        {
            lock (_lock)
            {
                DeinitializeSELiveServiceClients();
                _currentEndpointBehavior = endpointBehavior;
            }
            SELiveServiceClientsReinitialized?.Invoke();
        }

        /// <summary>Closes the current account's service client and forgets the account.</summary>
        public void DeinitializeSELiveServiceClients()
        {
            lock (_lock)
            {
                (_currentSELiveServiceClient as ICommunicationObject)?.Abort();
                _currentSELiveServiceClient = null;
                _currentEndpointBehavior = null;
            }
        }

        /// <summary>
        /// The regional service client of the current account, or null when none is set. The
        /// broker is asked, with the account's credentials, which regional service serves it.
        /// </summary>
        public SELiveService GetCurrentSELiveServiceClient()
        {
            lock (_lock)
            {
                if (_currentSELiveServiceClient == null && _currentEndpointBehavior != null)
                {
                    UserAccount account = _currentEndpointBehavior.Inspector.Account;
                    SubscriptionContext subscription = GetAssociatedSubscriptionList(account.Email,
                            Encryption.I.DecryptString(account.EncryptedPassword), (int)account.Role)
                        .AssociatedSubscriptions?.FirstOrDefault(s => s.SubscriptionId == account.SubscriptionId);
                    if (subscription == null)
                        throw new FaultException<UserDoesNotExistOrPasswordIsInvalidFault>(new UserDoesNotExistOrPasswordIsInvalidFault());

                    _currentSELiveServiceClient = GetSELiveServiceClient(subscription.RegionalServiceBaseUrl, _currentEndpointBehavior);
                }
                return _currentSELiveServiceClient;
            }
        }

        private static T CallBroker<T>(Func<SELiveBrokerService, T> call)
        {
            string address = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().BrokerServiceAddress + "Broker";
            SELiveBrokerService broker = new ChannelFactory<SELiveBrokerService>(CreateBinding(), new EndpointAddress(address)).CreateChannel();
            try
            {
                return call(broker);
            }
            finally
            {
                ((ICommunicationObject)broker).Abort();
            }
        }

        private static BasicHttpBinding CreateBinding()
        {
            TimeSpan timeout = TimeSpan.FromSeconds(ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().GetWebDriveGeneralConnectionTimeoutSecondsFromRegistry());
            // UseDefaultWebProxy: the connections go through the proxy the cloud settings name
            // (AzureControllerConfigurationHelper.SetProxy).
            return new BasicHttpBinding
            {
                OpenTimeout = timeout,
                SendTimeout = timeout,
                ReceiveTimeout = timeout,
                MaxReceivedMessageSize = 4 * 1024 * 1024,
                // A dictation's sound travels as one byte array.
                ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
            };
        }
    }
}
