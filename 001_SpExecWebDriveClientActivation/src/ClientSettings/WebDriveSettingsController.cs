using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Description;
using System.Windows;
using Microsoft.Win32;
using Zentevik.GALNENIA.SpeechExec;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using SystemSettings = Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using SpExec.Common.Environment;
using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
using SpExec.WebDrive.Client.Activation.Configuration.Windows;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.WebDriveServer;
using SpExec.WebDrive.LocalCache;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// This class expose the methods that the WebDrive client gui application can use to create
    /// and modify its settings. 
    /// </summary>
    public class WebDriveSettingsController : IWebDriveSettingsController
    {
        /// <summary>The folder id of the fixed todo folder.</summary>
        public const string TodoFolderId = "TODO_B17EF584-2CFA-4206-9B90-CD2180F20722";

        /// <summary>Period between automatic refresh of archive Server folders.</summary>
        public const int DefaultAutoRefreshPeriodInSeconds = 60;

        /// <summary>The minimum period between automatic refresh of archive Server folders.</summary>
        public const int MinimumAutoRefreshPeriodInSeconds = 30;

        private MainController _SELiveMainCtrl;

        /// <summary>
        /// This event is raised when some configuration from dialog as change account dialog
        /// ask about displaying.
        /// Under some circumstances the dialog shouldn't be displayed
        /// </summary>
        public event Func<bool> ChangeAccountDialogDisplayed;

        /// <summary>
        /// This event is raised when some configuration form as change account
        /// dialog was closed.
        /// Under some circumstances there should be smth done.
        /// </summary>
        public event Action ChangeAccountDialogClosed;

        /// <summary>
        /// This event is raised when WebDrive configuration is invoked and WebDrive should be
        /// switched off.
        /// In this event we ask about WebDrive switching off.
        /// If subscriber cancel this event, WebDrive switching off and configuration
        /// canceling.
        /// If any subscriber return false - switch off and configuration are canceling
        /// </summary>
        public event Func<bool> PreviewSwitchingOffWebDrive;

        /// <summary>
        /// This event is raised when WebDrive configuration is invoked and WebDrive account
        /// should be changed.
        /// In this event we ask about account changing.
        /// If subscriber cancel this event, account changing and configuration are canceling
        /// setting is returned to initial .
        /// If any subscriber return false - account changing and configuration are canceling or
        /// configuration window should be closed
        /// </summary>
        public event Func<bool> PreviewChangingUser;

        private DSAPPSETTINGS _settings;

        /// <summary>
        /// The main settings of the SpeechLive client. The cloud client's next connections go
        /// through the proxy they name.
        /// </summary>
        public DSAPPSETTINGS Settings
        {
            get { return _settings; }
            private set
            {
                _settings = value;
                DSAPPSETTINGS.APPSETTINGSDataTable appSettings = value.APPSETTINGS;
                bool customProxy = appSettings.GetSettingValue(WebDriveSettingIds.ProxyType, (int)WebDriveConnectionProxyType.DefaultWinHTTP) == (int)WebDriveConnectionProxyType.CustomProxyServer;
                bool authentication = appSettings.GetSettingValue(WebDriveSettingIds.ProxyServerUseAuthentication, false);
                ObjectFactory.GetInstance<AzureControllerConfigurationHelper>().SetProxy(
                    customProxy ? appSettings.GetSettingValue(WebDriveSettingIds.ProxyServerAddress, string.Empty) : null,
                    appSettings.GetSettingValue(WebDriveSettingIds.ProxyServerPort, 0),
                    authentication ? appSettings.GetSettingValue(WebDriveSettingIds.ProxyServerUserName, string.Empty) : null,
                    authentication ? Encryption.I.DecryptString(appSettings.GetSettingValue(WebDriveSettingIds.ProxyServerPassword, string.Empty)) : null);
            }
        }

        public void Initialize(MainController mainCtrl)
        {
            Trace.LogEnter("WebDriveSettingsController", "Initialize");

            if (mainCtrl == null)
            {
                throw new ArgumentNullException("mainCtrl");
            }

            _SELiveMainCtrl = mainCtrl;
            RegisterDependentEvents();
        }

        protected virtual void RegisterDependentEvents()
        {
            Trace.LogEnter("WebDriveSettingsController", "RegisterDependentEvents");

            // Removing before adding keeps the handler subscribed at most once when Initialize is
            // called more than once.
            UnRegisterDependentEvents();

            _SELiveMainCtrl.UserSettingsRetrieved += OnSELiveMainController_UserSettingsRetrieved;
        }

        protected virtual void UnRegisterDependentEvents()
        {
            Trace.LogEnter("WebDriveSettingsController", "UnRegisterDependentEvents");

            // The removal is wrapped so that a failure, such as a null controller when this
            // virtual method is called before Initialize has assigned it, does not stop the
            // subscription that follows.
            try 
            {
                _SELiveMainCtrl.UserSettingsRetrieved -= OnSELiveMainController_UserSettingsRetrieved;
            }
            catch
            { }
        }

        /// <summary>
        /// This event is raised when the client settings are changed, e.g. when the user 
        /// configuration has been updated with some new settings or has new folders added,
        /// or when a new user logs on.
        /// </summary>
        public virtual event Action<SELiveClientSettingsChangedEventArgs> SELiveClientSettingsChanged;

        /// <summary>
        /// This function is called when the controller raised its UserSettingsRetrieved event.
        /// User setting folders are merged with folders already in the settings.
        /// </summary>
        private void OnSELiveMainController_UserSettingsRetrieved(int subscriptionId, UserSettingsContext userSettings,
            TranscriptionServiceAccountSettingsContext tsSettings, NdevSrSettingsContext srSettings)
        {
            Trace.LogEnter("WebDriveSettingsController", "OnSELiveMainController_UserSettingsRetrieved", "{0}", subscriptionId);

            // The server settings can arrive before LoadSettings has run, so an empty DataSet is
            // created to merge into.
            if (Settings == null)
            {
                Settings = new DSAPPSETTINGS();
            }

            bool settingsChanged = false;

            // find folder rows in Settings that no longer present in userSettings
            // and mark them as to be removed
            var foldersToDelete = new List<DSAPPSETTINGS.LIVEFOLDERSRow>();
            // Rows are compared by FolderID only, so a row whose folder still exists under another
            // subscription is kept here and left to the add-or-update step below.
            foreach (DSAPPSETTINGS.LIVEFOLDERSRow localSettingsFolderRow in Settings.LIVEFOLDERS)
            {
                // An empty folder list from the server marks every local folder for deletion.
                if (userSettings.FolderConfiguration.Folders.Any(row => row.FolderId == localSettingsFolderRow.FolderID) == false)
                {
                    // the folder is no longer present in userSettings so mark it for deletion from Settings
                    foldersToDelete.Add(localSettingsFolderRow);

                    // folder got removed in Settings, so we have to update
                    settingsChanged = true;
                }
            }

            // removing folder must be done in a separate step,
            // because foreach interferes with it
            foldersToDelete.ForEach(r => Settings.LIVEFOLDERS.RemoveLIVEFOLDERSRow(r));

            // Each server folder is added or updated under the given subscriptionId; a change is
            // recorded only when the helper reports an addition or a modification, so an unchanged
            // folder list raises no event.
            foreach (WebDriveFolder userFolderConfiguration in userSettings.FolderConfiguration.Folders)
            {
                var result = LiveFolderExtensions.AddOrUpdateWebDriveFolder(Settings.LIVEFOLDERS, subscriptionId, userFolderConfiguration);
                if (result.FolderAdded || result.FolderModified)
                {
                    // added or modified a folder in the settings, so we have to update
                    settingsChanged = true;
                }
            }

            // Only a change of the account flag is acted on; turning it on also turns on the
            // user's transcription setting, while turning it off leaves that setting as it was.
            if (Settings.APPSETTINGS.GetSettingValue("WebDrive_TranscriptionServiceEnabledInAccount", false) != tsSettings.IsTranscriptionServiceEnabled)
            {
                Settings.APPSETTINGS.SetSettingValue("WebDrive_TranscriptionServiceEnabledInAccount", tsSettings.IsTranscriptionServiceEnabled);
                if (tsSettings.IsTranscriptionServiceEnabled)
                {
                    Settings.APPSETTINGS.SetSettingValue("WebDrive_UseTranscriptionService", true);
                }

                settingsChanged = true;
            }

            // When the account gains multi speaker transcription the speaker count is reset to 1;
            // losing the feature leaves the stored count untouched.
            if (Settings.APPSETTINGS.GetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", false) != tsSettings.IsMultiSpeakerTranscriptionEnabled)
            {
                Settings.APPSETTINGS.SetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", tsSettings.IsMultiSpeakerTranscriptionEnabled);
                if (tsSettings.IsMultiSpeakerTranscriptionEnabled)
                {
                    Settings.APPSETTINGS.SetSettingValue("WebDrive_TSNumberOfSpeakers", 1);
                }

                settingsChanged = true;
            }

            // The language codes are compared as whole strings, so the same codes in a different
            // order count as a change and raise the event.
            if (Settings.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", "") != srSettings.PreferredNdevLanguageCodes)
            {
                Settings.APPSETTINGS.SetSettingValue("WebDrive_VoiceRecognitionPreferredLanguages", srSettings.PreferredNdevLanguageCodes);
                settingsChanged = true;
            }

            if (Settings.APPSETTINGS.GetSettingValue("WebDrive_VoiceRecognitionSupportedLanguages", "") != srSettings.SupportedNdevLanguageCodes)
            {
                Settings.APPSETTINGS.SetSettingValue("WebDrive_VoiceRecognitionSupportedLanguages", srSettings.SupportedNdevLanguageCodes);
                settingsChanged = true;
            }

            // raise a changed event if necessary
            if (settingsChanged)
            {
                RaiseSELiveClientSettingsChangedEvent();
            }
        }

        private void RaiseSELiveClientSettingsChangedEvent()
        {
            Trace.LogEnter("WebDriveSettingsController", "RaiseSELiveClientSettingsChangedEvent");

            // The delegate is read into a local once so that a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            var handler = SELiveClientSettingsChanged;
            if (handler != null)
            {
                // Subscribers receive a copy of the DataSet, so changes they make to it do not
                // reach Settings; a handler that must change settings has to call back into this
                // controller.
                DSAPPSETTINGS settings = (Settings == null ? null : (DSAPPSETTINGS)Settings.Copy());
                handler(new SELiveClientSettingsChangedEventArgs(settings));
            }
        }

        /// <summary>
        /// Opens up the WebDrive configuration window and returns the result.
        /// If the OK button was pressed and new settings were applied - returns true, otherwise false.
        /// </summary>
        /// <param name="parentWindowHandle">The parent window handle.</param>
        /// <param name="calledFromTranscribe">Indicates whether a WebDrive should be configured after the call of Transcribe method.</param>
        public bool ShowSettingsDialog(IntPtr parentWindowHandle, bool calledFromTranscribe)
        {
            Trace.LogEnter("WebDriveSettingsController", "ShowSettingsDialog", "{0}", calledFromTranscribe);

            // create copy of current settings for configuration UI
            DSAPPSETTINGS tmpSettings = (DSAPPSETTINGS)Settings.Copy();

            // Create and run the configuration window.
            WebDriveConfigurationVM configurationVM = ObjectFactory.GetInstance<WebDriveConfigurationVM>(false, tmpSettings, calledFromTranscribe);
            // The view model is registered so that code resolved while the window is open can
            // reach it; the finally block always unregisters it, even when the window throws.
            ObjectFactory.RegisterInstance<WebDriveConfigurationVM>(configurationVM);

            try
            {
                // Reset before the window opens so that a cancelled dialog leaves this flag false
                // rather than keeping a value from an earlier run.
                OpenDragonAndSpeechLive = false;

                // Create and display WebDrive configuration window
                IWebDriveConfigurationWindow window = ObjectFactory.GetInstance<IWebDriveConfigurationWindow, WebDriveClientConfigurationWindow>(false, configurationVM);

                // pass all events that can initiate account changinging or switching off  
                configurationVM.ChangeAccountDialogDisplayed += () => ChangeAccountDialogDisplayed == null || ChangeAccountDialogDisplayed.Invoke();
                // Each forwarding handler treats "no subscriber" as consent, so without
                // subscribers account changes and switching off always go ahead.
                configurationVM.ChangeAccountDialogClosed += () =>
                                                             {
                                                                 if (ChangeAccountDialogClosed != null)
                                                                 {
                                                                     ChangeAccountDialogClosed();
                                                                 }
                                                             };
                // Invoking a Func<bool> with several subscribers returns only the last
                // subscriber's result.
                configurationVM.PreviewSwitchingOffWebDrive += () => PreviewSwitchingOffWebDrive == null || PreviewSwitchingOffWebDrive.Invoke();
                configurationVM.PreviewChangingUser += () => PreviewChangingUser == null || PreviewChangingUser.Invoke();
                // Was the OK button pressed in the configuration window?
                if (window.ShowConfigurationWindow(parentWindowHandle))
                {
                    // Yes, replace our settings with the newly configured settings
                    Settings = tmpSettings;
                    OpenDragonAndSpeechLive = configurationVM.OpenDragonAndSpeechLive;

                    if (configurationVM.AccountAndFoldersConfigurationVM.IsUserChanged)
                    {
                        // A different account means the archive folders must be refreshed again,
                        // so the first refresh is marked as not yet done.
                        FirstArchiveFolderRefreshCompleted = false;
                        string accountName = tmpSettings.APPSETTINGS.GetSettingValue("WebDrive_AccountName", "");
                        string password = tmpSettings.APPSETTINGS.GetSettingValue("WebDrive_AccountPassword", "");
                        // -1 is used when no subscription id is stored, and it is passed on
                        // unchanged to the service clients.
                        int subscriptionId = tmpSettings.APPSETTINGS.GetSettingValue("WebDrive_SubscriptionId", -1);

                        // The endpoint behavior carries the stored credentials and role so that
                        // every later service call is sent as the newly chosen user.
                        var clientLoginBehavior = new ClientEndpointBehavior(new ClientMessageInspector(
                                 new SpExec.WebDrive.Client.ClientSettings.UserAccount(subscriptionId, accountName, password,
                                 SystemSettings.AppType.I.IsAuthor ? UserRole.Author : UserRole.Typist)));

                        // Recreate the service clients and re-init our watchers
                        ObjectFactory.GetInstance<AzureController>(false).ReinitializeSELiveServiceClients(subscriptionId, clientLoginBehavior);
                    }

                    // Raised only on OK; a cancelled dialog raises no event.
                    RaiseSELiveClientSettingsChangedEvent();
                    return true;
                }
                else
                {
                    // Cancel was pressed or window was close, discard any changes
                    return false;
                }
            }
            finally
            {
                ObjectFactory.UnregisterInstance<WebDriveConfigurationVM>(configurationVM);
            }
        }

        /// <summary>
        /// This method update WebDrive settings without giving the user the opportunity to see or change anything
        /// </summary>
        /// <param name="accountID">Account ID</param>
        /// <param name="email">Account Email</param>
        /// <param name="encryptedPassword">Encrypted password</param>
        public void UpdateSettingsSilently(int accountID, string email, string encryptedPassword)
        {
            Trace.LogEnter("WebDriveSettingsController", "UpdateSettingsSilently");

            // Settings must already be set, for example by LoadSettings or AddUserCredentials,
            // because Copy is called on it without a null check.
            var tmpSettings = (DSAPPSETTINGS)Settings.Copy();
            bool isSimpleDictationClient = ApplicationInfo.I.IsStandard && ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Typist;
            WebDriveConfigurationVM configurationVM =
                ObjectFactory.GetInstance<WebDriveConfigurationVM>(false, tmpSettings, isSimpleDictationClient);

            // The account is changed and saved through the same view model the dialog uses, so the
            // same rules apply without showing any window.
            configurationVM.AccountAndFoldersConfigurationVM.ChangeAccountWithoutWizard(accountID);
            configurationVM.SaveCommand.Execute(null);

            // Set after the save so that the saved values cannot turn WebDrive back off.
            tmpSettings.APPSETTINGS.SetSettingValue("WebDrive_UseWebDrive", true);
            Settings = tmpSettings;

            var clientLoginBehavior = new ClientEndpointBehavior(new ClientMessageInspector(
                                 new SpExec.WebDrive.Client.ClientSettings.UserAccount(accountID, email, encryptedPassword,
                                 SystemSettings.AppType.I.IsAuthor ? UserRole.Author : UserRole.Typist)));

            // Recreate the service clients and re-init our watchers
            ObjectFactory.GetInstance<AzureController>(false).ReinitializeSELiveServiceClients(accountID, clientLoginBehavior);

            // Raised after the service clients were rebuilt, so subscribers see the new account
            // already connected.
            RaiseSELiveClientSettingsChangedEvent();
        }

        #region Get folder settings functions.

        /// <summary>
        /// Filters and returns the SE Live folders according to the type and visibility.
        /// </summary>
        /// <param name="folderType">Type of the folder to return.</param>
        private DSAPPSETTINGS.LIVEFOLDERSRow[] GetRelevantFolders(WebDriveFolderTypes folderType)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetRelevantFolders");

            // The filter is applied on each call, so changes to a row's visibility or type show up
            // in the next result.
            return Settings.LIVEFOLDERS.Where(folder => LiveFolderExtensions.IsRelevantFolder(folder, folderType)).ToArray();
        }

        /// <summary>
        /// Returns the relevant SpeechLive folder path.
        /// </summary>
        /// <param name="folderType">Type of the folder to search for.</param>
        /// <returns>The path to a local cache folder.</returns>
        public string GetSELiveFolderPath(WebDriveFolderTypes folderType)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSELiveFolderPath");

            var folderPathProvider = ObjectFactory.GetInstance<LocalCacheFolderPathProvider>(false);

            var localCacheDictationsFolders = GetRelevantFolders(folderType).Select(folder =>
                    folderPathProvider.GetLocalCacheDictationsFolderForSubscriptionIDFolderId(
                    folder.SubscriptionID, folder.FolderID)).ToArray();

            // ToArray never returns null, so only the empty check can apply; no relevant folder
            // yields an empty string.
            if (localCacheDictationsFolders == null || localCacheDictationsFolders.Length == 0)
            {
                return string.Empty;
            }

            // With several relevant folders only the first in table order is returned.
            return localCacheDictationsFolders[0];
        }

        /// <summary>
        /// Returns the folder type of a SpeechLive Cloud folder.
        /// </summary>
        /// <param name="folderID">The folder ID.</param>
        /// <returns>The SpeechLive Cloud folder type.</returns>
        public WebDriveFolderTypes GetSELiveFolderTypeForFolderID(Guid folderID)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSELiveFolderTypeForFolderID");

            // SingleOrDefault throws if two rows share the same FolderID across subscriptions.
            var folderRow = Settings.LIVEFOLDERS.Where(folder => folder.FolderID == folderID).SingleOrDefault();

            if (folderRow == null)
            {
                throw new Exception(string.Format("No SpeechLive folder with ID {0} found.", folderID));
            }

            return (WebDriveFolderTypes)folderRow.FolderTypeForCurrentUser;
        }

        /// <summary>
        /// Returns a dictionary containing the names and paths to the SpeechLive folders of the given type.
        /// </summary>
        /// <param name="folderType">Type of the folders to search for.</param>
        /// <returns>A dictionary with entries: Key = Friendly name. Value = The path to the local cache folder.</returns>
        public Dictionary<string, string> GetSELiveFoldersForType(WebDriveFolderTypes folderType)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSELiveFolderPaths");

            var folderPathProvider = ObjectFactory.GetInstance<LocalCacheFolderPathProvider>(false);
            var result = new Dictionary<string, string>();

            foreach (var folder in GetRelevantFolders(folderType))
            {
                // Add throws when two relevant folders have the same friendly name.
                result.Add(folder.GetFriendlyName(),
                           folderPathProvider.GetLocalCacheDictationsFolderForSubscriptionIDFolderId(folder.SubscriptionID,
                                                                                                     folder.FolderID));
            }

            return result;
        }

        /// <summary>
        /// Returns all the relevant SpeechLive folder paths.
        /// </summary>
        /// <param name="folderType">Type of the folders to search for.</param>
        /// <returns>A list containing the paths to the relevant folders.</returns>
        public List<string> GetSELiveFolderPaths(WebDriveFolderTypes folderType)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSELiveFolderPaths");

            var folderPathProvider = ObjectFactory.GetInstance<LocalCacheFolderPathProvider>(false);
            var result = new List<string>();

            foreach (var folder in GetRelevantFolders(folderType))
            {
                result.Add(folderPathProvider.GetLocalCacheDictationsFolderForSubscriptionIDFolderId(folder.SubscriptionID,
                             folder.FolderID));
            }

            return result;
        }

        /// <summary>
        /// Gets the SE Live folder visibility.
        /// </summary>
        /// <param name="folderType">Type of the folder. This parameter is used for getting folders, which settings should be retrieved.</param>
        /// <returns>True if visible, False if not visible.</returns>
        public bool GetSELiveFolderVisibility(WebDriveFolderTypes folderType)
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSELiveFolderVisibility");

            // Indexing [0] throws when no folder of this type exists; only the first folder's
            // visibility is read.
            return GetRelevantFolders(folderType)[0].IsVisible;
        }

        /// <summary>
        /// Sets the SE Live folder visibility.
        /// </summary>
        /// <param name="folderType">Type of the folder. This parameter is used for getting folders, which settings should be retrieved.</param>
        /// <param name="value">The value to set.</param>
        public void SetSELiveFolderVisibility(WebDriveFolderTypes folderType, bool value)
        {
            Trace.LogEnter("WebDriveSettingsController", "SetSELiveFolderVisibility", "{0}", value);

            // Only the first relevant folder is changed, and the event is always raised.
            GetRelevantFolders(folderType)[0].IsVisible = value;
            RaiseSELiveClientSettingsChangedEvent();
        }

        public void ChangeSELiveFolderProperties(SELiveFolderKey folderKey, SELiveFolderPropertiesChangeInfo changeInfo, bool raiseChangedEvent)
        {
            Trace.LogEnter("WebDriveSettingsController", "ChangeSELiveFolderProperties", "{0}", raiseChangedEvent);

            // Rows are found by the subscription and folder pair, which is the LIVEFOLDERS key.
            var folderRow =
                Settings.LIVEFOLDERS.FindBySubscriptionIDFolderID(folderKey.SELiveSubscriptionID, folderKey.SELiveFolderID);
            if (folderRow == null)
            {
                // not relevant locally, no settings to change
                return;
            }

            // Only properties that have a value are written, so a null leaves the stored setting
            // as it was.
            if (changeInfo.IsVisible.HasValue)
            {
                folderRow.IsVisible = changeInfo.IsVisible.Value;
            }

            if (changeInfo.IsSubfoldersVisible.HasValue)
            {
                folderRow.IsSubfoldersVisible = changeInfo.IsSubfoldersVisible.Value;
            }

            if (changeInfo.IsSubDictationsVisible.HasValue)
            {
                folderRow.IsSubDictationsVisible = changeInfo.IsSubDictationsVisible.Value;
            }

            if (raiseChangedEvent)
            {
                RaiseSELiveClientSettingsChangedEvent();
            }
        }

        public void ChangeFolderProperties(string folderKey, SELiveFolderPropertiesChangeInfo changeInfo, bool raiseChangedEvent)
        {
            Trace.LogEnter("WebDriveSettingsController", "ChangeFolderProperties", "{0}, {1}", folderKey, raiseChangedEvent);

            // FOLDERS rows are local folders keyed by their string id, unlike the
            // subscription-based LIVEFOLDERS rows.
            var folderRow = Settings.FOLDERS.FindByID(folderKey);
            if (folderRow == null)
            {
                // not relevant locally, no settings to change
                return;
            }

            if (changeInfo.IsVisible.HasValue)
            {
                folderRow.IsVisible = changeInfo.IsVisible.Value;
            }

            if (changeInfo.IsSubfoldersVisible.HasValue)
            {
                folderRow.IsSubfoldersVisible = changeInfo.IsSubfoldersVisible.Value;
            }

            if (changeInfo.IsSubDictationsVisible.HasValue)
            {
                folderRow.IsSubDictationsVisible = changeInfo.IsSubDictationsVisible.Value;
            }

            // A null friendly name means "unchanged"; an empty string is written as given.
            if (changeInfo.FriendlyName != null)
            {
                folderRow.FriendlyName = changeInfo.FriendlyName;
            }

            if (raiseChangedEvent)
            {
                RaiseSELiveClientSettingsChangedEvent();
            }
        }

        /// <summary>
        /// Changes the name of a subscription which the client is registered to.
        /// </summary>
        /// <param name="subscriptionName">The new subscription name.</param>
        /// <param name="encryptedBlobPassword">A new password.</param>
        public void ChangeSubscriptionNameAndBlobPassword(string subscriptionName, string encryptedBlobPassword)
        {
            Trace.LogEnter("WebDriveSettingsController", "ChangeSubscriptionName", "subscriptionName = {0}", subscriptionName);

            // Both values are written to the live settings without a copy, so subscribers see them
            // in the next event.
            Settings.APPSETTINGS.SetSettingValue("WebDrive_SubscriptionName", subscriptionName);
            Settings.APPSETTINGS.SetSettingValue("WebDrive_BlobPassword", encryptedBlobPassword);
            RaiseSELiveClientSettingsChangedEvent();
        }
        #endregion Get folder settings functions.

        public void LoadSettings(DSAPPSETTINGS appSettingsDS)
        {
            Trace.LogEnter("WebDriveSettingsController", "LoadSettings");

            if (appSettingsDS == null)
            {
                // create default settings instead of null
                appSettingsDS = new DSAPPSETTINGS();
            }

            // All typist users on SpeechLive must have a todo folder
            if (ApplicationInfo.I.Level == ApplicationLevel.Standard && ApplicationInfo.I.Role == Role.Typist && appSettingsDS.FOLDERS.FindByID(WebDriveSettingsController.TodoFolderId.ToUpper()) == null)
            {
                appSettingsDS.FOLDERS.AddFOLDERSRow(string.Empty, WebDriveSettingsController.TodoFolderId,
                    WebDriveFolderTypes.Todo.ToString(), Resources.WebDriveFolder_FriendlyName_Todo, true, false, false);
                appSettingsDS.AcceptChanges();
            }

            // The given DataSet is kept as it is, not copied, so later changes by the caller also
            // change these settings.
            Settings = appSettingsDS;
            
            RaiseSELiveClientSettingsChangedEvent();
        }

        /// <summary>
        /// Removes some webdrive settings which the client only is allowed to change
        /// during the first login.
        /// </summary>
        public void DeleteNonProxySettings()
        {
            Trace.LogEnter("WebDriveSettingsController", "DeleteNonProxySettings");

            // Everything except the listed proxy keys is dropped, including account, credentials
            // and folders.
            DSAPPSETTINGS newSettings = new DSAPPSETTINGS();

            // keep the App Settings proxy values
            foreach (string key in WebDriveSettingIds.ProxySettings)
            {
                DSAPPSETTINGS.APPSETTINGSRow row = Settings.APPSETTINGS.FindByID(key);
                if (row != null)
                {
                    // The stored setting version is kept with each proxy value.
                    newSettings.APPSETTINGS.AddAPPSETTINGSRow(row.SettingVersion, row.ID, row.Value);
                }
            }

            // Update our settings, and retrieve so we can update our registry settings.
            Settings = newSettings;

            // Close proxy connections based on old settings
            ObjectFactory.GetInstance<AzureController>(false).DeinitializeSELiveServiceClients();

            RaiseSELiveClientSettingsChangedEvent();
        }

        /// <summary>
        /// Adds the user credentials which will be used for the logon process.
        /// </summary>
        /// <param name="email">The email o the user.</param>
        /// <param name="encryptedPassword">The encrypted password of the user.</param>
        public void AddUserCredentials(int accountID, string email, string encryptedPassword)
        {
            Trace.LogEnter("WebDriveSettingsController", "AddUserCredentials");

            // All earlier settings, proxy values included, are replaced by the three credential
            // values; no change event is raised here.
            DSAPPSETTINGS newSettings = new DSAPPSETTINGS();

            newSettings.APPSETTINGS.SetSettingValue("WebDrive_SubscriptionId", accountID);
            newSettings.APPSETTINGS.SetSettingValue("WebDrive_AccountName", email);
            newSettings.APPSETTINGS.SetSettingValue("WebDrive_AccountPassword", encryptedPassword);

            // Replace our settings
            Settings = newSettings;
        }

        /// <summary>
        /// Gets a value indicating whether the WebDrive is enabled.
        /// </summary>
        public virtual bool IsWebDriveEnabled
        {
            // With no settings loaded every feature flag reads false.
            get { return (Settings == null) ? false : Settings.APPSETTINGS.GetSettingValue("WebDrive_UseWebDrive", false); }
        }

        /// <summary>
        /// Gets a value indicating whether the Transcription is enabled.
        /// </summary>
        public virtual bool IsTranscriptionServiceEnabled
        {
            get { return (Settings == null) ? false : Settings.APPSETTINGS.GetSettingValue("WebDrive_UseTranscriptionService", false); }
        }

        /// <summary>
        /// Gets a value indicating whether the multi speaker transcription is available.
        /// </summary>
        public virtual bool IsMultiSpeakersTranscriptionAvailable
        {
            get { return Settings != null && Settings.APPSETTINGS.GetSettingValue("WebDrive_MultiSpeakerTranscriptionEnabledInAccount", false); }
        }

        /// <summary>
        /// Gets a value indicating whether Voice Recognition is enabled.
        /// </summary>
        public virtual bool IsVoiceRecognitionEnabled
        {
            get { return (Settings == null) ? false : Settings.APPSETTINGS.GetSettingValue("WebDrive_UseVoiceRecognition", false); }
        }

        /// <summary>
        /// Gets a value indicating whether Auto refresh archive folder is enabled.
        /// </summary>
        public virtual bool IsAutoRefreshArchiveFolderEnabled
        {
            get { return (Settings == null) ? false : Settings.APPSETTINGS.GetSettingValue("WebDrive_IsAutoRefreshArchiveFolderEnabled", false); }
        }

        public virtual bool IsRefreshWhileWorkingEnabled
        {
            get { return (Settings == null) ? false : Settings.APPSETTINGS.GetSettingValue("WebDrive_IsRefreshWhileWorkingEnabled", false); }
        }
        
        /// <summary>
        /// Gets the period between automatic refresh of archive folders from application settings
        /// </summary>
        /// <returns>Period in seconds</returns>
        public virtual int GetSpeechDriveFolderRefreshIntervalSecondsFromRegistry()
        {
            Trace.LogEnter("WebDriveSettingsController", "GetSpeechDriveFolderRefreshIntervalSecondsFromRegistry");
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Zentevik Speech\SpeechExec\SpeechDrive", false))
            {
                // The key is opened read-only and may not exist, so a missing key and a missing
                // value both fall through to the -1 result.
                object val = key == null ? null : key.GetValue("SpeechDriveFolderRefreshIntervalSeconds");
                if (val == null)
                {
                    return -1;
                }

                // A stored value below 3 is raised to 3, so 0 or 1 yields 3 and 45 stays 45; a
                // missing key or value yields -1 instead, which callers must treat as "not
                // configured" rather than as a period.
                return Math.Max(Convert.ToInt32(val), 3);
            }
        }

        /// <summary>
        /// Indicates whether the first Speech Drive refresh is completed.
        /// </summary>
        public bool FirstArchiveFolderRefreshCompleted { get; set; }

        public bool OpenDragonAndSpeechLive { get; set; }
    }
}
