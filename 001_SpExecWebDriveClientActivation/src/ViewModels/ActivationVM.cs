/*
 * Drives a client activation workflow as a view model: the activation id is checked against a
 * server, a password is checked locally, the account is activated, and the user's settings are
 * then fetched. Each server call runs on a background task, and its faults become validation
 * errors stored under one of two keys, the ActivationId property name or the IsActivating property
 * name. ValidateActivationId must succeed first, because it fills AccountId, Email and
 * RegionalServiceServerAddress, which Activate and the settings fetch send to the service. Busy
 * and result flags feed composite properties for the view, and ActivationFinished is raised once a
 * run ends with neither error key set.
 */
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Core.Extensions;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.Common.Resources;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using Zentevik.GALNENIA.SpeechExec.Core;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.WebDriveServer;
using System;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    public class ActivationVM : ValidationObservableObject
    {
        #region properties
        #region change events
        /// <summary>
        /// Cached change-event arguments, one per notifying property, so each setter raises a
        /// prebuilt object. Some of their PropertyName values double as error keys: the
        /// IsActivating name holds errors from activation and from the settings fetch, and the
        /// Password and PasswordConfirmation names hold the password errors.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs _TranscriptionServiceAccountSettingsChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.TranscriptionServiceAccountSettings);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _NdevSrSettingsChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.NdevSrSettings);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsActivationPerformedInWebChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsActivationPerformedInWeb);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _EditingActivationIdChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.EditingActivationId);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsGettingUserWebDriveFoldersChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsGettingUserWebDriveFolders);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _UserWebDriveFoldersChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.UserWebDriveFolders);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsActivatedChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsActivated);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _AccountIdChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.AccountId);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsActivatingChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsActivating);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsPasswordsValidChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsPasswordValid);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsActivationValidationIdRetryableChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsActivationIdValidationRetryable);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _EmailChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.Email);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _AccountNameChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.AccountName);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsValidatingActivationChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsValidatingActivation);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _IsActivationValidatedInServerChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.IsActivationValidatedInServer);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _PasswordChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.Password);
        private static readonly System.ComponentModel.PropertyChangedEventArgs _PasswordConfirmationChangedArgs =
            ObservableObject.CreateArgs<ActivationVM>(o => o.PasswordConfirmation);
        #endregion

        #region fields
        /// <summary>
        /// Backing fields for the notifying properties below; each setter compares against its
        /// field and raises a change only when the value differs.
        /// </summary>
        private string _password;
        private string _passwordConfirmation;
        private bool _isActivationValidatedInServer;
        private bool _isValidatingActivation;
        private int _accountId;
        private string _accountName;
        private string _email;
        private bool _isActivationIdValidationRetryable;
        private bool _isPasswordValid;
        private bool _isActivating;
        private bool _isActivated;
        /// <summary>
        /// Backs UserWebDriveFolders; null means the user's settings have not been fetched yet,
        /// which IsActivatedAndUserWebDriveFoldersNotRetrieved relies on.
        /// </summary>
        private UserSettingsContext _userSettings;
        private bool _isGettingUserWebDriveFolders;
        private string _editingActivationId;
        private bool _isActivationPerformedInWeb;
        private TranscriptionServiceAccountSettingsContext _transcriptionServiceAccountSettings;
        private NdevSrSettingsContext _ndevSrSettings;
        #endregion

        #region constructors
        public ActivationVM(UserRole role, Dispatcher dispatcher)
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(ActivationVM), "{0}", role);

            // Wait limit handed to WaitForTaskToFinish for the validation and activation calls; it
            // is read once here, so a later change to the stored setting needs a new instance.
            ConnectionTimeOut = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().GetWebDriveGeneralConnectionTimeoutSecondsFromRegistry();
            UserRole = role;
            // Stays Guid.Empty until ValidateActivationId parses EditingActivationId, or until the
            // second constructor supplies a known id.
            ActivationId = Guid.Empty;
            // Starts false so an empty password field shows no error until the user has once typed
            // a valid one; see ReevaluatePassword.
            IsValidPasswordEnteredAtLeastOnce = false;
            IsActivationIdSetProgramatically = false;
            // ValidateActivationIdCommand needs the dispatcher to refresh its enabled state when
            // the properties it listens on change.
            InitializeCommands(dispatcher);

            // some properties are dependend on others, so that there is no need to check all properties directly, rather it is enough to check the one final property
            // because of that we have to add dependencies on property changed raise
            this.AddPropertyDependecy(this, x => x.IsActivating, x => x.IsNotActivatingAndNotActivated);
            this.AddPropertyDependecy(this, x => x.IsActivated, x => x.IsNotActivatingAndNotActivated);
            this.AddPropertyDependecy(this, x => x.IsPasswordValid, x => x.IsPasswordValidAndNotActivatingAndNotActivatedAndActivationValidatedInServer);
            // The chain is two levels deep: IsActivating raises IsNotActivatingAndNotActivated,
            // and this entry makes that raise the activation-ready composite as well, so a new
            // source property must be registered against every composite that reads it, directly
            // or through another composite.
            this.AddPropertyDependecy(this, x => x.IsNotActivatingAndNotActivated, x => x.IsPasswordValidAndNotActivatingAndNotActivatedAndActivationValidatedInServer);
            this.AddPropertyDependecy(this, x => x.IsActivationValidatedInServer, x => x.IsPasswordValidAndNotActivatingAndNotActivatedAndActivationValidatedInServer);
            this.AddPropertyDependecy(this, x => x.IsActivated, x => x.IsActivatedAndUserWebDriveFoldersNotRetrieved);
            this.AddPropertyDependecy(this, x => x.UserWebDriveFolders, x => x.IsActivatedAndUserWebDriveFoldersNotRetrieved);
            this.AddPropertyDependecy(this, x => x.IsGettingUserWebDriveFolders, x => x.IsActivatedAndUserWebDriveFoldersNotRetrieved);
            this.AddPropertyDependecy(this, x => x.IsActivating, x => x.IsActivatingOrGettingUserWebDriveFolders);
            this.AddPropertyDependecy(this, x => x.IsGettingUserWebDriveFolders, x => x.IsActivatingOrGettingUserWebDriveFolders);
            this.AddPropertyDependecy(this, x => x.IsActivationIdValidationRetryable, x => x.IsActivationIdValidationRetryableOrActivationIdNotSetProgramatically);
            this.AddPropertyDependecy(this, x => x.IsActivationIdSetProgramatically, x => x.IsActivationIdValidationRetryableOrActivationIdNotSetProgramatically);
            this.AddPropertyDependecy(this, x => x.IsActivationValidatedInServer, x => x.IsActivationValidatedInServerAndNotActivatedInWeb);
            this.AddPropertyDependecy(this, x => x.IsActivationPerformedInWeb, x => x.IsActivationValidatedInServerAndNotActivatedInWeb);
        }

        /// <summary>
        /// Used when the account and activation id are already known; ValidateActivationId then
        /// skips parsing EditingActivationId and asks the service by account id and activation id
        /// together.
        /// </summary>
        public ActivationVM(int accountId, Guid activationId, UserRole role, Dispatcher dispatcher)
            : this(role, dispatcher)
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(ActivationVM), "{0}", activationId);
            AccountId = accountId;
            ActivationId = activationId;
            IsActivationIdSetProgramatically = true;
        }
        #endregion

        #region normal properties
        /// <summary>
        /// Read by ValidateActivationId and ActivateInTask as the wait limit; the settings fetch in
        /// GetUserWebDriveFoldersInTask does not use it.
        /// </summary>
        public int ConnectionTimeOut { get; internal set; }
        /// <summary>
        /// Set to true only by the second constructor. It turns off the id format check, picks the
        /// service call that includes AccountId, and makes several faults non-retryable because the
        /// user cannot correct a supplied id.
        /// </summary>
        public bool IsActivationIdSetProgramatically { get; internal set; }

        public virtual bool IsValidatingActivation
        {
            get { return _isValidatingActivation; }
            internal set
            {
                if (_isValidatingActivation != value)
                {
                    _isValidatingActivation = value;
                    RaisePropertyChanged(_IsValidatingActivationChangedArgs);
                }
            }
        }
        public virtual bool IsActivationValidatedInServer
        {
            get { return _isActivationValidatedInServer; }
            set
            {
                if (_isActivationValidatedInServer != value)
                {
                    _isActivationValidatedInServer = value;
                    RaisePropertyChanged(_IsActivationValidatedInServerChangedArgs);
                }
            }
        }
        /// <summary>
        /// True when the server accepted the id and the activation was not done on the web, that
        /// is, when the local activation step still applies. Example: validated true and web false
        /// gives true; web true gives false.
        /// </summary>
        public virtual bool IsActivationValidatedInServerAndNotActivatedInWeb
        {
            get { return IsActivationValidatedInServer && !IsActivationPerformedInWeb; }
        }
        public virtual bool IsActivationIdValidationRetryable
        {
            get { return _isActivationIdValidationRetryable; }
            internal set
            {
                if (_isActivationIdValidationRetryable != value)
                {
                    _isActivationIdValidationRetryable = value;
                    RaisePropertyChanged(_IsActivationValidationIdRetryableChangedArgs);
                }
            }
        }
        /// <summary>
        /// True when the user may try validation again: either the last fault allowed a retry, or
        /// the id came from text the user can edit. With a supplied id and a non-retryable fault it
        /// is false.
        /// </summary>
        public bool IsActivationIdValidationRetryableOrActivationIdNotSetProgramatically
        {
            get { return IsActivationIdValidationRetryable || !IsActivationIdSetProgramatically; }
        }
        public virtual bool IsActivating
        {
            get { return _isActivating; }
            internal set
            {
                if (_isActivating != value)
                {
                    _isActivating = value;
                    RaisePropertyChanged(_IsActivatingChangedArgs);
                }
            }
        }
        public virtual bool IsGettingUserWebDriveFolders
        {
            get { return _isGettingUserWebDriveFolders; }
            internal set
            {
                if (_isGettingUserWebDriveFolders != value)
                {
                    _isGettingUserWebDriveFolders = value;
                    RaisePropertyChanged(_IsGettingUserWebDriveFoldersChangedArgs);
                }
            }
        }
        public virtual bool IsActivationPerformedInWeb
        {
            get { return _isActivationPerformedInWeb; }
            set
            {
                if (_isActivationPerformedInWeb != value)
                {
                    _isActivationPerformedInWeb = value;
                    RaisePropertyChanged(_IsActivationPerformedInWebChangedArgs);
                }
            }
        }
        /// <summary>
        /// Combined busy flag, true while either the activation call or the settings fetch is
        /// marked as running.
        /// </summary>
        public bool IsActivatingOrGettingUserWebDriveFolders
        {
            get { return IsActivating || IsGettingUserWebDriveFolders; }
        }

        /// <summary>
        /// Raw text from the id input; it becomes ActivationId only when validation starts, and
        /// IsValidateActivationIdEnabled checks its format.
        /// </summary>
        public string EditingActivationId
        {
            get { return _editingActivationId; }
            set
            {
                if (_editingActivationId != value)
                {
                    _editingActivationId = value;
                    RaisePropertyChanged(_EditingActivationIdChangedArgs);
                }
            }
        }
        /// <summary>
        /// The id sent in every service call; set only in the constructors and in
        /// ValidateActivationId.
        /// </summary>
        public Guid ActivationId { get; private set; }
        public virtual UserRole UserRole { get; private set; }
        public virtual int AccountId
        {
            get { return _accountId; }
            internal set
            {
                if (_accountId != value)
                {
                    _accountId = value;
                    RaisePropertyChanged(_AccountIdChangedArgs);
                }
            }
        }
        public virtual string AccountName
        {
            get { return _accountName; }
            internal set
            {
                if (_accountName != value)
                {
                    _accountName = value;
                    RaisePropertyChanged(_AccountNameChangedArgs);
                }
            }
        }
        /// <summary>
        /// Filled by ValidateActivationId from the returned subscription; Activate and the settings
        /// fetch use RegionalServiceServerAddress to build their service clients.
        /// </summary>
        public virtual string RegionalServiceServerAddress { get; internal set; }
        public virtual bool IsAccountSuspended { get; internal set; }
        public virtual string SessionInfo { get; internal set; }
        public virtual string Email
        {
            get { return _email; }
            internal set
            {
                if (_email != value)
                {
                    _email = value;
                    RaisePropertyChanged(_EmailChangedArgs);
                }
            }
        }
        /// <summary>
        /// Any change re-runs ReevaluatePassword after the change event, so IsPasswordValid and the
        /// password errors follow the current text.
        /// </summary>
        public virtual string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChanged(_PasswordChangedArgs);
                    ReevaluatePassword();
                }
            }
        }
        /// <summary>
        /// Compared with Password in ReevaluatePassword; that comparison is skipped when the
        /// activation was performed on the web.
        /// </summary>
        public string PasswordConfirmation
        {
            get { return _passwordConfirmation; }
            set
            {
                if (_passwordConfirmation != value)
                {
                    _passwordConfirmation = value;
                    RaisePropertyChanged(_PasswordConfirmationChangedArgs);
                    ReevaluatePassword();
                }
            }
        }
        public bool IsPasswordValid
        {
            get { return _isPasswordValid; }
            internal set
            {
                if (_isPasswordValid != value)
                {
                    _isPasswordValid = value;
                    RaisePropertyChanged(_IsPasswordsValidChangedArgs);
                }
            }
        }
        /// <summary>
        /// Turns true on the first password of five or more characters and is not set back to false
        /// in this class, so from then on a short password shows an error instead of staying
        /// silent.
        /// </summary>
        public virtual bool IsValidPasswordEnteredAtLeastOnce { get; internal set; }
        public virtual bool IsActivated
        {
            get { return _isActivated; }
            internal set
            {
                if (_isActivated != value)
                {
                    _isActivated = value;
                    RaisePropertyChanged(_IsActivatedChangedArgs);
                }
            }
        }
        /// <summary>
        /// False while activating and once activated; the ready composite below reads it.
        /// </summary>
        public bool IsNotActivatingAndNotActivated
        {
            get { return !IsActivating && !IsActivated; }
        }
        /// <summary>
        /// Activation is ready only when all three hold. Example: valid password and not busy, but
        /// validation not yet done, gives false.
        /// </summary>
        public bool IsPasswordValidAndNotActivatingAndNotActivatedAndActivationValidatedInServer
        {
            get { return IsPasswordValid && IsNotActivatingAndNotActivated && IsActivationValidatedInServer; }
        }
        /// <summary>
        /// True when activation succeeded but the settings fetch is neither running nor finished,
        /// the state left after the fetch fails, which GetUserWebDriveFolders can retry from.
        /// </summary>
        public bool IsActivatedAndUserWebDriveFoldersNotRetrieved
        {
            get { return IsActivated && !IsGettingUserWebDriveFolders && UserWebDriveFolders == null; }
        }
        /// <summary>
        /// Set from the background fetch task, so its change event is raised off the calling
        /// thread.
        /// </summary>
        public virtual UserSettingsContext UserWebDriveFolders
        {
            get { return _userSettings; }
            internal set
            {
                if (_userSettings != value)
                {
                    _userSettings = value;
                    RaisePropertyChanged(_UserWebDriveFoldersChangedArgs);
                }
            }
        }
        /// <summary>
        /// Set by the settings fetch as well; stays null until that task succeeds.
        /// </summary>
        public virtual TranscriptionServiceAccountSettingsContext TranscriptionServiceAccountSettings
        {
            get { return _transcriptionServiceAccountSettings; }
            set
            {
                if (_transcriptionServiceAccountSettings != value)
                {
                    _transcriptionServiceAccountSettings = value;
                    RaisePropertyChanged(_TranscriptionServiceAccountSettingsChangedArgs);
                }
            }
        }
        public NdevSrSettingsContext NdevSrSettings
        {
            get { return _ndevSrSettings; }
            set
            {
                if (_ndevSrSettings != value)
                {
                    _ndevSrSettings = value;
                    RaisePropertyChanged(_NdevSrSettingsChangedArgs);
                }
            }
        }
        #endregion

        #region ICommand properties
        public RelayCommand ValidateActivationIdCommand { get; private set; }
        public RelayCommand ActivateCommand { get; private set; }
        public RelayCommand GetUserWebDriveFoldersCommand { get; private set; }
        #endregion
        #endregion
        #region events
        /// <summary>
        /// Raised from a task continuation after Activate or GetUserWebDriveFolders ends with no
        /// error under either key.
        /// </summary>
        public event Action ActivationFinished;
        #endregion

        #region methods
        private void InitializeCommands(Dispatcher dispatcher)
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(InitializeCommands));
            // The enable check reads IsValidatingActivation and EditingActivationId, so the
            // command listens on exactly those two properties to refresh its state through the
            // dispatcher.
            ValidateActivationIdCommand = new RelayCommand(() => ValidateActivationId(), IsValidateActivationIdEnabled)
                .ListenOn(this, x => x.IsValidatingActivation, dispatcher)
                .ListenOn(this, x => x.EditingActivationId, dispatcher);
            // These two commands have no enable predicate, so the command itself never refuses to
            // run.
            ActivateCommand = new RelayCommand(() => Activate());
            GetUserWebDriveFoldersCommand = new RelayCommand(() => GetUserWebDriveFolders());
        }

        /// <summary>
        /// Enables validation when no validation is running and, for a typed id, the text parses as
        /// a GUID. Example: "abc" fails TryParse and disables the command; a supplied id skips the
        /// format check.
        /// </summary>
        internal bool IsValidateActivationIdEnabled()
        {
            var isCorrectFormat = true;
            if (!IsActivationIdSetProgramatically)
            {
                Guid result;
                isCorrectFormat = Guid.TryParse(EditingActivationId, out result);
            }
            return isCorrectFormat && !IsValidatingActivation;
        }

        /// <summary>
        /// Returns the continuation, so awaiting callers resume only after IsValidatingActivation
        /// has been reset.
        /// </summary>
        internal virtual Task ValidateActivationId()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(ValidateActivationId));

            if (!IsActivationIdSetProgramatically)
            {
                // Parse rather than TryParse relies on the command having been enabled only for
                // parsable text.
                ActivationId = Guid.Parse(EditingActivationId);
            }

            // Clears both error keys and resets the retry and validated flags before the call, so
            // no stale message or validated state remains while the new request runs.
            ClearError(this.GetPropertyName(x => x.ActivationId));
            ClearError(_IsActivatingChangedArgs.PropertyName);
            IsActivationIdValidationRetryable = false;
            IsActivationValidatedInServer = false;
            // Through the command's listener this disables validation for the duration of the
            // request.
            IsValidatingActivation = true;

            // Obtained once outside the task and used to wait on the service call.
            var taskHelper = ObjectFactory.GetInstance<TaskHelper>(true);
            // Created unstarted so the continuation below can be attached before it runs.
            var task = new Task(() =>
            {
                // Sets the pool thread's UI culture so resource messages chosen in this task
                // follow the application's culture; each nested task sets it again because it may
                // run on another thread.
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                var subscriptionTask = Task.Factory.StartNew(() =>
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                    if (!IsActivationIdSetProgramatically)
                    {
                        // A typed id is looked up without an account id; a supplied id is sent
                        // together with AccountId.
                        return ObjectFactory.GetInstance<AzureController>().GetSubscriptionForActivationWihoutId(ActivationId,(int)UserRole);
                    }
                    return ObjectFactory.GetInstance<AzureController>().GetSubscriptionForActivation(AccountId, ActivationId, (int)UserRole);
                });

                try
                {
                    // False means the limit passed before the call ended; the error goes under the
                    // ActivationId key and a retry is allowed.
                    if (!taskHelper.WaitForTaskToFinish(subscriptionTask, ConnectionTimeOut))
                    {
                        // The unfinished call keeps running; it is handed to IgnoreExceptions and
                        // its result is never read.
                        subscriptionTask.IgnoreExceptions();
                        SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorServiceCallTimeOut);
                        IsActivationIdValidationRetryable = true;
                    }
                    else
                    {
                        // Reading Result on a faulted call throws AggregateException wrapping the
                        // service fault, which the catch below maps to a message.
                        AccountId = subscriptionTask.Result.Subscription.SubscriptionId;
                        AccountName = subscriptionTask.Result.Subscription.SubscriptionName;
                        Email = subscriptionTask.Result.UserEmail;
                        RegionalServiceServerAddress = subscriptionTask.Result.Subscription.RegionalServiceBaseUrl;
                        IsAccountSuspended = subscriptionTask.Result.Subscription.IsSuspended;
                        SessionInfo = subscriptionTask.Result.Subscription.SessionInfo;
                        // A web-activated record makes ReevaluatePassword skip the confirmation
                        // comparison.
                        IsActivationPerformedInWeb = subscriptionTask.Result.ActivationType == ActivationRecordTypes.TypeWebActivated;
                        IsActivationValidatedInServer = true;
                        // Re-runs the password check because IsActivationPerformedInWeb may have
                        // changed which rule applies, without waiting for the user to edit a
                        // field.
                        ReevaluatePassword();
                        ClearError(this.GetPropertyName(x => x.ActivationId));
                    }
                }
                catch (AggregateException e)
                {
                    // Each inner fault is logged, turned into a message under the ActivationId key
                    // and marked retryable or not; every branch returns true, so Handle never
                    // rethrows.
                    e.Handle(fault =>
                    {
                        Trace.LogError(fault);
                        // Connection failures and timeouts allow a retry.
                        if (fault is EndpointNotFoundException || fault is TimeoutException)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorCannotConnectToService);
                            IsActivationIdValidationRetryable = true;
                        }
                        else if (fault is FaultException<Broker.InvalidActivationRecordFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationIdNotFound +
                                (!IsActivationIdSetProgramatically ? Environment.NewLine + Resources.CheckIfActivationIdEnteredCorrectly : string.Empty));
                            // A mistyped id can be corrected, so retry follows whether the id was
                            // typed. Example: a typed id that is not found gives retryable true; a
                            // supplied id that is not found gives false.
                            IsActivationIdValidationRetryable = !IsActivationIdSetProgramatically;
                        }
                        else if (fault is FaultException<InvalidActivationRoleFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationIdNotValidForRole +
                                (!IsActivationIdSetProgramatically ? Environment.NewLine + Resources.CheckIfActivationIdEnteredCorrectly : string.Empty));
                            // The role, multiple-account, authentication and no-suitable-service
                            // faults all switch retry off.
                            IsActivationIdValidationRetryable = false;
                        }
                        else if (fault is FaultException<MultipleActivationRecordFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationIdHasMultipleAccount);
                            IsActivationIdValidationRetryable = false;
                        }
                        else if (fault is FaultException<AuthenticationFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorBrokerAuthenticationFailed);
                            IsActivationIdValidationRetryable = false;
                        }
                        else if (fault is FaultException<Broker.SubscriptionCanceledFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationAccountCanceled);
                            IsActivationIdValidationRetryable = !IsActivationIdSetProgramatically;
                        }
                        else if (fault is FaultException<NoSuitableServiceFoundFault>)
                        {
                            SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorNoSuitableServiceFound);
                            IsActivationIdValidationRetryable = false;
                        }
                        else
                        {
                            // Any other fault stays retryable.
                            SetError(this.GetPropertyName(x => x.ActivationId), Resources.ErrorUnknownError);
                            IsActivationIdValidationRetryable = true;
                        }
                        return true;
                    });
                }
            });

            // Runs whether the task succeeded or failed, so the busy flag always clears and the
            // command is enabled again.
            var continuationTask = task.ContinueWith(t => IsValidatingActivation = false);
            task.Start();
            return continuationTask;
        }

        /// <summary>
        /// Recomputes IsPasswordValid and the password error texts from Password,
        /// PasswordConfirmation and IsActivationPerformedInWeb. A password shorter than five
        /// characters is invalid; otherwise the confirmation must match unless the activation was
        /// done on the web.
        /// </summary>
        internal virtual void ReevaluatePassword()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(ReevaluatePassword));
            // Example: "abcd" has four characters and lands here. Stale confirmation and
            // activation errors are cleared, and a password error is shown only if a valid
            // password was entered before.
            if (string.IsNullOrEmpty(Password) || Password.Length < 5)
            {
                ClearError(_PasswordConfirmationChangedArgs.PropertyName);
                ClearError(_IsActivatingChangedArgs.PropertyName);
                if (IsValidPasswordEnteredAtLeastOnce)
                {
                    SetError(_PasswordChangedArgs.PropertyName, Resources.ErrorPasswordIsInvalid);
                }
                IsPasswordValid = false;
                return;
            }
            IsValidPasswordEnteredAtLeastOnce = true;

            // Web activation needs no confirmation, so the earlier activation error is cleared and
            // validity follows from length alone. Example: "abcde" with confirmation "abcdf" fails
            // only when not web-activated.
            if (IsActivationPerformedInWeb)
            {
                ClearError(_IsActivatingChangedArgs.PropertyName);
            }
            else if (Password != PasswordConfirmation)
            {
                ClearError(_PasswordChangedArgs.PropertyName);
                SetError(_PasswordConfirmationChangedArgs.PropertyName, Resources.ErrorPasswordConfirmationDoesNotMatchPassword);
                IsPasswordValid = false;
                return;
            }
            // Reached when the length is fine and either web activation applies or both fields
            // match.
            ClearError(_PasswordChangedArgs.PropertyName);
            ClearError(_PasswordConfirmationChangedArgs.PropertyName);
            IsPasswordValid = true;
        }

        /// <summary>
        /// Runs ActivateInTask and, when it succeeds, fetches the user's settings in the same
        /// background task. Returns the continuation so callers resume after the flags are cleared
        /// and ActivationFinished has been considered.
        /// </summary>
        internal Task Activate()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(Activate));

            // A leftover activation error would otherwise keep the continuation from raising
            // ActivationFinished.
            ClearError(_IsActivatingChangedArgs.PropertyName);
            IsActivating = true;
            return Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                if (ActivateInTask())
                {
                    // IsGettingUserWebDriveFolders is set before IsActivated so
                    // IsActivatedAndUserWebDriveFoldersNotRetrieved stays false while the fetch
                    // starts.
                    IsActivating = false;
                    IsGettingUserWebDriveFolders = true;
                    IsActivated = true;
                    // Its return value is not checked; a failure shows only through the errors it
                    // sets and through UserWebDriveFolders staying null.
                    GetUserWebDriveFoldersInTask();
                }
            })
            .ContinueWith(t =>
            {
                // Runs after success or failure, so both busy flags end false.
                IsActivating = false;
                IsGettingUserWebDriveFolders = false;

                // Success is judged by the error keys, not by a return value; each catch branch in
                // ActivateInTask and GetUserWebDriveFoldersInTask sets one of these two keys.
                if (!HasError[_IsActivatingChangedArgs.PropertyName] && !HasError[this.GetPropertyName(x => x.ActivationId)])
                {
                    ActivationFinished?.Invoke();
                }
            });
        }

        /// <summary>
        /// Calls Activate on a client built for RegionalServiceServerAddress with AccountId,
        /// ActivationId and Password, waits up to ConnectionTimeOut, and returns true only when the
        /// wait succeeded without a fault reaching the catch.
        /// </summary>
        private bool ActivateInTask()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(ActivateInTask));

            var activationTask = Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                var serviceClient = ObjectFactory.GetInstance<AzureController>().GetSELiveActivationClient(RegionalServiceServerAddress);
                // Needs the address and account filled by an earlier successful validation.
                serviceClient.Activate(AccountId, ActivationId, Password);
            });

            try
            {
                if (!ObjectFactory.GetInstance<TaskHelper>(true).WaitForTaskToFinish(activationTask, ConnectionTimeOut))
                {
                    // The unfinished call keeps running and is handed to IgnoreExceptions; the
                    // timeout message goes under the IsActivating key.
                    activationTask.IgnoreExceptions();
                    SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorServiceCallTimeOut);
                    return false;
                }
                // Clears any error left from an earlier attempt so the continuation in Activate
                // can raise ActivationFinished.
                ClearError(_IsActivatingChangedArgs.PropertyName);
                return true;
            }
            catch (AggregateException e)
            {
                e.Handle(fault =>
                {
                    Trace.LogError(fault);
                    if (fault is EndpointNotFoundException || fault is TimeoutException)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorCannotConnectToService);
                    }
                    else if (fault is FaultException<WebDriveServer.InvalidActivationRecordFault>)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorActivationIdNotFound);
                    }
                    else if (fault is FaultException<InvalidPasswordFault>)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorPasswordDoesNotMatchWithWebActivation);
                    }
                    else if (fault is FaultException<WebDriveServer.SubscriptionCanceledFault>)
                    {
                        // Unlike the other faults, a canceled subscription goes under the
                        // ActivationId key and undoes the validated state, which turns the
                        // activation-ready composite false until the id validates again.
                        SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationAccountCanceled);
                        IsActivationValidatedInServer = false;
                        IsActivationIdValidationRetryable = !IsActivationIdSetProgramatically;
                    }
                    else if (fault is FaultException<NoSuitableServiceFoundFault>)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorNoSuitableServiceFound);
                    }
                    else
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorUnknownError);
                    }
                    return true;
                });
                // Every fault was handled above, so failure is reported by this return value and
                // the errors just set.
                return false;
            }
        }

        /// <summary>
        /// Runs only the settings fetch for an already activated account, with the same completion
        /// rule as Activate.
        /// </summary>
        internal Task GetUserWebDriveFolders()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(GetUserWebDriveFolders));

            ClearError(_IsActivatingChangedArgs.PropertyName);
            IsGettingUserWebDriveFolders = true;
            return Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                GetUserWebDriveFoldersInTask();
            })
            .ContinueWith(t =>
            {
                // Clears only the fetch flag; IsActivated is left as it is.
                IsGettingUserWebDriveFolders = false;

                // Same rule as in Activate: the event is raised only when neither error key is
                // set.
                if (!HasError[_IsActivatingChangedArgs.PropertyName] && !HasError[this.GetPropertyName(x => x.ActivationId)])
                {
                    ActivationFinished?.Invoke();
                }
            });
        }

        /// <summary>
        /// Builds one endpoint behavior carrying the account data, fetches three settings in
        /// parallel over one service client and, only if all three succeed, rebuilds the service
        /// clients with that behavior. Returns false after mapping faults to errors.
        /// </summary>
        internal virtual bool GetUserWebDriveFoldersInTask()
        {
            Trace.LogEnter(nameof(ActivationVM), nameof(GetUserWebDriveFoldersInTask));

            // Carries AccountId, Email, a form of the password and UserRole; the account id and
            // email come from validation.
            var clientEndpointBehavior = new ClientEndpointBehavior(
                new ClientMessageInspector(
                    new UserAccount(AccountId, Email, Encryption.I.EncryptString(Password), UserRole)));

            // The same behavior object is passed here and to ReinitializeSELiveServiceClients, so
            // the rebuilt clients send the same account data.
            var serviceClient = ObjectFactory.GetInstance<AzureController>().GetSELiveServiceClient(RegionalServiceServerAddress, clientEndpointBehavior);
            var taskHelper = ObjectFactory.GetInstance<TaskHelper>();
            // Each task writes its own property directly; a task that finished before another
            // failed leaves its value set.
            var userSetupsTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                UserWebDriveFolders = serviceClient.GetUserSettings(Email, UserRole);
            });
            var transcriptionServiceAccountTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                TranscriptionServiceAccountSettings = serviceClient.GetTranscriptionServiceAccountSettings();
            });
            var ndevSrTask = taskHelper.CreateNewTask(() =>
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
                NdevSrSettings = serviceClient.GetNdevSrSettings();
            });
            try
            {
                // The settings requests run at the same time. If any one fails, an
                // AggregateException is thrown and the clients are not rebuilt.
                taskHelper.StartAllTasksAndWaitForThemToFinish(userSetupsTask, transcriptionServiceAccountTask, ndevSrTask);
                // Keyed by AccountId, which validation filled in.
                ObjectFactory.GetInstance<AzureController>().ReinitializeSELiveServiceClients(AccountId, clientEndpointBehavior);
                return true;
            }
            catch (AggregateException e)
            {
                e.Handle(fault =>
                {
                    Trace.LogError(fault);
                    if (fault is EndpointNotFoundException || fault is TimeoutException)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorCannotConnectToService);
                    }
                    else if (fault is FaultException<WebDriveServer.SubscriptionCanceledFault>)
                    {
                        // A canceled subscription undoes both the validated and the activated
                        // state, so IsActivatedAndUserWebDriveFoldersNotRetrieved turns false and
                        // activation stays blocked until the id validates again.
                        SetError(this.GetPropertyName(x => x.ActivationId), Properties.Resources.ErrorActivationAccountCanceled);
                        IsActivationValidatedInServer = false;
                        IsActivated = false;
                        IsActivationIdValidationRetryable = !IsActivationIdSetProgramatically;
                    }
                    else if (fault is FaultException<NoSuitableServiceFoundFault>)
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Properties.Resources.ErrorNoSuitableServiceFound);
                    }
                    else
                    {
                        SetError(_IsActivatingChangedArgs.PropertyName, Resources.ErrorUnknownError);
                    }
                    return true;
                });
                // Callers in this class ignore this value; Activate and GetUserWebDriveFolders
                // read the error keys instead.
                return false;
            }
        }
        #endregion
    }
}
