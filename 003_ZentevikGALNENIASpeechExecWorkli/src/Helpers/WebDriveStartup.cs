using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Plugin;
using SpExec.WebDrive.Client.WebDriveServer;
using SpExec.WebDrive.LocalCache;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The cloud client's start: the cloud settings stored by the last run are loaded (and stored
    /// whenever they change), the account they name is set, and the service is asked for the
    /// account's settings from then on (also when an account is set up later). An account named on
    /// the command line is activated and set up without asking the user.
    /// </summary>
    internal static class WebDriveStartup
    {
        /// <summary>Where the cloud settings are kept between runs.</summary>
        internal static string SettingsFilePath { get; set; } =
            Path.Combine(Path.GetDirectoryName(LocalCacheFolderPathProvider.LocalCacheRootFolder), "ClientSettings.xml");

        /// <summary>
        /// Called by the program's start before the main window. The folder tree follows the
        /// cloud settings from now on.
        /// </summary>
        internal static void Initialize()
        {
            Trace.LogEnter("WebDriveStartup", "Initialize");

            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            settingsController.Initialize(ObjectFactory.GetInstance<MainController>());
            settingsController.SELiveClientSettingsChanged += onSettingsChanged;

            DSAPPSETTINGS storedSettings = null;
            if (File.Exists(SettingsFilePath))
            {
                storedSettings = new DSAPPSETTINGS();
                storedSettings.ReadXml(SettingsFilePath, XmlReadMode.IgnoreSchema);
                storedSettings.AcceptChanges();
            }
            settingsController.LoadSettings(storedSettings);

            // Made now, so that it hears the service's first answer.
            ObjectFactory.GetInstance<ClientStateController>();

            if (settingsController.IsWebDriveEnabled)
            {
                DSAPPSETTINGS.APPSETTINGSDataTable appSettings = settingsController.Settings.APPSETTINGS;
                int subscriptionId = appSettings.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1);
                ObjectFactory.GetInstance<AzureController>().ReinitializeSELiveServiceClients(subscriptionId,
                    new ClientEndpointBehavior(new ClientMessageInspector(new UserAccount(subscriptionId,
                        appSettings.GetSettingValue(WebDriveSettingIds.AccountName, ""), appSettings.GetSettingValue(WebDriveSettingIds.AccountPassword, ""),
                        AppType.I.IsAuthor ? UserRole.Author : UserRole.Typist))));
            }

            CommandLineInfo commandLine = WorklistMainClass.CommandLineInfo;
            if (commandLine.ActivationId != Guid.Empty)
            {
                ActivationVM activation = activateFromCommandLine(settingsController.Settings, commandLine);
                if (activation.IsActivated)
                {
                    // Stored by storeActivatedAccount once the main window is made.
                    WebDriveFunctionality.I.ActivatedDuringStartup = true;
                }
                else
                {
                    // Not through FormManager, which reaches for the main window.
                    MessageBox.Show(activation.ErrorText[nameof(ActivationVM.ActivationId)] ?? activation.ErrorText[nameof(ActivationVM.IsActivating)],
                        SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            AccountScanner.I.StartIfNeeded();
        }

        /// <summary>
        /// Stores the account that the start activated, without asking the user. Called once the
        /// main window is made: the settings' view model that stores it is WPF.
        /// </summary>
        internal static void storeActivatedAccount()
        {
            if (!WebDriveFunctionality.I.ActivatedDuringStartup)
                return;
            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            DSAPPSETTINGS.APPSETTINGSDataTable appSettings = settingsController.Settings.APPSETTINGS;
            settingsController.UpdateSettingsSilently(appSettings.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1),
                appSettings.GetSettingValue(WebDriveSettingIds.AccountName, ""), appSettings.GetSettingValue(WebDriveSettingIds.AccountPassword, ""));
        }

        /// <summary>
        /// Activates the account of the command line's activation id and account id as the
        /// activation page does, with the command line's user info as the user's password, and
        /// writes the account and the user's credentials into the settings, which the silent
        /// settings update (storeActivatedAccount) logs on with. Returns the activation: when the
        /// service refused it, its error texts tell why and the settings are as they were.
        /// </summary>
        internal static ActivationVM activateFromCommandLine(DSAPPSETTINGS settings, CommandLineInfo commandLine)
        {
            Trace.LogEnter("WebDriveStartup", "activateFromCommandLine", "{0}", commandLine.ActivationSubscriptionId);

            ActivationVM activation = ObjectFactory.GetInstance<ActivationVM>(false, commandLine.ActivationSubscriptionId, commandLine.ActivationId,
                AppType.I.IsAuthor ? UserRole.Author : UserRole.Typist, (Dispatcher)null);
            activation.ValidateActivationId().Wait();
            if (activation.IsActivationValidatedInServer)
            {
                activation.Password = activation.PasswordConfirmation = commandLine.ActivationUserInfo;
                activation.Activate().Wait();
            }

            if (activation.IsActivated)
            {
                settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.SubscriptionId, activation.AccountId);
                settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.AccountName, activation.Email);
                settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.AccountPassword, Encryption.I.EncryptString(activation.Password));
            }
            return activation;
        }

        private static void onSettingsChanged(SELiveClientSettingsChangedEventArgs args)
        {
            try
            {
                if (args.AppSettingsDS != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
                    args.AppSettingsDS.WriteXml(SettingsFilePath);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

            AccountScanner.I.StartIfNeeded();
            FolderTreeController.buildSELiveFolderTree();
        }
    }
}
