/*
 * Runs a multi-page WPF wizard that signs a user into WebDrive through either an activation page
 * or a change-user page, then lets them set transcription and voice recognition options, and packs
 * the result into a DSAPPSETTINGS data set. The CurrentPage setter creates each page view model on
 * its first visit and caches it in a dictionary keyed by page. Next and Back move between pages,
 * but the account pages reach TranscriptionService only when they raise their finished event and
 * OnAccountUpdateFinished builds both option page models. Button flags are tied to CurrentPage and
 * ChangeUserVM properties through property dependencies, so the commands re-evaluate when those
 * change.
 */
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Enums;
using SpExec.WebDrive.Client.Activation.Reporting;
using SpExec.WebDrive.Client.Broker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using SpExec.WebDrive.Client.WebDriveServer;
using System.Windows.Threading;

namespace SpExec.WebDrive.Client.Activation.ViewModels
{
    public class ConfigurationWizardVM : ObservableObject, IDisposable
    {
        /// <summary>
        /// Built once and reused for every CurrentPage change notification, so raising the event
        /// allocates no new args object.
        /// </summary>
        private static readonly PropertyChangedEventArgs _CurrentPageChangedArgs = CreateArgs<ConfigurationWizardVM>(o => o.CurrentPage);

        #region Fields

        /// <summary>
        /// Holds each page's view model, added the first time the CurrentPage setter sees that
        /// page; CurrentPageVM reads from it.
        /// </summary>
        private Dictionary<ConfigurationWizardPages, INotifyPropertyChanged> _pagesViewModel;
        /// <summary>
        /// Created lazily when the Activation page is first shown; stays null if the user never
        /// goes there.
        /// </summary>
        private ActivationVM _activationVM;
        /// <summary>
        /// Created by the constructor's assignment of CurrentPage = ChangeUser, so it is non-null
        /// for the rest of the object's life.
        /// </summary>
        private ChangeUserVM _changeUserVM;
        /// <summary>
        /// Built only in OnAccountUpdateFinished; null until an account page has finished.
        /// </summary>
        private TranscriptionServicePageVM _transcriptionServicePageVM;
        /// <summary>
        /// Built only in OnAccountUpdateFinished, together with the transcription page model.
        /// </summary>
        private VoiceRecognitionPageVM _voiceRecognitionPageVM;
        private ConfigurationWizardPages _currentPage;
        /// <summary>
        /// Read from the registry once at construction and copied onto each account page model when
        /// it is created.
        /// </summary>
        private int _connectionTimeOut;
        /// <summary>
        /// Passed to page view models and to the commands' ListenOn calls.
        /// </summary>
        private Dispatcher _dispatcher;

        #endregion

        #region Events

        /// <summary>
        /// Lets the host veto a user change; a handler returning false stops Next on the ChangeUser
        /// page before any folders are fetched.
        /// </summary>
        public event Func<bool> PreviewChangingUser;

        /// <summary>
        /// Forwarded to ChangeUserVM through OnGetLoggedInUsersAccountID.
        /// </summary>
        public event Func<int> GetLoggedInUsersAccountID;

        #endregion

        #region Constructors

        /// <summary>
        /// currentEncryptedPassword is decrypted here and read only when currentUsername is
        /// non-empty.
        /// </summary>
        public ConfigurationWizardVM(UserRole role, string currentUsername, string currentEncryptedPassword, Dispatcher dispatcher)
        {
            // Logs the role and username only, never the password.
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(ConfigurationWizardVM), "{0}, {1}", role, currentUsername);
            _dispatcher = dispatcher;


            // Must be read before CurrentPage is set below, because the setter copies this value
            // onto the ChangeUser page model.
            _connectionTimeOut = ObjectFactory.GetInstance<Controllers.AzureControllerConfigurationHelper>().GetWebDriveGeneralConnectionTimeoutSecondsFromRegistry();
            UserRole = role;
            _pagesViewModel = new Dictionary<ConfigurationWizardPages, INotifyPropertyChanged>();
            // ActivationId stays Guid.Empty in the code shown, so the Activation page takes the
            // constructor branch without an activation id.
            ActivationId = Guid.Empty;
            CurrentPage = ConfigurationWizardPages.ChangeUser;

            // A non-empty username marks the wizard as a user change, which hides Back on the
            // ChangeUser page and pre-fills the credentials.
            if (!String.IsNullOrEmpty(currentUsername))
            {
                IsCreatedForChangeUser = true;
                _changeUserVM.Email = currentUsername;
                _changeUserVM.Password = Encryption.I.DecryptString(currentEncryptedPassword);
            }

            //We have to add dependecy for CurrentPageVM manually
            this.AddPropertyDependecy(this, x => x.CurrentPage, x => x.CurrentPageVM);

            //Dependancies.
            this.AddPropertyDependecy(this, x => x.CurrentPage, x => x.IsNextVisible);
            // Back visibility changes with the page, so the dependency re-raises it on every
            // CurrentPage change.
            this.AddPropertyDependecy(this, x => x.CurrentPage, x => x.IsBackVisible);
            this.AddPropertyDependecy(this, x => x.CurrentPage, x => x.IsCloseVisible);
            this.AddPropertyDependecy(this, x => x.CurrentPage, x => x.IsFinishStep);
            // Run after the ChangeUser page model exists, since the dependencies subscribe to its
            // properties.
            AddChangeUserVMPropertyDependencies();


            // Commands are created last so ListenOn attaches to a fully set-up object.
            InitializeCommands();
            // Starts the advert on the ChangeUser page model; Dispose stops it.
            if (_changeUserVM != null && _changeUserVM.AdvertVM != null)
            {
                _changeUserVM.AdvertVM.Start();
            }
        }

        /// <summary>
        /// CanExecute for Next needs both IsNextVisible and IsNextEnabled, and is re-queried on the
        /// dispatcher when CurrentPage or IsNextEnabled changes. Back depends only on the page.
        /// </summary>
        protected virtual void InitializeCommands()
        {
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(InitializeCommands));
            NextCommand = new RelayCommand<IWindow>(window => Next(window), window => IsNextVisible && IsNextEnabled).ListenOn(this, x => x.CurrentPage, _dispatcher).
                                                                                                                       ListenOn(this, x => x.IsNextEnabled, _dispatcher);
            BackCommand = new RelayCommand(() => Back(), () => IsBackVisible).ListenOn(this, x => x.CurrentPage, _dispatcher);
        }

        /// <summary>
        /// IsNextEnabled on the ChangeUser page is computed from these three ChangeUserVM
        /// properties, so a change in any of them re-raises IsNextEnabled.
        /// </summary>
        protected virtual void AddChangeUserVMPropertyDependencies()
        {
            
            this.AddPropertyDependecy(_changeUserVM, x => x.IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn, x => x.IsNextEnabled);
            this.AddPropertyDependecy(_changeUserVM, x => x.IsLoggedInAndNotGettingUserWebDriveFolders, x => x.IsNextEnabled);
            this.AddPropertyDependecy(_changeUserVM, x => x.IsAccountSelected, x => x.IsNextEnabled);
        }


        #endregion

        #region Public API

        /// <summary>
        /// On the account pages Next starts work and leaves the page as it is; the later move to
        /// TranscriptionService comes from OnAccountUpdateFinished.
        /// </summary>
        public virtual void Next(IWindow window)
        {
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(Next));
            switch (CurrentPage)
            {
                case ConfigurationWizardPages.Welcome:
                    CurrentPage = ConfigurationWizardPages.Activation;
                    break;

                // With an account selected, Next fetches that account's folders; otherwise it logs
                // in with the entered credentials.
                case ConfigurationWizardPages.ChangeUser:
                    if (_changeUserVM.IsAccountSelected)
                    {
                        // No handler counts as approval; a handler returning false cancels without
                        // fetching folders.
                        if (PreviewChangingUser != null && !PreviewChangingUser())
                            return;

                        _changeUserVM.GetUserWebDriveFolders(window);
                    }
                    else
                    {
                        _changeUserVM.Login(window);
                    }
                    break;

                case ConfigurationWizardPages.TranscriptionService:
                    CurrentPage = ConfigurationWizardPages.VoiceRecognition;
                    break;

                // Next is never visible on Activation, so this branch does nothing.
                case ConfigurationWizardPages.Activation:
                    break;

                // VoiceRecognition is the last page, so Next closes the window instead of moving
                // on.
                case ConfigurationWizardPages.VoiceRecognition:
                    window.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Back from either account page returns to Welcome, and from VoiceRecognition returns to
        /// TranscriptionService; on every other page it does nothing.
        /// </summary>
        public void Back()
        {
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(Back));
            switch (CurrentPage)
            {
                case ConfigurationWizardPages.Activation:
                case ConfigurationWizardPages.ChangeUser:
                    CurrentPage = ConfigurationWizardPages.Welcome;
                    break;

                case ConfigurationWizardPages.VoiceRecognition:
                    CurrentPage = ConfigurationWizardPages.TranscriptionService;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs when the activation or change-user page raises its finished event. It builds the
        /// two option page models from that account's settings and then shows TranscriptionService.
        /// </summary>
        internal void OnAccountUpdateFinished()
        {
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(OnAccountUpdateFinished));
            // Activation settings win when present, change-user settings come next, and false is
            // the fallback; for example, with no activation model and change-user settings showing
            // the service enabled, the result is true.
            var transcriptionServiceEnabled = _activationVM?.TranscriptionServiceAccountSettings?.IsTranscriptionServiceEnabled ??
                                              _changeUserVM?.TranscriptionServiceAccountSettings?.IsTranscriptionServiceEnabled ??
                                              false;
            var multiSpeakerTranscriptionEnabled = _activationVM?.TranscriptionServiceAccountSettings?.IsMultiSpeakerTranscriptionEnabled ??
                                                   _changeUserVM?.TranscriptionServiceAccountSettings?.IsMultiSpeakerTranscriptionEnabled ??
                                                   false;
            _transcriptionServicePageVM = ObjectFactory.GetInstance<TranscriptionServicePageVM>(false, transcriptionServiceEnabled, multiSpeakerTranscriptionEnabled);

            var ndevSrEnabled = _activationVM?.NdevSrSettings?.IsNdevSrEnabled ??
                                _changeUserVM?.NdevSrAccountSettings?.IsNdevSrEnabled ??
                                false;
            // Unlike the flags above, this tests whether the settings object exists, so an
            // existing activation settings object is used even if its language string is null. The
            // fallback is an empty string.
            var supportedLangaugeCodes = _activationVM?.NdevSrSettings != null ? _activationVM.NdevSrSettings.SupportedNdevLanguageCodes :
                                         _changeUserVM?.NdevSrAccountSettings != null ? _changeUserVM.NdevSrAccountSettings.SupportedNdevLanguageCodes :
                                         "";
            var preferredLanguageCodes = _activationVM?.NdevSrSettings != null ? _activationVM.NdevSrSettings.PreferredNdevLanguageCodes :
                                         _changeUserVM?.NdevSrAccountSettings != null ? _changeUserVM.NdevSrAccountSettings.PreferredNdevLanguageCodes :
                                         "";

            // Both page models must exist before the page switch below, because the CurrentPage
            // setter stores the current field value in the dictionary.
            _voiceRecognitionPageVM = ObjectFactory.GetInstance<VoiceRecognitionPageVM>(false, ndevSrEnabled, supportedLangaugeCodes, preferredLanguageCodes);
            CurrentPage = ConfigurationWizardPages.TranscriptionService;
        }

        /// <summary>
        /// Returns null when the host has no GetLoggedInUsersAccountID handler.
        /// </summary>
        private int? OnGetLoggedInUsersAccountID()
        {
            Trace.LogEnter(nameof(ConfigurationWizardVM), nameof(OnGetLoggedInUsersAccountID));
            return GetLoggedInUsersAccountID?.Invoke();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Has only a private setter and is not assigned in this class, so it keeps its default of
        /// 0 here.
        /// </summary>
        public int AccountId { get; private set; }

        public Guid ActivationId { get; private set; }

        public UserRole UserRole { get; private set; }

        /// <summary>
        /// ChangeUser gets its own help topic; every other page shares the Activation topic.
        /// </summary>
        public int HelpId
        {
            get { return CurrentPage == ConfigurationWizardPages.ChangeUser ? 
                        (int)ActivationInstructions.ChangeUser :
                        (int)(ActivationInstructions.Activation); }
        }

        public ConfigurationWizardPages CurrentPage
        {
            get { return _currentPage; }
            // On the first visit to a page this builds and caches its view model; later visits
            // reuse the cached one. Change notification is raised only when the value really
            // differs.
            internal set
            {
                if (!_pagesViewModel.ContainsKey(value))
                    switch (value)
                    {
                        case ConfigurationWizardPages.Welcome:
                            var welcomePageVM = ObjectFactory.GetInstance<WelcomePageVM>(false);
                            // Lets the Welcome page jump straight to another page through this
                            // same setter.
                            welcomePageVM.ActivationPageRequested += (page) => CurrentPage = page;
                            _pagesViewModel[value] = welcomePageVM;
                            break;

                        case ConfigurationWizardPages.Activation:
                            // With an activation id, the model is built for that account and id
                            // and validated at once. Otherwise it starts empty.
                            if (ActivationId != Guid.Empty)
                            {
                                _activationVM = ObjectFactory.GetInstance<ActivationVM>(false, AccountId, ActivationId, UserRole, _dispatcher);
                                _activationVM.ValidateActivationId();
                            }
                            else
                            {
                                _activationVM = ObjectFactory.GetInstance<ActivationVM>(false, UserRole, _dispatcher);
                            }
                            _activationVM.ConnectionTimeOut = _connectionTimeOut;
                            // Finishing activation leads to the option pages just as finishing a
                            // user change does.
                            _activationVM.ActivationFinished += OnAccountUpdateFinished;
                            _pagesViewModel[value] = _activationVM;
                            break;

                        case ConfigurationWizardPages.ChangeUser:
                            _changeUserVM = ObjectFactory.GetInstance<ChangeUserVM>(false, UserRole, _dispatcher);
                            _changeUserVM.ConnectionTimeOut = _connectionTimeOut;
                            // Forwards the host's veto; no host handler means the change is
                            // allowed.
                            _changeUserVM.PreviewChangingUser += () => PreviewChangingUser == null || PreviewChangingUser();
                            _changeUserVM.ChangeUserFinished += OnAccountUpdateFinished;
                            _changeUserVM.GetLoggedInUsersAccountID += OnGetLoggedInUsersAccountID;
                            _pagesViewModel[value] = _changeUserVM;
                            break;

                        // Stores whatever OnAccountUpdateFinished last built, which is null if
                        // this page is shown first.
                        case ConfigurationWizardPages.TranscriptionService:
                            _pagesViewModel[value] = _transcriptionServicePageVM;
                            break;

                        case ConfigurationWizardPages.VoiceRecognition:
                            _pagesViewModel[value] = _voiceRecognitionPageVM;
                            break;

                        // Unknown pages get no dictionary entry, so CurrentPageVM would throw
                        // KeyNotFoundException for them.
                        default:
                            break;
                    }

                if (_currentPage != value)
                {
                    _currentPage = value;
                    RaisePropertyChanged(_CurrentPageChangedArgs);
                }
            }
        }

        /// <summary>
        /// A plain dictionary lookup, valid because the setter always adds an entry before the
        /// value is stored, except for pages outside the switch.
        /// </summary>
        public INotifyPropertyChanged CurrentPageVM { get { return _pagesViewModel[CurrentPage]; } }

        public ChangeUserVM ChangeUserVM { get { return _changeUserVM; } }

        /// <summary>
        /// True only on VoiceRecognition, the page whose Next closes the window.
        /// </summary>
        public virtual bool IsFinishStep
        {
            get
            {
                return CurrentPage == ConfigurationWizardPages.VoiceRecognition;
            }
        }

        /// <summary>
        /// Welcome and Activation return false, so Next is disabled there; their own page models
        /// move the wizard on.
        /// </summary>
        public virtual bool IsNextEnabled
        {
            get
            {
                switch (CurrentPage)
                {
                    case ConfigurationWizardPages.Welcome:
                        return false;

                    case ConfigurationWizardPages.Activation:
                        return false;

                    // True either when credentials are ready to log in with, or when login is
                    // done, folders are not loading and an account is chosen. Those two cases
                    // match the Login and GetUserWebDriveFolders branches of Next.
                    case ConfigurationWizardPages.ChangeUser:
                        return _changeUserVM.IsPasswordValidAndNotCheckingUserCredentialsAndNotLoggedIn ||
                               (_changeUserVM.IsLoggedInAndNotGettingUserWebDriveFolders                && _changeUserVM.IsAccountSelected);

                    case ConfigurationWizardPages.TranscriptionService:
                    case ConfigurationWizardPages.VoiceRecognition:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsNextVisible
        {
            get
            {
                switch (CurrentPage)
                {
                    case ConfigurationWizardPages.Welcome:
                        return false;

                    case ConfigurationWizardPages.Activation:
                        return false;

                    case ConfigurationWizardPages.ChangeUser:
                    case ConfigurationWizardPages.TranscriptionService:
                    case ConfigurationWizardPages.VoiceRecognition:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Back is hidden on TranscriptionService, so the user can't return to the account pages
        /// once an account update has finished.
        /// </summary>
        public bool IsBackVisible
        {
            get
            {
                switch (CurrentPage)
                {
                    case ConfigurationWizardPages.Welcome:
                        return false;

                    case ConfigurationWizardPages.Activation:
                        // Back is offered from Activation only when no activation id was supplied.
                        return ActivationId == Guid.Empty;

                    // A first configuration (no current user) may go back to Welcome to activate
                    // with a code instead.
                    case ConfigurationWizardPages.ChangeUser:
                        return !IsCreatedForChangeUser;

                    case ConfigurationWizardPages.TranscriptionService:
                        return false;

                    case ConfigurationWizardPages.VoiceRecognition:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Matches IsFinishStep; Close is shown only on the last page.
        /// </summary>
        public bool IsCloseVisible { get { return CurrentPage == ConfigurationWizardPages.VoiceRecognition; } }

        public virtual bool IsCreatedForChangeUser { get; private set; } = false;

        /// <summary>
        /// Set only as a side effect of reading WebDriveSettings, so read that property first.
        /// </summary>
        public virtual bool IsAccountSuspended { get; private set; } = false;

        /// <summary>
        /// Builds the settings to store from the chosen account page and the two option pages. It
        /// returns null when neither account page exists or the chosen one has no folders, and it
        /// needs OnAccountUpdateFinished to have run first.
        /// </summary>
        public virtual DSAPPSETTINGS WebDriveSettings
        {
            get
            {
                if (_changeUserVM == null && _activationVM == null)
                    return null;

                string email;
                string encryptedPassword;
                int subscriptionId;
                string subscriptionName;
                WebDriveFolder[] webDriveFolders;
                string encryptedSessionBlobInfo;

                // When both page models have loaded folders, the change-user data wins over the
                // activation data.
                if (_changeUserVM?.UserWebDriveFolders != null || _activationVM == null)
                {
                    // This branch is taken when _activationVM is null, so the null check on
                    // _changeUserVM.UserWebDriveFolders is needed here.
                    if (_changeUserVM.UserWebDriveFolders == null)
                        return null;

                    var selectedAccount = _changeUserVM.SelectedAccount;
                    email = _changeUserVM.Email;
                    // The password is kept in plain text on the page model and encrypted again for
                    // storage.
                    encryptedPassword = Encryption.I.EncryptString(_changeUserVM.Password);
                    subscriptionId = selectedAccount.SubscriptionId;
                    subscriptionName = selectedAccount.SubscriptionName;
                    webDriveFolders = _changeUserVM.UserWebDriveFolders.FolderConfiguration.Folders;
                    IsAccountSuspended = selectedAccount.IsSuspended;
                    // Expects the selected account to be a SubscriptionContext; any other type
                    // makes the cast throw InvalidCastException.
                    encryptedSessionBlobInfo = Encryption.I.EncryptString(((SubscriptionContext)_changeUserVM.SelectedAccount).SessionInfo);
                }
                else
                {
                    if (_activationVM.UserWebDriveFolders == null)
                        return null;

                    email = _activationVM.Email;
                    encryptedPassword = Encryption.I.EncryptString(_activationVM.Password);
                    // In the activation path, AccountId and AccountName take the place of the
                    // subscription id and name.
                    subscriptionId = _activationVM.AccountId;
                    subscriptionName = _activationVM.AccountName;
                    webDriveFolders = _activationVM.UserWebDriveFolders.FolderConfiguration.Folders;
                    IsAccountSuspended = _activationVM.IsAccountSuspended;
                    encryptedSessionBlobInfo = Encryption.I.EncryptString(_activationVM.SessionInfo);
                }

                // These reads dereference both option page models without a null check.
                var isTranscriptionServiceAvailable = _transcriptionServicePageVM.IsTranscriptionServiceAvailable;
                var isTranscriptionServiceAvailableAndEnabled = _transcriptionServicePageVM.IsTranscriptionServiceAvailableAndEnabled;
                var isMultiSpeakersTranscriptionAvailable = _transcriptionServicePageVM.IsMultiSpeakersTranscriptionAvailable;
                var selectedNumberOfSpeakersOption = _transcriptionServicePageVM.SelectedNumberOfSpeakersOption;
                var isVoiceRecognitionEnabled = _voiceRecognitionPageVM.IsVoiceRecognitionEnabled;
                var voiceRecognitionSupportedLanguages = _voiceRecognitionPageVM.SupportedLanguageCodes;
                var voiceRecognitionPreferedLanguages = _voiceRecognitionPageVM.PreferredLanguageCodes;
                var selectedVoiceRecognitionLanguage = _voiceRecognitionPageVM.SelectedLanguageCode;

                // Each setting becomes one APPSETTINGS row with a fresh key, a name and a string
                // value.
                var res = new DSAPPSETTINGS();

                // "N" formats the Guid as 32 hex digits with no hyphens.
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_UseWebDrive", true.ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_AccountName", email);
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_AccountPassword", encryptedPassword);
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_SubscriptionId", subscriptionId.ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_SubscriptionName", subscriptionName);

                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_BlobPassword", encryptedSessionBlobInfo);

                // bool.ToString stores "True" or "False".
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_TranscriptionServiceEnabledInAccount", isTranscriptionServiceAvailable.ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_UseTranscriptionService", isTranscriptionServiceAvailableAndEnabled.ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_MultiSpeakerTranscriptionEnabledInAccount", isMultiSpeakersTranscriptionAvailable.ToString());
                // The speaker option is stored as its numeric enum value, not its name.
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_TSNumberOfSpeakers", ((int)selectedNumberOfSpeakersOption).ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_UseVoiceRecognition", isVoiceRecognitionEnabled.ToString());
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_VoiceRecognitionSupportedLanguages", voiceRecognitionSupportedLanguages);
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_VoiceRecognitionPreferredLanguages", voiceRecognitionPreferedLanguages);
                res.APPSETTINGS.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), "WebDrive_SelectedVoiceRecognitionLanguage", selectedVoiceRecognitionLanguage);


                // Each folder is stored under the subscription id, added if new and updated if
                // already there.
                foreach (var webDriveFolder in webDriveFolders)
                    res.LIVEFOLDERS.AddOrUpdateWebDriveFolder(subscriptionId, webDriveFolder);


                return res;
            }
        }

        /// <summary>
        /// Assigned in InitializeCommands; its parameter is the window that the last page closes.
        /// </summary>
        public RelayCommand<IWindow> NextCommand { get; private set; }

        public RelayCommand BackCommand { get; private set; }

        #endregion

        #region IDisposable
        /// <summary>
        /// Only stops the advert started in the constructor. Any error is logged and swallowed, so
        /// Dispose does not throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_changeUserVM != null && _changeUserVM.AdvertVM != null)
                {
                    _changeUserVM.AdvertVM.Stop();
                }
            }
            catch(Exception ex)
            {
                Trace.LogError(ex);
            }
        }
        #endregion
    }
}
