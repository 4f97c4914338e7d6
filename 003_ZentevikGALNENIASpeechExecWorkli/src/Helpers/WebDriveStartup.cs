using System;
using System.Data;
using System.IO;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.ClientSettings;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Plugin;
using SpExec.WebDrive.Client.WebDriveServer;
using SpExec.WebDrive.LocalCache;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The cloud client's start: the cloud settings stored by the last run are loaded (and stored
    /// whenever they change), the account they name is set, and the service is asked for the
    /// account's settings from then on (also when an account is set up later).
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

            AccountScanner.I.StartIfNeeded();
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
