using System;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace SpExec.WebDrive.Client.AutoRefresh
{
    /// <summary>
    /// How often the cloud folders are refreshed: the registry's refresh interval where one is set,
    /// else the settings' interval (60 seconds unless set, at least 30).
    /// </summary>
    public partial class WebDriveAutoRefresherConfiguration
    {
        public WebDriveAutoRefresherConfiguration()
        {
            WebDriveSettingsController settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            int seconds = settingsController.GetSpeechDriveFolderRefreshIntervalSecondsFromRegistry();
            if (seconds < 0)
            {
                seconds = Math.Max(WebDriveSettingsController.MinimumAutoRefreshPeriodInSeconds, settingsController.Settings == null
                    ? WebDriveSettingsController.DefaultAutoRefreshPeriodInSeconds
                    : settingsController.Settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.AutoRefreshIntervalSeconds, WebDriveSettingsController.DefaultAutoRefreshPeriodInSeconds));
            }
            RefreshInterval = TimeSpan.FromSeconds(seconds);
        }

        public TimeSpan RefreshInterval { get; private set; }
    }
}
