/*
 * Edits account and folder configuration for a settings dataset, held in _Model, and writes
 * changes back into it. Initialize creates the folder collections and calls Load, which fills the
 * view-model properties and folder lists from _Model; Save copies them back, and its Transcribe
 * branch also stores the selected pending folder. ChangeAccount runs a configuration wizard,
 * either shown or driven silently. It then copies the resulting account settings and folder rows
 * into _Model and reloads. Whenever the switch, the transcribe mode or the pending-folder
 * selection changes, ValidateSelectedTranscribePendingFolder updates a single validation entry.
 */
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec;
using SpExec.Common.Environment;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Configuration.Windows;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.Activation.Windows;
using SpExec.WebDrive.Client.Plugin;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.WebDriveServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using SpExec.WebDrive.Client.Broker;
using SpExec.WebDrive.LocalCache;

namespace SpExec.WebDrive.Client.Activation.Configuration.ViewModels
{
    public class AccountAndFoldersConfigurationVM : ValidationObservableObject
    {
        /// <summary>
        /// Dataset that Load reads from and Save and ChangeAccount write to; it is shared with
        /// whoever passed it in, and no copy is taken.
        /// </summary>
        private DSAPPSETTINGS _Model;
        /// <summary>
        /// Read once in Initialize and not refreshed by Load, so it keeps the switch state from
        /// construction even after an account change.
        /// </summary>
        private bool _UseWebDriveOriginalValue;
        private bool _UseWebDrive;
        private string _CurrentUserEmail;
        private string _CurrentAccountName;
        /// <summary>
        /// Stands in the Transcribe folder list for whichever pending folder is currently selected;
        /// SelectedPendingFolderChanged keeps its FolderVM in step with the selection.
        /// </summary>
        private TranscribePendingFolderProxyVM _TranscribePendingFolderProxy;

        /// <summary>
        /// Event args are built once per type, so raising a change allocates nothing new.
        /// </summary>
        private static readonly PropertyChangedEventArgs __CurrentAccountNameChangedArgs = CreateArgs<AccountAndFoldersConfigurationVM>(o => o.CurrentAccountName);
        private static readonly PropertyChangedEventArgs _CurrentUserEmailChangedArgs = CreateArgs<AccountAndFoldersConfigurationVM>(o => o.CurrentUserEmail);
        private static readonly PropertyChangedEventArgs _UseWebDriveChangedArgs = CreateArgs<AccountAndFoldersConfigurationVM>(o => o.UseWebDrive);

        /// <summary>
        /// isTranscribe must be set before Initialize runs, because Load branches on IsTranscribe
        /// to decide which folders to show.
        /// </summary>
        public AccountAndFoldersConfigurationVM(DSAPPSETTINGS model, bool isTranscribe)
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), "AccountAndFoldersConfigurationVM");

            _Model = model;
            IsTranscribe = isTranscribe;

            IsDictate = ApplicationInfo.I.Level == ApplicationLevel.Author && ApplicationInfo.I.Role == Role.Editor;  // No way to get the Editor or Typist information any other ways in present design.
            IsProTranscribe = ApplicationInfo.I.Level == ApplicationLevel.Transcribe && ApplicationInfo.I.Role == Role.Typist; // No way to get the Editor or Typist information any other ways in present design.
            Initialize();
        }

        /// <summary>
        /// Single key under which either a warning or an error about the transcribe pending folder
        /// is stored, never both at once.
        /// </summary>
        private const string TranscribePendingFolderEmptyErrorId = "TranscribePendingFolderEmptyErrorId";

        /// <summary>
        /// Writes the current UI values into _Model without accepting the changes. ChangeAccount
        /// calls it before opening the wizard so that unsaved edits reach the model first.
        /// </summary>
        public virtual void Save()
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(Save));
            _Model.APPSETTINGS.SetSettingValue("WebDrive_UseWebDrive", UseWebDrive);
            _Model.APPSETTINGS.SetSettingValue("WebDrive_AccountName", CurrentUserEmail);
            _Model.APPSETTINGS.SetSettingValue("WebDrive_AutoRefreshIntervalSeconds", AutoRefreshIntervalSeconds);
            _Model.APPSETTINGS.SetSettingValue("WebDrive_IsAutoRefreshArchiveFolderEnabled", IsAutoRefreshArchiveFolderEnabled);
            _Model.APPSETTINGS.SetSettingValue("WebDrive_IsRefreshWhileWorkingEnabled", IsRefreshWhileWorkingEnabled);

            if (IsTranscribe)
            {
                // The selection is stored as a one-entry dictionary mapping the subscription id to
                // the folder id. Load rejects any other entry count, and if nothing is selected
                // the previous stored value is left as it was.
                FolderVM selectedPendingFolder = PendingFolderList.CurrentItem as FolderVM;
                if (selectedPendingFolder != null)
                    _Model.APPSETTINGS.SetSettingDictionary("WebDrive_TranscribePendingFolder",selectedPendingFolder.SubscriptionId,selectedPendingFolder.FolderId);
                SaveIFolderVMList(FolderList);
                SaveIFolderVMList(PendingFolderVMList);
            }
            else
            {
                SaveIFolderVMList(FolderList);
            }
        }

        private void SaveIFolderVMList(IEnumerable<IFolderVM> folderList)
        {
            foreach (var seLiveFolderToSave in folderList.OfType<FolderVM>())
            {
                DSAPPSETTINGS.LIVEFOLDERSRow liveFolder = _Model.LIVEFOLDERS.SingleOrDefault(f =>
                    f.SubscriptionID == seLiveFolderToSave.SubscriptionId && f.FolderID == seLiveFolderToSave.FolderId);

                // if liveFolder is null it means that it is a transcribe_pending folder of other user. Editing of such not possible.
                if (liveFolder != null)
                    liveFolder.SetFromFolderVM(seLiveFolderToSave);
            }

            foreach (var localFolderToSave in folderList.OfType<TodoFolderVM>())
            {
                DSAPPSETTINGS.FOLDERSRow folder = _Model.FOLDERS.SingleOrDefault(f =>
                    f.ID == localFolderToSave.ID);

                if (folder != null)
                    folder.SetFromFolderVM(localFolderToSave);
            }
        }

        /// <summary>
        /// Setting the same value does nothing; a real change stores it, raises the change and
        /// revalidates the pending folder selection.
        /// </summary>
        public virtual bool UseWebDrive
        {
            get { return _UseWebDrive; }
            set
            {
                if (_UseWebDrive != value)
                    SetUseWebDrive(value);
            }
        }

        //initial: UseWebDrive - false; _UseWebDriveOriginalValue-false
        //switch on: UseWebDrive - true; _UseWebDriveOriginalValue - false
        //switch off: UseWebDrive - false; _UseWebDriveOriginalValue - true
        public virtual bool IsSwitchingOffWebDrive
        {
            get
            {
                return _UseWebDriveOriginalValue && !_UseWebDrive;
            }
        }

        public virtual string CurrentUserEmail
        {
            get { return _CurrentUserEmail; }
            set
            {
                if (_CurrentUserEmail != value)
                {
                    _CurrentUserEmail = value;
                    RaisePropertyChanged(_CurrentUserEmailChangedArgs);
                }
            }
        }

        /// <summary>
        /// Null or empty input is replaced with the default subscription name in square brackets,
        /// so the displayed name is never blank.
        /// </summary>
        public virtual string CurrentAccountName
        {
            get { return _CurrentAccountName; }
            set
            {
                if (_CurrentAccountName != value)
                {
                    _CurrentAccountName = string.IsNullOrEmpty(value)
                        ? string.Format("[{0}]", Resources.DefaultSubscriptionName)
                        : value;
                    RaisePropertyChanged(__CurrentAccountNameChangedArgs);
                }
            }
        }

        /// <summary>
        /// Set by ChangeAccount after a successful account switch and never reset in this class.
        /// </summary>
        public virtual bool IsUserChanged { get; internal set; }

        public RelayCommand<IWindow> ChangeAccountCommand { get; private set; }

        /// <summary>
        /// Each handler returns false to veto; ChangeAccount forwards this to the wizard, and with
        /// no subscriber the wizard is allowed to proceed.
        /// </summary>
        public event Func<bool> PreviewChangingUser;
        public event Action UserChanged;
        public event Func<bool> ChangeAccountDialogDisplayed;
        public event Action ChangeAccountDialogClosed;

        /// <summary>
        /// Shared path for both account-change styles: doConfiguration drives the wizard view
        /// model, and this method then imports what the wizard produced. The account scanner is
        /// stopped for the duration and always restarted in the finally block, which also raises
        /// ChangeAccountDialogClosed, even when the host vetoes the dialog or the wizard throws.
        /// </summary>
        private void ChangeAccount(Action<ConfigurationWizardVM> doConfiguration)
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(ChangeAccount));

            try
            {
                AccountScanner.I.StopIfRunning();

                if (ChangeAccountDialogDisplayed != null && !ChangeAccountDialogDisplayed())
                    return; // main app will keep displaying AccountAndFolderControl

                Save();

                // The wizard starts from the current email and the stored password, and the role
                // is chosen by whether the app is an author app.
                var vm = ObjectFactory.GetInstance<ConfigurationWizardVM>(false,
                    AppType.I.IsAuthor ? UserRole.Editor : UserRole.Typist,
                    CurrentUserEmail,
                    _Model.APPSETTINGS.GetSettingValue("WebDrive_AccountPassword", string.Empty),
                    Dispatcher);

                vm.PreviewChangingUser += () => PreviewChangingUser == null || PreviewChangingUser();

                doConfiguration(vm);

                DSAPPSETTINGS dSAPPSETTINGS = null;

                // If reading the wizard's settings throws, the error is logged and the result is
                // treated as no change, leaving _Model's account settings untouched.
                try
                {
                    dSAPPSETTINGS = vm.WebDriveSettings;
                }
                catch (Exception ex)
                {
                    Trace.LogErrorC(ex, nameof(ChangeAccount));
                }

                if(dSAPPSETTINGS != null)
                {
                    // Each account and service setting is copied with its own default for when the
                    // wizard's dataset lacks it; for example, a missing subscription id is copied
                    // as -1.
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_SubscriptionName", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_SubscriptionName", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_AccountName", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_AccountName", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_AccountPassword", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_AccountPassword", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_SubscriptionId", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_SubscriptionId", -1));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_BlobPassword", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_BlobPassword", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_UseTranscriptionService", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_UseTranscriptionService", false));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_TranscriptionServiceEnabledInAccount", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_TranscriptionServiceEnabledInAccount", false));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", false));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_TSNumberOfSpeakers", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_TSNumberOfSpeakers", 0));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_UseVoiceRecognition", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_UseVoiceRecognition", false));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_VoiceRecognitionSupportedLanguages", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionSupportedLanguages", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", ""));
                    _Model.APPSETTINGS.SetSettingValue("WebDrive_SelectedVoiceRecognitionLanguage", dSAPPSETTINGS.APPSETTINGS.GetSettingValue("WebDrive_SelectedVoiceRecognitionLanguage", "alw-ASK"));

                    // Folder rows are replaced, not merged. New rows are created from each source
                    // ItemArray because a DataRow belongs to one table and cannot be added to
                    // another.
                    _Model.LIVEFOLDERS.Clear();
                    foreach (DSAPPSETTINGS.LIVEFOLDERSRow row in dSAPPSETTINGS.LIVEFOLDERS)
                    {
                        DSAPPSETTINGS.LIVEFOLDERSRow newRow = _Model.LIVEFOLDERS.NewLIVEFOLDERSRow();
                        newRow.ItemArray = row.ItemArray;
                        _Model.LIVEFOLDERS.AddLIVEFOLDERSRow(newRow);
                    }

                    // Commits all pending dataset changes, including those Save made just before
                    // the wizard ran, before the view model is rebuilt from the model.
                    _Model.AcceptChanges();
                    // Load reads UseWebDrive back from _Model, so the switch keeps the value Save
                    // stored before the wizard opened.
                    Load();
                    ValidateSelectedTranscribePendingFolder();
                    IsUserChanged = true;

                    // The suspended-account warning needs an Owner window; without one the switch
                    // still completes silently.
                    if (Owner != null && vm.IsAccountSuspended)
                    {
                        Owner.ShowWarning(Resources.WarningChangeToSuspendedUser);
                    }

                    UserChanged?.Invoke();
                }
            }
            finally
            {
                AccountScanner.I.StartIfNeeded();

                // try to resume main app
                ChangeAccountDialogClosed?.Invoke();
            }
        }

        /// <summary>
        /// Collections and the proxy must exist before Load runs, since Load clears and fills them
        /// and SetUseWebDrive validates against PendingFolderList.
        /// </summary>
        protected virtual void Initialize()
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(Initialize));
            InitializeCommands();

            PendingFolderVMList = new ObservableCollection<FolderVM>();
            PendingFolderList = CollectionViewSource.GetDefaultView(PendingFolderVMList);
            // Every change of the current item in the pending-folder view updates the proxy and
            // revalidates.
            PendingFolderList.CurrentChanged += (_1, _2) => SelectedPendingFolderChanged();
            _TranscribePendingFolderProxy = TranscribePendingFolderProxyVM.CreatePendingFolderForTranscribe();

            FolderList = new ObservableCollection<IFolderVM>();

            _UseWebDriveOriginalValue = _Model.APPSETTINGS.GetSettingValue("WebDrive_UseWebDrive", false);
            Load();

            ValidateSelectedTranscribePendingFolder();
        }

        /// <summary>
        /// Rebuilds every displayed value and both folder lists from _Model. It is called once from
        /// Initialize and again after each successful account change.
        /// </summary>
        private void Load()
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(Load));
            PendingFolderVMList.Clear();
            FolderList.Clear();

            SetUseWebDrive(_Model.APPSETTINGS.GetSettingValue("WebDrive_UseWebDrive", false));
            CurrentAccountName = _Model.APPSETTINGS.GetSettingValue("WebDrive_SubscriptionName", string.Empty);
            CurrentUserEmail = _Model.APPSETTINGS.GetSettingValue("WebDrive_AccountName", string.Empty);
            AutoRefreshIntervalSeconds = _Model.APPSETTINGS.GetSettingValue("WebDrive_AutoRefreshIntervalSeconds", WebDriveSettingsController.DefaultAutoRefreshPeriodInSeconds);

            // A stored interval below MinimumAutoRefreshPeriodInSeconds is raised to that minimum;
            // larger values are kept as stored.
            if (AutoRefreshIntervalSeconds < WebDriveSettingsController.MinimumAutoRefreshPeriodInSeconds)
                AutoRefreshIntervalSeconds = WebDriveSettingsController.MinimumAutoRefreshPeriodInSeconds;

            IsAutoRefreshArchiveFolderEnabled = _Model.APPSETTINGS.GetSettingValue("WebDrive_IsAutoRefreshArchiveFolderEnabled", false);
            IsRefreshWhileWorkingEnabled = _Model.APPSETTINGS.GetSettingValue("WebDrive_IsRefreshWhileWorkingEnabled", false);

            IEnumerable<IFolderVM> previewFolders;

            if (IsTranscribe) 
            {
                // In Transcribe mode pending-type folders are left out of the main list and
                // represented by the single proxy entry. Sorting happens after the proxy is added,
                // so it is placed by its FolderTypeName and FriendlyName like any other folder.
                previewFolders = _Model.LIVEFOLDERS
                    .Where(folder => folder.FolderTypeForCurrentUser != (int)FolderType.PendingFolder && folder.IsValidFolderTypeForProduct())
                    .Select(folder => FolderVM.CreateFromLIVEFOLDERSRow(folder))
                    .Union<IFolderVM>(new[] {_TranscribePendingFolderProxy})
                    .OrderBy(folder => folder.FolderTypeName)
                    .ThenBy(folder => folder.FriendlyName); 

                // Only pending folders owned by other users can be chosen as the transcribe
                // target, listed alphabetically by friendly name.
                foreach (var folder in _Model.LIVEFOLDERS
                    .Where(folder => !folder.IsOwnedByCurrentUser && folder.FolderTypeForCurrentUser == (int)FolderType.PendingFolder)
                    .OrderBy(folder => folder.GetFriendlyName())
                    .Select(folder => FolderVM.CreateFromLIVEFOLDERSRow(folder)))
                {
                    PendingFolderVMList.Add(folder);
                }

                // select pending folder
                var selectedFolder = _Model.APPSETTINGS.GetSettingDictionary("WebDrive_TranscribePendingFolder");
                if(selectedFolder != null)
                {
                    if (selectedFolder.Count != 1)
                        throw new InvalidOperationException("invalid format of WebDriveSettingIds.TranscribePendingFolder");
                   
                    var selectedSubscriptionId = selectedFolder.Keys.First();
                    var selectedFolderId = selectedFolder.Values.First();

                    // If the stored folder no longer exists, selectedFolderVM is null and
                    // MoveCurrentTo leaves the view with no current item, which validation then
                    // reports.
                    var selectedFolderVM = PendingFolderVMList.SingleOrDefault(f => f.SubscriptionId == selectedSubscriptionId && f.FolderId == selectedFolderId);

                    PendingFolderList.MoveCurrentTo(selectedFolderVM);
                }
            }
            else
            {
                // Outside Transcribe mode every folder valid for the product is shown, grouped by
                // type name and then by friendly name, with no proxy.
                previewFolders = _Model.LIVEFOLDERS
                    .Where(folder => folder.IsValidFolderTypeForProduct())
                    .OrderBy(folder => folder.GetFolderTypeName())
                    .ThenBy(folder => folder.GetFriendlyName())
                    .Select(folder => FolderVM.CreateFromLIVEFOLDERSRow(folder));
            }

            foreach (var folder in previewFolders)
            {
                FolderList.Add(folder);
            }

            //load todo folders
            if (ApplicationInfo.I.Role == Role.Typist && ApplicationInfo.I.Level == ApplicationLevel.Transcribe)
            {
                previewFolders = _Model.FOLDERS
                    .Select(folder => TodoFolderVM.CreateFromFOLDERSRow(folder));

                foreach (var folder in previewFolders)
                {
                    FolderList.Add(folder);
                }
            }
        }

        /// <summary>
        /// Unlike the UseWebDrive setter this always raises the change and revalidates, even if the
        /// value is unchanged, so Load refreshes the binding and the validation state.
        /// </summary>
        private void SetUseWebDrive(bool useWebDrive)
        {
            _UseWebDrive = useWebDrive;
            RaisePropertyChanged(_UseWebDriveChangedArgs);

            ValidateSelectedTranscribePendingFolder();
        }

        private void InitializeCommands()
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(InitializeCommands));
            ChangeAccountCommand = new RelayCommand<IWindow>(ChangeAccountWithWizard);
        }

        /// <summary>
        /// Performs the account change without showing UI: it logs in and blocks until the login
        /// finishes, then picks the account with the requested subscription id. That selection and
        /// the folder fetch happen only when the login returns more than one account and a match is
        /// found; otherwise the wizard's own defaults are used.
        /// </summary>
        public void ChangeAccountWithoutWizard(int desiredAccountID)
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(ChangeAccountWithoutWizard));

            ChangeAccount(vm =>
            {
                ChangeUserVM changeUserVM = vm.ChangeUserVM;
                // login
                changeUserVM.Login(null).Wait();

                if (changeUserVM.Accounts.Count > 1)
                {

                    // SingleOrDefault throws if two accounts share the subscription id.
                    var accountToSelect = changeUserVM.Accounts.SingleOrDefault(acc => acc.SubscriptionId == desiredAccountID);

                    if (accountToSelect != null)
                    {
                        changeUserVM.SelectedAccount = accountToSelect;
                        //select account
                        changeUserVM.GetUserWebDriveFolders(null).Wait();
                    }
                }
            });
        }

        /// <summary>
        /// The parent window must also implement System.Windows.Forms.IWin32Window, because its
        /// handle is passed as the wizard's owner; otherwise the cast throws.
        /// </summary>
        private void ChangeAccountWithWizard(IWindow parent)
        {
            Trace.LogEnter(nameof(AccountAndFoldersConfigurationVM), nameof(ChangeAccountWithWizard));

            ChangeAccount(vm => ObjectFactory.GetInstance<IWebDriveConfigurationWizard, WndConfigurationWizard>(false, vm)
                .ShowConfigurationWizard(((System.Windows.Forms.IWin32Window)parent).Handle));
        }

        /// <summary>
        /// CurrentItem is null when nothing is selected, which also clears the proxy's folder.
        /// </summary>
        private void SelectedPendingFolderChanged()
        {
            FolderVM pendingFolder = PendingFolderList.CurrentItem as FolderVM;
            _TranscribePendingFolderProxy.FolderVM = pendingFolder;
            ValidateSelectedTranscribePendingFolder();
        }

        /// <summary>
        /// Applies only with UseWebDrive on in Transcribe mode and no pending folder selected. If
        /// there are no pending folders at all, it sets a warning. If folders exist but none is
        /// chosen, it sets an error. In every other case both are cleared, so only one severity is
        /// ever held under the key.
        /// </summary>
        private void ValidateSelectedTranscribePendingFolder()
        {
            FolderVM selectedPendingFolder = PendingFolderList.CurrentItem as FolderVM;

            if (UseWebDrive && IsTranscribe && selectedPendingFolder == null)
            {
                if (PendingFolderList == null || PendingFolderList.IsEmpty)
                {
                    ClearError(TranscribePendingFolderEmptyErrorId);
                    SetWarning(TranscribePendingFolderEmptyErrorId, Resources.WebDriveConfiguration_AccountAndFoldersPage_TranscribeFolderNotSpecifiedError);
                }
                else
                {
                    ClearWarning(TranscribePendingFolderEmptyErrorId);
                    SetError(TranscribePendingFolderEmptyErrorId, Resources.WebDriveConfiguration_AccountAndFoldersPage_TranscribeFolderNotSpecifiedError);
                }
            }
            else
            {
                ClearWarning(TranscribePendingFolderEmptyErrorId);
                ClearError(TranscribePendingFolderEmptyErrorId);
            }
        }

        public bool IsTranscribe { get; private set; }

        public bool IsDictate { get; private set; }

        public bool IsProTranscribe { get; private set; }

        /// <summary>
        /// Selection view over PendingFolderVMList; its current item is the chosen transcribe
        /// pending folder that Save persists.
        /// </summary>
        public ICollectionView PendingFolderList { get; private set; }

        private ObservableCollection<FolderVM> PendingFolderVMList { get; set; }

        public ObservableCollection<IFolderVM> FolderList { get; private set; }

        /// <summary>
        /// Window used to show the suspended-account warning after an account change; it may be
        /// null.
        /// </summary>
        public IWebDriveConfigurationWindow Owner { get; set; }

        /// <summary>
        /// Passed to the wizard view model when ChangeAccount creates it.
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher { get; set; }

        public int AutoRefreshIntervalSeconds { get; set; }

        public bool IsAutoRefreshArchiveFolderEnabled { get; set; }

        public bool IsRefreshWhileWorkingEnabled { get; set; }

        /// <summary>
        /// The archive-folder checkbox label depends on IsTranscribe.
        /// </summary>
        public string AutoRefreshArchiveFolderText => IsTranscribe ? Resources.WebDriveConfiguration_AccountAndFoldersPage_AutoRefreshArchiveFolderCheckInTranscribe : Resources.WebDriveConfiguration_AccountAndFoldersPage_AutoRefreshArchiveFolderCheck;

        public string RefreshWhileWorkingText => Resources.WebDriveConfiguration_AccountAndFoldersPage_RefreshWhileWorkingCheck;
    }
}
