/*
 * Runs WebDriveSettingsController against the shared service: it loads a settings dataset, and
 * when AzureController's service clients are started for an account, the account's answer is
 * merged into the settings and SELiveClientSettingsChanged is raised. The tests check the merged
 * folders and flags, that an identical answer raises nothing, how ClientStateController follows
 * the settings and service, that connections use the proxy from the settings, and that
 * DeleteNonProxySettings keeps only proxy settings. Controllers come from ObjectFactory and are
 * shared, so tests restore the broker address and unregister what they register.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using SpExec.Common.Environment;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Activation.Configuration.ViewModels;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.WebDriveServer;
using SpExec.WebDrive.LocalCache;
using Stubs.CloudService;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Core;

namespace Tests.Cloud
{
    [Collection("Cloud")]
    public class WebDriveSettingsControllerTests
    {
        private readonly CloudServiceFixture _cloud;

        public WebDriveSettingsControllerTests(CloudServiceFixture cloud)
        {
            _cloud = cloud;
            ApplicationInfo.I.Level = ApplicationLevel.Standard;
            ApplicationInfo.I.Role = Role.Typist;
        }

        [Fact]
        public void AccountSettingsFromTheServiceAreMergedIntoTheSettings()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            // Enabling transcription and multi-speaker transcription on the account lets the merge
            // be checked below.
            account.TranscriptionSettings.IsTranscriptionServiceEnabled = true;
            account.TranscriptionSettings.IsMultiSpeakerTranscriptionEnabled = true;
            account.SpeechRecognitionSettings.SupportedNdevLanguageCodes = "en-US,de-DE";
            Guid archive = Guid.NewGuid(), pending = Guid.NewGuid();
            _cloud.Service.AddFolder(account.Id, archive, email, (int)WebDriveFolderTypes.Archive);
            // A folder owned by another user and given to this typist as Pending, with the owner
            // shown as OtherOwnerText.
            _cloud.Service.AddFolder(account.Id, pending, "author@x.test", (int)WebDriveFolderTypes.Suspended, email, (int)WebDriveFolderTypes.Pending);

            var controller = new WebDriveSettingsController();
            var mainController = ObjectFactory.GetInstance<MainController>();
            controller.Initialize(mainController);
            // Loading null means the folders seen later can only come from the service.
            controller.LoadSettings(null);
            int changes = 0;
            var merged = new ManualResetEventSlim();
            // Counts every raise; merged is set only by a raise whose settings already hold live
            // folders.
            controller.SELiveClientSettingsChanged += args =>
            {
                Interlocked.Increment(ref changes);
                if (args.AppSettingsDS.LIVEFOLDERS.Rows.Count > 0)
                    merged.Set();
            };

            // Starting the clients with the typist's credentials makes the controller fetch and
            // merge the account's settings asynchronously; the test waits up to 30 seconds.
            ObjectFactory.GetInstance<AzureController>().ReinitializeSELiveServiceClients(account.Id, CloudServiceFixture.Behavior(account.Id, email, "secret1"));
            Assert.True(merged.Wait(TimeSpan.FromSeconds(30)));

            // A standard typist gets the todo folder, and sees pending dictations in General.
            Assert.NotNull(controller.Settings.FOLDERS.FindByID(WebDriveSettingsController.TodoFolderId));
            // A standard typist sees the Pending folder as General.
            Assert.Equal(WebDriveFolderTypes.General, controller.GetSELiveFolderTypeForFolderID(pending));
            Assert.Equal("author@x.test", controller.Settings.LIVEFOLDERS.FindBySubscriptionIDFolderID(account.Id, pending).OtherOwnerText);
            // The Archive folder's path is the local cache folder for this subscription and folder
            // id.
            Assert.Equal(new LocalCacheFolderPathProvider().GetLocalCacheDictationsFolderForSubscriptionIDFolderId(account.Id, archive),
                controller.GetSELiveFolderPath(WebDriveFolderTypes.Archive));
            Assert.True(controller.IsTranscriptionServiceEnabled);
            Assert.True(controller.IsMultiSpeakersTranscriptionAvailable);
            // With multi-speaker transcription available, the number of speakers is set to 1.
            Assert.Equal(1, controller.Settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.TSNumberOfSpeakers, 0));
            Assert.Equal("en-US,de-DE", controller.Settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.VoiceRecognitionSupportedLanguages, ""));
            // Merging does not turn on UseWebDrive, which the null load never set.
            Assert.False(controller.IsWebDriveEnabled);

            // The same answer again changes nothing; a folder removed on the service goes away.
            int before = changes;
            // An identical answer from the service raises no change, so the count stays the same.
            mainController.RetrieveUserSettings();
            Assert.Equal(before, changes);
            // Removing the folder on the service changes the next answer: exactly one change, the
            // row gone and an empty Archive path.
            account.Folders.RemoveAll(f => f.Id == archive);
            mainController.RetrieveUserSettings();
            Assert.Equal(before + 1, changes);
            Assert.Null(controller.Settings.LIVEFOLDERS.FindBySubscriptionIDFolderID(account.Id, archive));
            Assert.Equal(string.Empty, controller.GetSELiveFolderPath(WebDriveFolderTypes.Archive));
        }

        [Fact]
        public void ClientStateFollowsTheSettingsAndTheServiceAnswers()
        {
            CloudServiceStandIn.Account account = _cloud.AddAccountWithTypist(out string email);
            var controller = new WebDriveSettingsController();
            // Registered with ObjectFactory before the ClientStateController is made, and
            // unregistered at the end so it does not outlive the test.
            ObjectFactory.RegisterInstance(controller);
            var mainController = ObjectFactory.GetInstance<MainController>();
            controller.Initialize(mainController);
            var azureController = ObjectFactory.GetInstance<AzureController>();
            // Drops clients left by earlier tests, so the state starts with no connection.
            azureController.DeinitializeSELiveServiceClients();

            var stateController = new ClientStateController();
            Assert.Equal(AggregatedClientState.WebDriveFeatureHasBeenTurnedOff, stateController.ClientState);

            var settings = new DSAPPSETTINGS();
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseWebDrive, true);
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.SubscriptionId, account.Id);
            controller.LoadSettings(settings);
            // UseWebDrive and a subscription, but no connection yet, give Unknown.
            Assert.Equal(AggregatedClientState.Unknown, stateController.ClientState);

            azureController.ReinitializeSELiveServiceClients(account.Id, CloudServiceFixture.Behavior(account.Id, email, "secret1"));
            CloudServiceFixture.WaitFor(() => stateController.ClientState == AggregatedClientState.Online);

            account.IsCanceled = true;
            // A cancelled account's answer moves the state to WebDriveUnavailableInternalError at
            // once.
            mainController.RetrieveUserSettings();
            Assert.Equal(AggregatedClientState.WebDriveUnavailableInternalError, stateController.ClientState);

            controller.AddUserCredentials(account.Id, email, "x");
            // Deleting all but the proxy settings turns the feature off again, even after
            // credentials were added.
            controller.DeleteNonProxySettings();
            Assert.Equal(AggregatedClientState.WebDriveFeatureHasBeenTurnedOff, stateController.ClientState);
            ObjectFactory.UnregisterInstance(controller);
        }

        [Fact]
        public void TheClientConnectsThroughTheProxyOfTheSettings()
        {
            // The system's proxy is not one named by the environment (Mono reads http_proxy).
            Environment.SetEnvironmentVariable("http_proxy", null);
            Environment.SetEnvironmentVariable("HTTP_PROXY", null);
            _cloud.AddAccountWithTypist(out string email);
            var settings = new DSAPPSETTINGS();
            new ConnectionConfigurationVM(settings) { UseDefaultProxyServer = false, CustomProxyServer = true, ProxyServerAddress = "127.0.0.1",
                ProxyServerPort = "1", UseProxyServerAuthentication = true, ProxyServerUserName = "me", ProxyServerPassword = "proxy-secret" }.Save();
            var controller = new WebDriveSettingsController();
            // Named by this machine's name: a proxy is never used for a loopback address.
            var configuration = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>();
            // For example, the service's address keeps its port and path but names this machine
            // instead of 127.0.0.1.
            configuration.BrokerServiceAddress = _cloud.Service.BaseAddress.Replace("127.0.0.1", Dns.GetHostName());
            // Logging on returns the subscriptions for the typist's email and password; the
            // account made above gives one.
            Func<int> logOn = () => ObjectFactory.GetInstance<AzureController>().GetAssociatedSubscriptionList(email, "secret1", (int)UserRole.Typist).AssociatedSubscriptions.Length;

            controller.LoadSettings(settings);
            // Nothing listens on port 1, so going through the custom proxy fails with
            // EndpointNotFoundException.
            Assert.Throws<EndpointNotFoundException>(() => logOn());

            // Switching to the system proxy, which the cleared environment variables no longer
            // name, lets the next load connect.
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.ProxyType, (int)WebDriveConnectionProxyType.DefaultWinHTTP);
            controller.LoadSettings(settings);
            Assert.Equal(1, logOn());
            // Restores the shared broker address for the other tests in the collection.
            configuration.BrokerServiceAddress = _cloud.Service.BaseAddress;
        }

        [Fact]
        public void DeleteNonProxySettingsKeepsOnlyTheProxySettings()
        {
            var controller = new WebDriveSettingsController();
            var settings = new DSAPPSETTINGS();
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseWebDrive, true);
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.ProxyServerAddress, "proxy.local");
            settings.LIVEFOLDERS.AddLIVEFOLDERSRow("0", 7, Guid.NewGuid(), true, (int)WebDriveFolderTypes.General, 0, null, true, true, true);
            controller.LoadSettings(settings);
            SELiveClientSettingsChangedEventArgs raised = null;
            // Subscribed after LoadSettings, so only the event from DeleteNonProxySettings is
            // captured.
            controller.SELiveClientSettingsChanged += args => raised = args;

            controller.DeleteNonProxySettings();

            // Only the proxy address row is left; UseWebDrive is gone.
            Assert.Equal(new[] { WebDriveSettingIds.ProxyServerAddress }, controller.Settings.APPSETTINGS.Select(r => r.ID));
            Assert.Equal(0, controller.Settings.LIVEFOLDERS.Rows.Count);
            Assert.False(raised.IsSELiveConfigured);
            Assert.False(controller.IsWebDriveEnabled);

            // AddUserCredentials writes the subscription id and, as the last assertion shows, the
            // proxy address is gone afterwards.
            controller.AddUserCredentials(7, "a@b.test", "encrypted");
            Assert.Equal(7, controller.Settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1));
            Assert.Null(controller.Settings.APPSETTINGS.FindByID(WebDriveSettingIds.ProxyServerAddress));
        }
    }
}
