// Stand-in for the cloud dictation service (its broker and one regional service), served over
// HTTP on this machine. It holds accounts (subscriptions) with their users, folders, transcription
// and speech recognition settings, and activation codes, all in memory as its owner adds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.Client.WebDriveServer;

namespace Stubs.CloudService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class CloudServiceStandIn : SELiveBrokerService, SELiveService, SELiveActivationService, IDisposable
    {
        /// <summary>An account of the service.</summary>
        public partial class Account
        {
            public int Id;
            public string Name;
            public bool IsSuspended;
            public bool IsCanceled;
            public string SessionInfo;
            public TranscriptionServiceAccountSettingsContext TranscriptionSettings = new TranscriptionServiceAccountSettingsContext();
            public NdevSrSettingsContext SpeechRecognitionSettings = new NdevSrSettingsContext { SupportedNdevLanguageCodes = "", PreferredNdevLanguageCodes = "" };
            public readonly List<User> Users = new List<User>();
            public readonly List<Folder> Folders = new List<Folder>();
        }

        /// <summary>A user of an account; Password is null until the user is activated.</summary>
        public partial class User
        {
            public string Email;
            public string Password;
            public UserRole Role;
        }

        /// <summary>A folder of its owner, shared with another user of the account or not.</summary>
        public partial class Folder
        {
            public Guid Id;
            public string OwnerEmail;
            public int OwnerFolderType;
            public string SharedWithEmail;
            public int SharedFolderType;
        }

        private partial class ActivationRecord
        {
            public int AccountId;
            public string Email;
            public UserRole Role;
            public bool IsWebActivated;
        }

        private readonly object _lock = new object();
        private readonly List<Account> _accounts = new List<Account>();
        private readonly Dictionary<Guid, ActivationRecord> _activationRecords = new Dictionary<Guid, ActivationRecord>();
        private readonly ServiceHost _host;

        /// <summary>Serves the broker at baseAddress + "Broker" and the regional service at baseAddress + "Regional/".</summary>
        public CloudServiceStandIn(string baseAddress)
        {
            BaseAddress = baseAddress;
            _host = new ServiceHost(this);
            _host.AddServiceEndpoint(typeof(SELiveBrokerService), createBinding(), BaseAddress + "Broker");
            _host.AddServiceEndpoint(typeof(SELiveService), createBinding(), RegionalServiceBaseUrl + "SELiveService");
            _host.AddServiceEndpoint(typeof(SELiveActivationService), createBinding(), RegionalServiceBaseUrl + "SELiveActivationService");
            _host.Open();
        }

        /// <summary>Takes a dictation's sound as one message.</summary>
        private static BasicHttpBinding createBinding()
        {
            return new BasicHttpBinding { MaxReceivedMessageSize = 4 * 1024 * 1024, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max };
        }

        public string BaseAddress { get; private set; }

        public string RegionalServiceBaseUrl => BaseAddress + "Regional/";

        public Account AddAccount(int id, string name)
        {
            var account = new Account { Id = id, Name = name, SessionInfo = "session-" + id };
            lock (_lock)
                _accounts.Add(account);
            return account;
        }

        public void AddUser(int accountId, string email, string password, UserRole role)
        {
            lock (_lock)
                FindAccount(accountId).Users.Add(new User { Email = email, Password = password, Role = role });
        }

        public void AddFolder(int accountId, Guid folderId, string ownerEmail, int ownerFolderType, string sharedWithEmail = null, int sharedFolderType = 0)
        {
            lock (_lock)
                FindAccount(accountId).Folders.Add(new Folder { Id = folderId, OwnerEmail = ownerEmail, OwnerFolderType = ownerFolderType, SharedWithEmail = sharedWithEmail, SharedFolderType = sharedFolderType });
        }

        /// <summary>
        /// A new activation code for the user; a web-activated code is for a user who already set
        /// a password on the web.
        /// </summary>
        public Guid AddActivationCode(int accountId, string email, UserRole role, bool isWebActivated)
        {
            Guid code = Guid.NewGuid();
            lock (_lock)
                _activationRecords[code] = new ActivationRecord { AccountId = accountId, Email = email, Role = role, IsWebActivated = isWebActivated };
            return code;
        }

        public void Dispose()
        {
            _host.Close();
        }

        #region Broker

        public SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role)
        {
            lock (_lock)
            {
                return new SubscriptionListContext
                {
                    AssociatedSubscriptions = _accounts
                        .Where(a => a.Users.Any(u => u.Email == email && u.Password != null && u.Password == password && (int)u.Role == role))
                        .Select(ToContext).ToArray()
                };
            }
        }

        public SubscriptionActivationContext GetSubscriptionForActivation(int subscriptionId, Guid activationId, int role)
        {
            SubscriptionActivationContext result = GetSubscriptionForActivationWithoutId(activationId, role);
            if (result.Subscription.SubscriptionId != subscriptionId)
                throw new FaultException<SpExec.WebDrive.Client.Broker.InvalidActivationRecordFault>(new SpExec.WebDrive.Client.Broker.InvalidActivationRecordFault());
            return result;
        }

        public SubscriptionActivationContext GetSubscriptionForActivationWithoutId(Guid activationId, int role)
        {
            lock (_lock)
            {
                if (!_activationRecords.TryGetValue(activationId, out ActivationRecord record))
                    throw new FaultException<SpExec.WebDrive.Client.Broker.InvalidActivationRecordFault>(new SpExec.WebDrive.Client.Broker.InvalidActivationRecordFault());
                if ((int)record.Role != role)
                    throw new FaultException<InvalidActivationRoleFault>(new InvalidActivationRoleFault());
                Account account = FindAccount(record.AccountId);
                if (account.IsCanceled)
                    throw new FaultException<SpExec.WebDrive.Client.Broker.SubscriptionCanceledFault>(new SpExec.WebDrive.Client.Broker.SubscriptionCanceledFault());

                return new SubscriptionActivationContext
                {
                    Subscription = ToContext(account),
                    UserEmail = record.Email,
                    ActivationType = record.IsWebActivated ? ActivationRecordTypes.TypeWebActivated : ActivationRecordTypes.TypeClientActivated
                };
            }
        }

        #endregion

        #region Regional service

        public void Activate(int subscriptionId, Guid activationId, string password)
        {
            lock (_lock)
            {
                if (!_activationRecords.TryGetValue(activationId, out ActivationRecord record) || record.AccountId != subscriptionId)
                    throw new FaultException<SpExec.WebDrive.Client.WebDriveServer.InvalidActivationRecordFault>(new SpExec.WebDrive.Client.WebDriveServer.InvalidActivationRecordFault());
                Account account = FindAccount(subscriptionId);
                if (account.IsCanceled)
                    throw new FaultException<SpExec.WebDrive.Client.WebDriveServer.SubscriptionCanceledFault>(new SpExec.WebDrive.Client.WebDriveServer.SubscriptionCanceledFault());

                User user = account.Users.FirstOrDefault(u => u.Email == record.Email);
                if (record.IsWebActivated)
                {
                    if (user == null || user.Password != password)
                        throw new FaultException<InvalidPasswordFault>(new InvalidPasswordFault());
                }
                else if (user == null)
                {
                    account.Users.Add(new User { Email = record.Email, Password = password, Role = record.Role });
                }
                else
                {
                    user.Password = password;
                }
                _activationRecords.Remove(activationId);
            }
        }

        public UserSettingsContext GetUserSettings(string email, UserRole role)
        {
            lock (_lock)
            {
                User user;
                Account account = Authenticate(out user);
                return new UserSettingsContext
                {
                    FolderConfiguration = new FolderConfigurationContext
                    {
                        Folders = account.Folders.Where(f => f.OwnerEmail == user.Email || f.SharedWithEmail == user.Email)
                            .Select(f => f.OwnerEmail == user.Email
                                ? new WebDriveFolder { FolderId = f.Id, FolderType = f.OwnerFolderType, FolderTypeByOther = f.SharedFolderType, IsOwnedByMe = true, OtherOwnerName = f.SharedWithEmail }
                                : new WebDriveFolder { FolderId = f.Id, FolderType = f.SharedFolderType, FolderTypeByOther = f.OwnerFolderType, IsOwnedByMe = false, OtherOwnerName = f.OwnerEmail })
                            .ToArray()
                    }
                };
            }
        }

        public TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings()
        {
            lock (_lock)
                return Authenticate(out User user).TranscriptionSettings;
        }

        public NdevSrSettingsContext GetNdevSrSettings()
        {
            lock (_lock)
                return Authenticate(out User user).SpeechRecognitionSettings;
        }

        /// <summary>
        /// The account and user of the call's UserAccount header: [account id, e-mail, password, role].
        /// </summary>
        private Account Authenticate(out User user)
        {
            string[] header = OperationContext.Current.IncomingMessageHeaders.GetHeader<string[]>(SpExec.WebDrive.Client.Controllers.ClientMessageInspector.UserAccountHeaderName, SpExec.WebDrive.Client.WebDriveServer.SELiveServiceNamespace.Value);
            Account account = _accounts.FirstOrDefault(a => a.Id.ToString() == header[0]);
            user = account?.Users.FirstOrDefault(u => u.Email == header[1] && u.Password != null && u.Password == header[2] && ((int)u.Role).ToString() == header[3]);
            if (user == null)
                throw new FaultException<UserDoesNotExistOrPasswordIsInvalidFault>(new UserDoesNotExistOrPasswordIsInvalidFault());
            if (account.IsCanceled)
                throw new FaultException<SpExec.WebDrive.Client.WebDriveServer.SubscriptionCanceledFault>(new SpExec.WebDrive.Client.WebDriveServer.SubscriptionCanceledFault());
            return account;
        }

        #endregion

        private Account FindAccount(int id)
        {
            return _accounts.First(a => a.Id == id);
        }

        private SubscriptionContext ToContext(Account account)
        {
            return new SubscriptionContext
            {
                SubscriptionId = account.Id,
                SubscriptionName = account.Name,
                IsSuspended = account.IsSuspended,
                SessionInfo = account.SessionInfo,
                RegionalServiceBaseUrl = RegionalServiceBaseUrl
            };
        }
    }
}
