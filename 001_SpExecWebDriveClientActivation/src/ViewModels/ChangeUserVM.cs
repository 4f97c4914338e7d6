/*
 * A view model for a change-user dialog. The user types an email and password, and login runs on a
 * background task that asks the broker for the subscriptions tied to those credentials, fills
 * Accounts and picks one. A second step reads user settings, transcription-service settings and
 * Ndev SR settings for the selected account from its regional service, all three in parallel, and
 * raises ChangeUserFinished when no error was recorded. Editing Email or Password clears the whole
 * login state. Errors are stored per property name, and SetError also refreshes whether the
 * advertisement is shown.
 */
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Common;
using SystemSettings = Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.Resources;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Advert;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.WebDriveServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    /// <summary>
    /// The base class supplies ClearError, HasError and base.SetError, keyed by property name. Here
    /// the names of IsCheckingUserCredentials and IsGettingUserWebDriveFolders act as error slots
    /// for the login step and the folder step, and the name of Password holds the validation error.
    /// </summary>
    public class ChangeUserVM : ValidationObservableObject
    {
        /// <summary>
        /// These are built once per type and reused by every setter. Their PropertyName values also
        /// serve as the error keys passed to SetError, ClearError and HasError.
        /// </summary>
        static readonly PropertyChangedEventArgs _TranscriptionServiceAccountSettingsChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.TranscriptionServiceAccountSettings);
        static readonly PropertyChangedEventArgs _NdevSrAccountSettingsChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.NdevSrAccountSettings);
        static readonly PropertyChangedEventArgs _SelectedAccountChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.SelectedAccount);
        static readonly PropertyChangedEventArgs _AccountsChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.Accounts);
        static readonly PropertyChangedEventArgs _IsPasswordValidChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.IsPasswordValid);
        static readonly PropertyChangedEventArgs _IsLoggedInChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.IsLoggedIn);
        static readonly PropertyChangedEventArgs _UserWebDriveFoldersChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.UserWebDriveFolders);
        static readonly PropertyChangedEventArgs _IsCheckingUserCredentialsChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.IsCheckingUserCredentials);
        static readonly PropertyChangedEventArgs _IsGettingUserWebDriveFoldersChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.IsGettingUserWebDriveFolders);
        static readonly PropertyChangedEventArgs _PasswordChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.Password);
        static readonly PropertyChangedEventArgs _EmailChangedArgs = ObservableObject.CreateArgs<ChangeUserVM>(o => o.Email);
        private string _email;
        private string _password;
        private bool _isGettingUserWebDriveFolders;
        private bool _isCheckingUserCredentials;
        private UserSettingsContext _userWebDriveFolders;
        private bool _isLoggedIn;
        private bool _isPasswordValid;
        private SubscriptionContext _selectedAccount;
        /// <summary>
        /// This may be null. In that case the collection updates in LoginInTask and in the cancel
        /// handling run directly on the worker thread instead of being marshalled.
        /// </summary>
        private Dispatcher _dispatcher;
        private TranscriptionServiceAccountSettingsContext _transcriptionServiceAccountSettings;
        private NdevSrSettingsContext _ndevSrAccountSettings;

        /// <summary>
        /// Order matters here. AdvertVM must exist before UpdateAdvertisementVisibility reads
        /// AdvertVM.IsVisible, and Accounts must exist before any Email or Password assignment
        /// calls Accounts.Clear.
        /// </summary>
        public ChangeUserVM(UserRole role, Dispatcher dispatcher)
        {
            Trace.LogEnter("ChangeUserVM", "ChangeUserVM");
            _dispatcher = dispatcher;

            // This value is the wait limit that LoginInTask passes to WaitForTaskToFinish for the
            // subscription query.
            ConnectionTimeOut = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().GetWebDriveGeneralConnectionTimeoutSecondsFromRegistry();
            UserRole = role;

            PreConnectToBroker();

            Accounts = new System.Collections.ObjectModel.ObservableCollection<SubscriptionContext>();
            AdvertVM = ObjectFactory.GetInstance<AdvertisementVM>(false, SEADPlacementType.ChangeUser);
            AdvertVM.FallbackImageSource = @"pack://application:,,,/SpExec.WebDrive.Client.Activation;Component/Resources/Images/DefaultAds/SpeechDriveChangeUser_{0}.png";
            // At this point IsLoggedIn is false, so IsLoggedInToMultipleAccounts short-circuits
            // without reading Accounts. Unless errors are already recorded, this starts the
            // advertisement and marks it visible.
            UpdateAdvertisementVisibility();

            InitializeCommands();

            // navigation and ok button
            this.AddPropertyDependecy(this, o => o.IsCheckingUserCredentials, o => o.IsNotCheckingUserCredentials);
            // The computed flags below have no setters. These registrations are what re-notify
            // bindings when a source flag changes, so any new computed property needs one
            // registration per input it reads.
            this.AddPropertyDependecy(this, o => o.IsCheckingUserCredentials, o => o.IsNotCheckingUserCredentialsAndNotLoggedIn);
            this.AddPropertyDependecy(this, o => o.IsLoggedIn, o => o.IsNotCheckingUserCredentialsAndNotLoggedIn);
            this.AddPropertyDependecy(this, o => o.IsPasswordValid, o => o.IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn);
            // This chains through another computed property, so a change to
            // IsCheckingUserCredentials or IsLoggedIn reaches the login-enabled flag in two hops.
            this.AddPropertyDependecy(this, o => o.IsNotCheckingUserCredentialsAndNotLoggedIn, o => o.IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn);

            // ok button
            this.AddPropertyDependecy(this, o => o.SelectedAccount, o => o.IsAccountSelected);

            // advertisement
            this.AddPropertyDependecy(this, o => o.IsLoggedIn, o => o.IsLoggedInAndNotGettingUserWebDriveFolders);
            this.AddPropertyDependecy(this, o => o.IsGettingUserWebDriveFolders, o => o.IsLoggedInAndNotGettingUserWebDriveFolders);
            this.AddPropertyDependecy(this, o => o.IsLoggedIn, o => o.IsLoggedInToMultipleAccounts);
            // Only IsGettingUserWebDriveFolders is registered as a source here. Changes to
            // Accounts alone raise no notification for this flag.
            this.AddPropertyDependecy(this, o => o.IsGettingUserWebDriveFolders, o => o.IsGettingUserWebDriveFoldersWhenMultipleAccountsFound);
        }

        /// <summary>
        /// This starts a subscription query with an empty email, an empty password and role 0, and
        /// never reads the result. The task is started and not awaited, so the constructor does not
        /// block, and a failure surfaces nowhere. It is virtual so subclasses can replace it.
        /// </summary>
        protected virtual void PreConnectToBroker()
        {
            //Pre-connect to broker
            AzureController preConnectController = ObjectFactory.GetInstance<AzureController>();
            var preConnectServiceSoon =
                new Task<SubscriptionListContext>(() =>
                                               preConnectController.GetAssociatedSubscriptionList("", "", 0));

            //Ignore all exceptions that could be thrown
            preConnectServiceSoon.IgnoreExceptions();
            preConnectServiceSoon.Start();
        }

        #region Event Handlers

        /// <summary>
        /// If a handler returns false, the folder command stops before fetching. With no handler,
        /// the fetch proceeds. With several handlers attached, only the last one's return value
        /// counts, as with any multicast Func delegate.
        /// </summary>
        public event Func<bool> PreviewChangingUser;
        /// <summary>
        /// This is raised from the ContinueWith continuation in GetUserWebDriveFolders, on a worker
        /// thread, and is not marshalled to the dispatcher.
        /// </summary>
        public event Action ChangeUserFinished;
        /// <summary>
        /// This is queried only in SmartLicense mode. A missing handler or a null result matches no
        /// account, so the first account is selected.
        /// </summary>
        public event Func<int?> GetLoggedInUsersAccountID;

        #endregion Event Handlers

        #region Properties

        public int ConnectionTimeOut { get; internal set; }

        public virtual UserRole UserRole { get; private set; }

        public virtual string Email
        {
            get
            {
                return _email;
            }
            set
            {
                var trimmedInput = value.Trim();
                if (_email != trimmedInput)
                {
                    // The value is stored before ReevaluatePassword runs, because that method
                    // reads Email. The resets that follow ensure stale accounts are never kept
                    // with changed credentials.
                    _email = trimmedInput;
                    ReevaluatePassword();
                    IsLoggedIn = false;
                    SelectedAccount = null;
                    Accounts.Clear();
                    RaisePropertyChanged(_EmailChangedArgs);
                }
            }
        }

        /// <summary>
        /// Unlike Email, the password is not trimmed, so a leading or trailing space counts as a
        /// change and resets the login state.
        /// </summary>
        public virtual string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    ReevaluatePassword();
                    IsLoggedIn = false;
                    SelectedAccount = null;
                    Accounts.Clear();
                    RaisePropertyChanged(_PasswordChangedArgs);
                }
            }
        }

        /// <summary>
        /// Only ReevaluatePassword writes this. It feeds
        /// IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn, which gates the login
        /// button.
        /// </summary>
        public bool IsPasswordValid
        {
            get
            {
                return _isPasswordValid;
            }
            set
            {
                if (_isPasswordValid != value)
                {
                    _isPasswordValid = value;
                    RaisePropertyChanged(_IsPasswordValidChangedArgs);
                }
            }
        }

        /// <summary>
        /// The setter also refreshes advertisement visibility, because IsLoggedInToMultipleAccounts
        /// reads this flag. Login sets it from its background task, so that refresh runs on the
        /// worker thread too.
        /// </summary>
        public virtual bool IsLoggedIn
        {
            get
            {
                return _isLoggedIn;
            }
            set
            {
                if (_isLoggedIn != value)
                {
                    _isLoggedIn = value;
                    RaisePropertyChanged(_IsLoggedInChangedArgs);
                    UpdateAdvertisementVisibility();
                }
            }
        }

        public virtual bool IsCheckingUserCredentials
        {
            get
            {
                return _isCheckingUserCredentials;
            }
            set
            {
                if (_isCheckingUserCredentials != value)
                {
                    _isCheckingUserCredentials = value;
                    RaisePropertyChanged(_IsCheckingUserCredentialsChangedArgs);
                }
            }
        }

        public bool IsNotCheckingUserCredentials
        {
            get { return !IsCheckingUserCredentials; }
        }

        public bool IsNotCheckingUserCredentialsAndNotLoggedIn
        {
            get { return !IsCheckingUserCredentials && !IsLoggedIn; }
        }

        public virtual bool IsGettingUserWebDriveFolders
        {
            get
            {
                return _isGettingUserWebDriveFolders;
            }
            set
            {
                if (_isGettingUserWebDriveFolders != value)
                {
                    _isGettingUserWebDriveFolders = value;
                    RaisePropertyChanged(_IsGettingUserWebDriveFoldersChangedArgs);
                }
            }
        }

        public virtual bool IsLoggedInAndNotGettingUserWebDriveFolders
        {
            get { return IsLoggedIn && !IsGettingUserWebDriveFolders; }
        }

        /// <summary>
        /// For example, two subscriptions after a successful login make this true, and
        /// UpdateAdvertisementVisibility then hides the advertisement.
        /// </summary>
        public virtual bool IsLoggedInToMultipleAccounts
        {
            get { return IsLoggedIn && Accounts.Count > 1; }
        }

        public virtual bool IsGettingUserWebDriveFoldersWhenMultipleAccountsFound
        {
            get { return IsGettingUserWebDriveFolders && Accounts.Count > 1; }
        }

        public virtual bool IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn
        {
            get { return IsPasswordValid && IsNotCheckingUserCredentialsAndNotLoggedIn; }
        }

        public virtual bool IsAccountSelected
        {
            get { return SelectedAccount != null; }
        }

        /// <summary>
        /// GetUserWebDriveFoldersInTask assigns this from a worker task, so its change notification
        /// is raised off the dispatcher thread.
        /// </summary>
        public virtual UserSettingsContext UserWebDriveFolders
        {
            get
            {
                return _userWebDriveFolders;
            }
            internal set
            {
                if (_userWebDriveFolders != value)
                {
                    _userWebDriveFolders = value;
                    RaisePropertyChanged(_UserWebDriveFoldersChangedArgs);
                }
            }
        }

        public TranscriptionServiceAccountSettingsContext TranscriptionServiceAccountSettings
        {
            get
            {
                return _transcriptionServiceAccountSettings;
            }
            set
            {
                if (_transcriptionServiceAccountSettings != value)
                {
                    _transcriptionServiceAccountSettings = value;
                    RaisePropertyChanged(_TranscriptionServiceAccountSettingsChangedArgs);
                }
            }
        }

        public NdevSrSettingsContext NdevSrAccountSettings
        {
            get
            {
                return _ndevSrAccountSettings;
            }
            set
            {
                if (_ndevSrAccountSettings != value)
                {
                    _ndevSrAccountSettings = value;
                    RaisePropertyChanged(_NdevSrAccountSettingsChangedArgs);
                }
            }
        }

        /// <summary>
        /// Login fills this collection, through the dispatcher when one is given. Editing Email or
        /// Password clears it, and RemoveSelectedAccountFromList shrinks it.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<SubscriptionContext> Accounts { get; set; }

        public virtual SubscriptionContext SelectedAccount
        {
            get
            {
                return _selectedAccount;
            }
            set
            {
                if (_selectedAccount != value)
                {
                    _selectedAccount = value;
                    RaisePropertyChanged(_SelectedAccountChangedArgs);
                }
            }
        }

        /// <summary>
        /// This is recaptured at each login from whether Left Ctrl is held at the moment the login
        /// starts.
        /// </summary>
        public bool ShowAccountId { get; set; }
        public AdvertisementVM AdvertVM { get; private set; }
        #endregion Properties

        #region Commands

        public RelayCommand<IWindow> LoginCommand { get; private set; }
        public RelayCommand<IWindow> GetUserWebDriveFoldersCommand { get; private set; }

        #endregion

        #region Private and Internal Methods

        /// <summary>
        /// LoginCommand discards the Task that Login returns. The folder command asks
        /// PreviewChangingUser first and can be cancelled by it.
        /// </summary>
        private void InitializeCommands()
        {
            Trace.LogEnter("ChangeUserVM", "InitializeCommands");
            LoginCommand = new RelayCommand<IWindow>(window => Login(window));
            GetUserWebDriveFoldersCommand = new RelayCommand<IWindow>(window =>
                {
                    if (PreviewChangingUser != null)
                    {
                        if (!PreviewChangingUser())
                        {
                            return;
                        }
                    }
                    GetUserWebDriveFolders(window);
                });
        }

        /// <summary>
        /// With a non-empty Email, the password "abcd" (4 characters) sets the error and makes
        /// IsPasswordValid false, while "abcde" clears the error and makes it true. With an empty
        /// Email, only the password error is cleared, and IsPasswordValid keeps its previous value.
        /// Any earlier login error is cleared first.
        /// </summary>
        internal virtual void ReevaluatePassword()
        {
            Trace.LogEnter("ChangeUserVM", "ReevaluatePassword");
            ClearError(_IsCheckingUserCredentialsChangedArgs.PropertyName);
            if (string.IsNullOrEmpty(Email))
            {
                ClearError(_PasswordChangedArgs.PropertyName);
                return;
            }
            if (string.IsNullOrEmpty(Password) || Password.Length < 5)
            {
                SetError(_PasswordChangedArgs.PropertyName, Resources.ErrorPasswordIsInvalid);
                IsPasswordValid = false;
                return;
            }
            ClearError(_PasswordChangedArgs.PropertyName);
            IsPasswordValid = true;
        }

        /// <summary>
        /// IsCheckingUserCredentials is set on the caller's thread before the task starts, so
        /// dependent UI state changes immediately. The returned task finishes only after login and,
        /// for a single account, after the folder fetch as well.
        /// </summary>
        internal virtual Task Login(IWindow window)
        {
            Trace.LogEnter("ChangeUserVM", "Login");
            ClearError(_IsCheckingUserCredentialsChangedArgs.PropertyName);
            IsCheckingUserCredentials = true;
            ShowAccountId = Keyboard.IsKeyDown(Key.LeftCtrl);

            Task task = new Task(() =>
                {
                    // The worker thread takes the application's UI culture, so resource strings
                    // looked up during this work match the UI language.
                    Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                    if (LoginInTask())
                    {
                        IsCheckingUserCredentials = false;
                        IsLoggedIn = true;
                        // With exactly one subscription, folders are fetched at once without
                        // consulting PreviewChangingUser. With several, the user chooses one and
                        // runs GetUserWebDriveFoldersCommand.
                        if (Accounts.Count == 1)
                        {
                            // Wait blocks this login task until the folder step, including its
                            // continuation, has finished.
                            GetUserWebDriveFolders(window).Wait();
                        }
                    }
                    else
                    {
                        IsCheckingUserCredentials = false;
                        IsLoggedIn = false;
                    }
                });
            task.IgnoreExceptions();
            task.Start();
            return task;
        }

        /// <summary>
        /// The query runs on its own task and is waited on for at most ConnectionTimeOut. On
        /// timeout the query keeps running, but its exceptions are ignored and a timeout error is
        /// set. A null result or no subscriptions yields the invalid-credentials error. The method
        /// returns true only after the accounts are loaded and one is selected.
        /// </summary>
        private bool LoginInTask()
        {
            Trace.LogEnter("ChangeUserVM", "LoginInTask");
            Task<SubscriptionListContext> loginTask = Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                return ObjectFactory.GetInstance<AzureController>().GetAssociatedSubscriptionList(
                                                        Email,
                                                        Password,
                                                        (int) UserRole);
            });

            try
            {
                if (!ObjectFactory.GetInstance<TaskHelper>(true).WaitForTaskToFinish(loginTask, ConnectionTimeOut))
                {
                    loginTask.IgnoreExceptions();
                    SetError(_IsCheckingUserCredentialsChangedArgs.PropertyName, Resources.ErrorServiceCallTimeOut);
                    return false;
                }

                // Reading Result on a faulted task throws AggregateException, which the catch
                // below maps to an error message.
                if (loginTask.Result == null || loginTask.Result.AssociatedSubscriptions == null || loginTask.Result.AssociatedSubscriptions.Length == 0)
                {
                    SetError(_IsCheckingUserCredentialsChangedArgs.PropertyName, Resources.LoginErrorUserDoesNotExistOrPasswordIsInvalid);
                    return false;
                }

                // Accounts and SelectedAccount are bound to the UI, so this action runs through
                // the dispatcher when one is given.
                Action action = () =>
                    {
                        foreach(SubscriptionContext account in loginTask.Result.AssociatedSubscriptions )
                        {
                            Accounts.Add(account);
                        }


                        // In SmartLicense mode, the account whose SubscriptionId equals the
                        // logged-in user's id is selected. For accounts 10 and 20 and a handler
                        // returning 20, the second account is selected. A handler returning 30 or
                        // null selects Accounts[0].
                        if (SystemSettings.LicensingSettings.StoredLicensingMode == SpeechExecLicenseType.SmartLicense)
                        {
                            //Get the current user's account id
                            int? currentAccountId = GetLoggedInUsersAccountID?.Invoke();

                            bool userFound = false;
                            foreach (SubscriptionContext account in Accounts)
                            {
                                if (account.SubscriptionId == currentAccountId)
                                {
                                    SelectedAccount = account;
                                    userFound = true;
                                    break;
                                }
                            }

                            if (!userFound)
                            {
                                SelectedAccount = Accounts[0];
                            }
                        }
                        else
                        {
                            SelectedAccount = Accounts[0];
                        }
                    };

                // Invoke is synchronous, so the accounts exist before true is returned. Login
                // relies on this when it reads Accounts.Count.
                if (_dispatcher != null)
                {
                    _dispatcher.Invoke(action);
                }
                else
                {
                    action();
                }

                ClearError(_IsCheckingUserCredentialsChangedArgs.PropertyName);
                return true;
            }
            catch (AggregateException ae)
            {
                // The handler returns true for every inner fault, so nothing is rethrown. Each
                // fault is logged and passed to SetErrorFromFault in turn, and the method then
                // returns false.
                ae.Handle((fault) =>
                {
                    Trace.LogError(fault);
                    SetErrorFromFault(fault);
                    return true;
                });
            }

            return false;
        }

        /// <summary>
        /// This maps a fault to a message and stores it under the login error key.
        /// Endpoint-not-found and timeout map to cannot-connect. Regional-unreachable,
        /// authentication and no-suitable-service faults each get their own message, and any other
        /// type maps to the unknown-error message.
        /// </summary>
        private void SetErrorFromFault(Exception fault)
        {
            string error = Resources.ErrorUnknownError;

            if (fault is EndpointNotFoundException || fault is TimeoutException)
            {
                error = Resources.ErrorCannotConnectToService;
            }
            else if (fault is FaultException<RegionalServiceUnreachableFault>)
            {
                error = Resources.ErrorRegionalServiceUnreachable;
            }
            else if (fault is FaultException<AuthenticationFault>)
            {
                FaultException fe = (FaultException)fault;
                // The reason text is compared exactly and case-sensitively. A null Reason gives
                // null, which falls through to the generic authentication message.
                if (fe.Reason?.ToString() == "LockedOut")
                {
                    error = Resources.ErrorEmailLockedOut;
                }
                else
                {
                    error = Resources.ErrorBrokerAuthenticationFailed;
                }
            }
            else if (fault is FaultException<NoSuitableServiceFoundFault>)
            {
                error = Resources.ErrorNoSuitableServiceFound;
            }

            SetError(_IsCheckingUserCredentialsChangedArgs.PropertyName, error);
        }

        /// <summary>
        /// The previous folder error is cleared first, so HasError in the continuation reflects
        /// only this run. ContinueWith without options runs whether the work succeeded or faulted,
        /// so the busy flag is always reset. The recorded error, not the ignored bool result,
        /// decides whether ChangeUserFinished is raised.
        /// </summary>
        internal virtual Task GetUserWebDriveFolders(IWindow window)
        {
            Trace.LogEnter("ChangeUserVM", "GetUserWebDriveFolders");
            ClearError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName);
            IsGettingUserWebDriveFolders = true;

            return Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                GetUserWebDriveFoldersInTask();
            })
            .ContinueWith(task =>
            {
                IsGettingUserWebDriveFolders = false;
                if (!HasError[_IsGettingUserWebDriveFoldersChangedArgs.PropertyName])
                {
                    ChangeUserFinished?.Invoke();
                }
            });
        }

        /// <summary>
        /// SelectedAccount must be non-null, since its id and RegionalServiceBaseUrl are read
        /// first. The password is encrypted into the UserAccount carried by the message inspector.
        /// All three calls share one client, and each writes its property from its own worker.
        /// </summary>
        internal virtual bool GetUserWebDriveFoldersInTask()
        {
            Trace.LogEnter("ChangeUserVM", "GetUserWebDriveFoldersInTask");
            var endpointBehavior = new ClientEndpointBehavior(new ClientMessageInspector(new UserAccount(SelectedAccount.SubscriptionId, Email, Encryption.I.EncryptString(Password), UserRole)));
            SELiveService serviceClient = ObjectFactory.GetInstance<AzureController>().GetSELiveServiceClient(SelectedAccount.RegionalServiceBaseUrl, endpointBehavior);
            TaskHelper taskHelper = ObjectFactory.GetInstance<TaskHelper>();
            Task userSettingsTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                UserWebDriveFolders = serviceClient.GetUserSettings(Email, UserRole);
            });
            Task transcriptionServiceAccountTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                TranscriptionServiceAccountSettings = serviceClient.GetTranscriptionServiceAccountSettings();
            });
            Task ndevSrTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                NdevSrAccountSettings = serviceClient.GetNdevSrSettings();
            });
            try
            {
                // If some calls fail, the properties already written by the calls that succeeded
                // keep their new values.
                taskHelper.StartAllTasksAndWaitForThemToFinish(userSettingsTask, transcriptionServiceAccountTask, ndevSrTask);
                return true;
            }
            catch (AggregateException ae)
            {
                ae.Handle((fault) =>
                {
                    Trace.LogError(fault);
                    if (fault is EndpointNotFoundException || fault is TimeoutException)
                    {
                        SetError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName, Resources.ErrorCannotConnectToService);
                    }
                    else if (fault is FaultException<UserDoesNotExistOrPasswordIsInvalidFault>)
                    {
                        SetError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName, Resources.LoginErrorUserDoesNotExistOrPasswordIsInvalid);
                    }
                    else if (fault is FaultException<WebDriveServer.SubscriptionCanceledFault>)
                    {
                        // A cancelled subscription is dropped from the list on the dispatcher and
                        // the next account is selected, before the cancel error is set.
                        Action removeAction = () => { RemoveSelectedAccountFromList(); };
                        if (_dispatcher != null)
                        {
                            _dispatcher.Invoke(removeAction);
                        }
                        else
                        {
                            removeAction();
                        }

                        SetError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName, Resources.ChangeUserErrorAccountCanceled);
                    }
                    else if (fault is FaultException<NoSuitableServiceFoundFault>)
                    {
                        SetError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName, Resources.ErrorNoSuitableServiceFound);
                    }
                    else
                    {
                        SetError(_IsGettingUserWebDriveFoldersChangedArgs.PropertyName, Resources.ErrorUnknownError);
                    }
                    return true;
                });

                return false;
            }
        }

        /// <summary>
        /// With [A, B, C] and B selected, the list becomes [A, C] and A is selected. With [A] and A
        /// selected, the list becomes empty and SelectedAccount becomes null, which makes
        /// IsAccountSelected false.
        /// </summary>
        internal virtual void RemoveSelectedAccountFromList()
        {
            Trace.LogEnter("ChangeUserVM", "RemoveSelectedAccountFromList");

            Accounts.Remove(SelectedAccount);
            if (Accounts.Count > 0)
            {
                SelectedAccount = Accounts[0];
            }
            else
            {
                SelectedAccount = null;
            }
        }

        /// <summary>
        /// The advertisement is hidden when several accounts are listed after login or when either
        /// error slot holds an error, and shown otherwise. The IsVisible checks make Start and Stop
        /// run only on a real transition. This runs from the constructor, from the IsLoggedIn
        /// setter and from SetError.
        /// </summary>
        internal virtual void UpdateAdvertisementVisibility()
        {
            Trace.LogEnter("ChangeUserVM", "UpdateAdvertisementVisibility");
            if (IsLoggedInToMultipleAccounts ||
                HasError[_IsCheckingUserCredentialsChangedArgs.PropertyName] ||
                HasError[_IsGettingUserWebDriveFoldersChangedArgs.PropertyName])
            {
                if (AdvertVM.IsVisible)
                {
                    AdvertVM.Stop();
                    AdvertVM.IsVisible = false;
                }
            }
            else
            {
                if (!AdvertVM.IsVisible)
                {
                    AdvertVM.Start();
                    AdvertVM.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Every error this class records goes through here, so advertisement visibility is
        /// re-evaluated right after each one. The ClearError calls do not pass through here.
        /// </summary>
        internal virtual void SetError(string propertyName, string error)
        {
            Trace.LogEnter("ChangeUserVM", "SetError", "{0}, {1}", propertyName, error);
            base.SetError(propertyName, error);
            UpdateAdvertisementVisibility();
        }
        #endregion
    }
}
