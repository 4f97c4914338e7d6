/*
 * Tests settings logic that needs no service: the change comparer over two DSAPPSETTINGS datasets,
 * and the connection, transcription and recognition page view models, which read a settings
 * dataset when constructed and write back to it on Save. SettingsWithTwoFolders builds the
 * baseline that the comparer tests copy and then alter.
 */
using System;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
using SpExec.WebDrive.Client.Activation.ViewModels;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;

namespace Tests.Cloud
{
    /// <summary>
    /// Not in the "Cloud" collection, as none of these tests reach the service.
    /// </summary>
    public class SettingsPagesTests
    {
        /// <summary>
        /// Two folders of subscription 5, a General one returned through first and a Pending one,
        /// plus UseWebDrive on; AcceptChanges leaves the baseline with no pending row changes.
        /// </summary>
        private static DSAPPSETTINGS SettingsWithTwoFolders(out Guid first)
        {
            var settings = new DSAPPSETTINGS();
            first = Guid.NewGuid();
            settings.LIVEFOLDERS.AddLIVEFOLDERSRow("0", 5, first, true, (int)WebDriveFolderTypes.General, 0, null, true, true, true);
            settings.LIVEFOLDERS.AddLIVEFOLDERSRow("0", 5, Guid.NewGuid(), false, (int)WebDriveFolderTypes.Pending, 1, "Dr. A", true, true, true);
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseWebDrive, true);
            settings.AcceptChanges();
            return settings;
        }

        [Fact]
        public void ComparerReportsChangedAddedAndRetypedFolders()
        {
            DSAPPSETTINGS old = SettingsWithTwoFolders(out Guid first);
            // DataSet.Copy duplicates schema and data, so edits to changed leave old as it was.
            var changed = (DSAPPSETTINGS)old.Copy();
            var comparer = new SELiveClientSettingsChangeComparer();

            comparer.Initialize(old, changed);
            Assert.False(comparer.Compare().Changed);

            // Rows are found by subscription 5 and folder id; changing one flag of one folder is
            // enough to mark the live folders changed.
            changed.LIVEFOLDERS.FindBySubscriptionIDFolderID(5, first).IsSubfoldersVisible = false;
            // Compare runs again without a new Initialize, so the comparer sees later edits to the
            // datasets it was given.
            Assert.True(comparer.Compare().LiveFoldersCompareResult.Changed);

            changed = (DSAPPSETTINGS)old.Copy();
            // Changing the user's folder type on a fresh copy also counts as a change.
            changed.LIVEFOLDERS.FindBySubscriptionIDFolderID(5, first).FolderTypeForCurrentUser = (int)WebDriveFolderTypes.Archive;
            comparer.Initialize(old, changed);
            Assert.True(comparer.Compare().Changed);

            // With no new dataset, the whole dataset counts as changed.
            comparer.Initialize(old, null);
            Assert.True(comparer.Compare().CompleteDatasetChanged);
        }

        [Fact]
        public void ComparerSeesOnlyThePendingFolderChoiceAmongChangedValues()
        {
            DSAPPSETTINGS old = SettingsWithTwoFolders(out Guid first);
            var changed = (DSAPPSETTINGS)old.Copy();
            var comparer = new SELiveClientSettingsChangeComparer();
            comparer.Initialize(old, changed);

            // UseWebDrive is not among the app settings the comparer reports, so turning it off
            // leaves AppSettings unchanged.
            changed.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseWebDrive, false);
            Assert.False(comparer.Compare().AppSettingsCompareResult.Changed);

            // Both sides now hold a pending folder entry for subscription 5 but with different
            // folder ids, which is reported; old is edited after Initialize too.
            old.APPSETTINGS.SetSettingDictionary(WebDriveSettingIds.TranscribePendingFolder, 5, first);
            changed.APPSETTINGS.SetSettingDictionary(WebDriveSettingIds.TranscribePendingFolder, 5, Guid.NewGuid());
            Assert.True(comparer.Compare().AppSettingsCompareResult.Changed);
        }

        [Fact]
        public void ConnectionPageChecksAndSavesTheProxySettings()
        {
            var settings = new DSAPPSETTINGS();
            var page = new ConnectionConfigurationVM(settings);
            // A new, empty dataset means the default proxy and a valid page.
            Assert.True(page.UseDefaultProxyServer);
            Assert.False(page.IsInvalid);

            page.UseDefaultProxyServer = false;
            page.CustomProxyServer = true;
            page.ProxyServerAddress = "proxy.local";
            // 70000 is above the highest TCP port, 65535, so the page stays invalid until an
            // in-range port is set.
            page.ProxyServerPort = "70000";
            Assert.True(page.IsInvalid);
            page.ProxyServerPort = "3128";
            page.UseProxyServerAuthentication = true;
            // With authentication on, an empty user name is an error.
            Assert.True(page.HasError[nameof(page.ProxyServerUserName)]);
            page.ProxyServerUserName = "me";
            page.ProxyServerPassword = "proxy-secret";
            Assert.False(page.IsInvalid);
            page.Save();

            Assert.Equal((int)WebDriveConnectionProxyType.CustomProxyServer, settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.ProxyType, -1));
            // The stored password differs from the typed one, yet reloading gives the typed one
            // back, so it is stored transformed and restored on load.
            Assert.NotEqual("proxy-secret", settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.ProxyServerPassword, ""));
            // A new page over the same dataset shows what Save wrote.
            var reloaded = new ConnectionConfigurationVM(settings);
            Assert.True(reloaded.CustomProxyServer);
            Assert.Equal("3128", reloaded.ProxyServerPort);
            Assert.Equal("proxy-secret", reloaded.ProxyServerPassword);
        }

        [Fact]
        public void TranscriptionAndRecognitionPagesSaveTheUsersChoices()
        {
            var settings = new DSAPPSETTINGS();
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, "en-US,de-DE,fr-FR");
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.VoiceRecognitionPreferredLanguages, "de-DE");
            var transcription = new TranscriptionServicePageVM(settings);
            var recognition = new VoiceRecognitionPageVM(settings);

            // The service is used only where the account offers it.
            transcription.IsTranscriptionServiceEnabled = true;
            // Nothing in this dataset says the account offers transcription, so enabling it here
            // leaves it unavailable and Save writes false.
            Assert.False(transcription.IsTranscriptionServiceAvailableAndEnabled);
            // The list starts with "alw-ASK", then the supported codes in sorted order: en-US,
            // de-DE, fr-FR become de-DE, en-US, fr-FR.
            Assert.Equal(new[] { "alw-ASK", "de-DE", "en-US", "fr-FR" }, recognition.LanguageCodes);

            recognition.IsVoiceRecognitionEnabled = true;
            recognition.SelectedLanguageCode = "fr-FR";
            transcription.Save();
            recognition.Save();

            Assert.False(settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseTranscriptionService, true));
            Assert.Equal("fr-FR", settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SelectedVoiceRecognitionLanguage, ""));
            Assert.True(settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.UseVoiceRecognition, false));
        }
    }
}
