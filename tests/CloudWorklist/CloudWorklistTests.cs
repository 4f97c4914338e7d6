// Tests of the worklist's cloud folders (part 003 with 001) against the cloud service stand-in:
// the start, synchronizing a folder into the local cache, the upload queue and its panel, a
// check-out then finish of a dictation, a dictation pasted into a cloud folder uploaded (with its
// upload state in the folder's list), the backup of a folder, the transcription service, and the
// error paths (offline, the service refusing, a cancelled upload).
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SpExec.Common.Environment;
using SpExec.WebDrive.Client;
using SpExec.WebDrive.Client.Activation.ClientSettings;
using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Activation.ViewModels;
using SpExec.WebDrive.Client.Controllers;
using SpExec.WebDrive.Client.Plugin;
using SpExec.WebDrive.Client.Properties;
using SpExec.WebDrive.Client.ThreadParams;
using SpExec.WebDrive.Client.ViewModels.SingleDictationOperations;
using SpExec.WebDrive.LocalCache;
using Stubs.CloudService;
using Tests.Cloud;
using Tests.Workflow;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls;
using Zentevik.GALNENIA.SpeechExec.Worklist;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Tests.CloudWorklist
{
    /// <summary>
    /// Drives the worklist's cloud folders end to end against the service held by
    /// CloudServiceFixture. Most tests call startWithAccount, which creates an account with one
    /// general folder, writes client settings into a per-test directory and runs WebDriveStartup
    /// until the client is Online. They then drive synchronization, the upload queue,
    /// single-dictation operations or worklist handlers, and check both the local cache folder and
    /// the service's record of the dictation. The constructor and Dispose reset the process-wide
    /// singletons (client state, settings controller, synchronizer, upload queue) so each test
    /// starts from its own settings. The "Cloud" collection keeps xUnit from running these tests in
    /// parallel with the rest of that collection.
    /// </summary>
    [Collection("Cloud")]
    public class CloudWorklistTests : IDisposable
    {
        /// <summary>
        /// Shared by the whole collection; each test adds its own account to its service, so one
        /// test's dictations never show up in another's folder.
        /// </summary>
        private readonly CloudServiceFixture _cloud;
        /// <summary>
        /// A new directory per test instance, named with a 32-hex-digit Guid; it holds the settings
        /// file and the files the tests paste or back up, and Dispose deletes it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cloudworklist-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by startWithAccount, or directly by the activation test; onService reads the
        /// account's folders from it.
        /// </summary>
        private CloudServiceStandIn.Account _account;
        private string _email;
        private Guid _folderId;
        /// <summary>
        /// Stays null until startWithAccount runs, which lets Dispose skip the cache cleanup for
        /// tests that never start.
        /// </summary>
        private string _folderPath;
        /// <summary>
        /// One controller per test instance; startWithAccount registers it in ObjectFactory and
        /// Dispose unregisters it.
        /// </summary>
        private readonly WebDriveSettingsController _settingsController = new WebDriveSettingsController();

        public CloudWorklistTests(CloudServiceFixture cloud)
        {
            _cloud = cloud;
            // The start makes the client state that follows this test's settings; one made earlier would not.
            if (ObjectFactory.ContainsInstance<ClientStateController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<ClientStateController>());
            // Level and role go on the shared ApplicationInfo before any start, matching the
            // typist accounts the tests create.
            ApplicationInfo.I.Level = ApplicationLevel.Standard;
            ApplicationInfo.I.Role = Role.Typist;
            Directory.CreateDirectory(_dir);
            Tests.Workflow.WorklistTestFolders.takeMainWindowClassLoadFailure();
            // Each test gets its own settings file, and startWithAccount writes it before
            // WebDriveStartup.Initialize loads it.
            WebDriveStartup.SettingsFilePath = Path.Combine(_dir, "ClientSettings.xml");
        }

        public void Dispose()
        {
            // Background work is stopped in order (scanner, then synchronization, then the
            // uploader, each waited for) before queue items are cleared and controllers
            // unregistered.
            AccountScanner.I.StopIfRunning();
            WebDriveAutoSynchronizator.I.InterruptSynchronizationAndWaitForExitIfRunning(true, null);
            WebDriveQueueUploader.I.CancelUploadAndWaitForExit(UploadQueueCancelOption.DoNotShowWarning);
            // Items the uploader left behind, such as a conflict or a dictation still queued while
            // offline, are cancelled one by one so the singleton queue is empty for the next test.
            foreach (UploadQueueItem item in WebDriveQueueUploader.I.Items)
                WebDriveQueueUploader.I.CancelUpload(item.DictationFileSpec);
            if (ObjectFactory.ContainsInstance<ClientStateController>())
                ObjectFactory.UnregisterInstance(ObjectFactory.GetInstance<ClientStateController>());
            ObjectFactory.UnregisterInstance(_settingsController);
            // Tears down the service clients the start built for this test's account on the shared
            // controller.
            ObjectFactory.GetInstance<AzureController>().DeinitializeSELiveServiceClients();
            // The settings of an earlier test's controller may still be written meanwhile.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
            if (_folderPath != null && Directory.Exists(_folderPath))
                Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(_folderPath)), true);
        }

        /// <summary>
        /// A typist's account with one general folder on the service, the cloud settings naming it
        /// stored, and the program's cloud start done; waits until the client is online.
        /// </summary>
        private void startWithAccount()
        {
            // The account's e-mail comes back through the out parameter and is the name the
            // settings and check-outs use.
            _account = _cloud.AddAccountWithTypist(out _email);
            // A fresh folder id keeps the local cache path unique to this test.
            _folderId = Guid.NewGuid();
            _cloud.Service.AddFolder(_account.Id, _folderId, _email, (int)WebDriveFolderTypes.General);
            // Computed before the start, so the tests can compare it with the path the settings
            // report and build file paths in the cache.
            _folderPath = new LocalCacheFolderPathProvider().GetLocalCacheDictationsFolderForSubscriptionIDFolderId(_account.Id, _folderId);

            var settings = new DSAPPSETTINGS();
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.UseWebDrive, true);
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.SubscriptionId, _account.Id);
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.AccountName, _email);
            // Stored encrypted, as the client reads it; the offline tests pass the same "secret1"
            // to CloudServiceFixture.Behavior when they rebuild the clients.
            settings.APPSETTINGS.SetSettingValue(WebDriveSettingIds.AccountPassword, Encryption.I.EncryptString("secret1"));
            settings.WriteXml(WebDriveStartup.SettingsFilePath);

            // Registered before Initialize so the start uses this test's controller and its
            // settings file.
            ObjectFactory.RegisterInstance(_settingsController);
            WebDriveStartup.Initialize();
            // Tests touch the service only after this, since uploads and synchronization depend on
            // the client being online.
            CloudServiceFixture.WaitFor(() => ObjectFactory.GetInstance<ClientStateController>().ClientState == AggregatedClientState.Online);
        }

        private static void synchronize()
        {
            // Subscribes before starting so a synchronization that finishes quickly still sets the
            // event; the wait fails the test after 30 seconds.
            var finished = new ManualResetEventSlim();
            Action onFinished = () => finished.Set();
            WebDriveAutoSynchronizator.I.SynchronizationFinished += onFinished;
            WebDriveAutoSynchronizator.I.StartOrResumeSynchronization();
            Assert.True(finished.Wait(TimeSpan.FromSeconds(30)));
            WebDriveAutoSynchronizator.I.SynchronizationFinished -= onFinished;
        }

        /// <summary>
        /// The folder must exist (Single), but a missing dictation gives null, which the upload and
        /// cancel tests use to check whether anything reached the service.
        /// </summary>
        private CloudServiceStandIn.Dictation onService(string fileName)
        {
            return _account.Folders.Single(f => f.Id == _folderId).Dictations.SingleOrDefault(d => d.FileName == fileName);
        }

        /// <summary>
        /// A minimal properties document naming the author; the tests compare it byte for byte with
        /// the .xml files in the cache and on the service, e.g. properties("Smith, typed") against
        /// what a finish uploaded.
        /// </summary>
        private static byte[] properties(string author)
        {
            return Encoding.UTF8.GetBytes("<DictationProperties><Property id=\"Author\">" + author + "</Property></DictationProperties>");
        }

        /// <summary>
        /// Runs one single-dictation operation through WebDriveProcess with the upload workflow and
        /// returns its param; callers read IsAborted and IsCheckOutStopped right after Start
        /// returns.
        /// </summary>
        private static RecordOrTranscribeDictationThreadParam runOperation(string sDictFileSpec, RecordOrTranscribeDictationType operation)
        {
            var param = new RecordOrTranscribeDictationThreadParam(sDictFileSpec, operation);
            new WebDriveProcess().Start(sDictFileSpec, WorkflowManager.UploadDictationToWebDrive, param);
            return param;
        }

        [Fact]
        public void StartLoadsTheStoredSettingsAndStoresTheFoldersTheServiceGives()
        {
            startWithAccount();

            var settingsController = ObjectFactory.GetInstance<WebDriveSettingsController>();
            Assert.True(settingsController.IsWebDriveEnabled);
            // The folders the service gives are written into the settings file after the start, so
            // the test polls the file for the folder's id.
            CloudServiceFixture.WaitFor(() => File.ReadAllText(WebDriveStartup.SettingsFilePath).Contains(_folderId.ToString()));
            // The general folder's path in the settings must equal the cache path startWithAccount
            // computed from the account and folder ids.
            Assert.Equal(_folderPath, settingsController.GetSELiveFolderPath(WebDriveFolderTypes.General));
            Assert.False(ObjectFactory.GetInstance<ConnectionManager>().IsOffline);
        }

        [Fact]
        public void StartActivatesTheAccountOfItsCommandLine()
        {
            // This test does its own setup and never calls startWithAccount, so no client is
            // started.
            _account = _cloud.AddAccountWithTypist(out _email);
            // The e-mail is built from the account id so it is unique among the fixture's
            // accounts.
            string email = "new@" + _account.Id + ".test";
            Guid code = _cloud.Service.AddActivationCode(_account.Id, email, SpExec.WebDrive.Client.WebDriveServer.UserRole.Typist, false);
            var settings = new DSAPPSETTINGS();
            // Each call runs the command-line activation with an activation id, the subscription
            // and the password in /extra1, writing into the same settings object.
            Func<Guid, ActivationVM> activate = activationId => WebDriveStartup.activateFromCommandLine(settings,
                new CommandLineInfo(new[] { "/activateselive:" + activationId, "/subscription:" + _account.Id, "/extra1:secret9" }));

            // A code the service does not know is refused with the activation page's text.
            Assert.StartsWith(Resources.ErrorActivationIdNotFound, activate(Guid.NewGuid()).ErrorText[nameof(ActivationVM.ActivationId)]);
            // A refused code must leave the settings without any row.
            Assert.Equal(0, settings.APPSETTINGS.Rows.Count);

            Assert.True(activate(code).IsActivated);
            Assert.Equal(_account.Id, settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.SubscriptionId, -1));
            Assert.Equal(email, settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.AccountName, ""));
            // The password given in /extra1 is stored encrypted and decrypts back to "secret9".
            Assert.Equal("secret9", Encryption.I.DecryptString(settings.APPSETTINGS.GetSettingValue(WebDriveSettingIds.AccountPassword, "")));
            // With the activated e-mail and password, the service lists exactly one subscription
            // for the typist role.
            Assert.Single(ObjectFactory.GetInstance<AzureController>().GetAssociatedSubscriptionList(email, "secret9", (int)SpExec.WebDrive.Client.WebDriveServer.UserRole.Typist).AssociatedSubscriptions);
        }

        [Fact]
        public void FolderOnTheServiceIsSynchronizedIntoTheLocalCache()
        {
            startWithAccount();
            // A sound of three bytes with properties authored by Smith, added straight on the
            // service.
            _cloud.Service.AddDictation(_account.Id, _folderId, "memo.dss", new byte[] { 1, 2, 3 }, properties("Smith"));

            synchronize();

            // The properties are fetched; the sound waits until the dictation is opened.
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");
            Assert.Equal(properties("Smith"), File.ReadAllBytes(sSoundFile + ".xml"));
            Assert.False(File.Exists(sSoundFile));
            // The helper recognizes this state, a cloud dictation with only its properties file
            // present.
            Assert.True(new WebDriveHelper().IsDictationWebDrivenAndOnlyItsXmlExists(sSoundFile));
        }

        [Fact]
        public void DictationDeletedOnTheServiceIsDeletedLocallyAndAChangedSoundIsDropped()
        {
            startWithAccount();
            _cloud.Service.AddDictation(_account.Id, _folderId, "gone.dss", new byte[] { 1 }, properties("A"));
            _cloud.Service.AddDictation(_account.Id, _folderId, "kept.dss", new byte[] { 2 }, properties("B"));
            synchronize();
            string sKept = Path.Combine(_folderPath, "kept.dss");
            // Both sounds are written locally, as if the dictations had been opened.
            File.WriteAllBytes(sKept, new byte[] { 2 });
            File.WriteAllBytes(Path.Combine(_folderPath, "gone.dss"), new byte[] { 1 });

            // The dictation is removed from the service's list directly, with no client call.
            _account.Folders.Single(f => f.Id == _folderId).Dictations.Remove(onService("gone.dss"));
            // Changing the kept dictation's sound and properties on the service makes the local
            // sound out of date.
            onService("kept.dss").Sound = new byte[] { 3 };
            onService("kept.dss").Properties = properties("C");
            synchronize();

            Assert.False(File.Exists(Path.Combine(_folderPath, "gone.dss.xml")));
            Assert.False(File.Exists(Path.Combine(_folderPath, "gone.dss")));
            // The outdated local sound is dropped rather than overwritten; only the new properties
            // file is fetched.
            Assert.False(File.Exists(sKept));
            Assert.Equal(properties("C"), File.ReadAllBytes(sKept + ".xml"));
        }

        [Fact]
        public void QueuedDictationIsSentAndCheckedIn()
        {
            startWithAccount();
            // Checked out by the test's own typist, so the upload may check it back in.
            _cloud.Service.AddDictation(_account.Id, _folderId, "memo.dss", new byte[] { 1 }, properties("Smith")).CheckedOutBy = _email;
            synchronize();
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");
            // Local edits to both the sound and the properties; the assertions below expect
            // exactly these bytes on the service.
            File.WriteAllBytes(sSoundFile, new byte[] { 7, 7 });
            File.WriteAllBytes(sSoundFile + ".xml", properties("Jones"));

            WebDriveQueueUploader.I.Enqueue(sSoundFile);

            // Checking in clears CheckedOutBy, which marks the upload as done on the service.
            CloudServiceFixture.WaitFor(() => onService("memo.dss").CheckedOutBy == null);
            Assert.Equal(new byte[] { 7, 7 }, onService("memo.dss").Sound);
            Assert.Equal(properties("Jones"), onService("memo.dss").Properties);
            // Until the next synchronization the local copy is the service's, to be played only.
            CloudServiceFixture.WaitFor(() => WebDriveQueueUploader.I.Items.Single().State == UploadQueueItemState.Uploaded);
            // Dequeuing by the properties path also finds the item; once uploaded it reports
            // ExistsOnServer instead of removing it.
            Assert.Equal(DequeueResult.ExistsOnServer, WebDriveQueueUploader.I.DequeueDictationIfInQueue(sSoundFile + ".xml"));
            // The next synchronization removes uploaded items from the queue.
            synchronize();
            Assert.Empty(WebDriveQueueUploader.I.Items);
        }

        [Fact]
        public void DictationPastedIntoACloudFolderIsUploadedAndItsListShowsTheUploadState()
        {
            startWithAccount();
            synchronize();
            string source = Path.Combine(_dir, "memo.dss");
            File.WriteAllBytes(source, new byte[] { 5 });
            File.WriteAllBytes(source + ".xml", properties("A"));
            // The cloud folder's list, as its node in the folder tree reads it.
            DSFILELIST list = FolderDSManager.I.getDataSet(new FolderItem(_folderId.ToString(), FolderType.INBOX_FOLDER, _folderPath, "Cloud", true, false, true));
            // The paste is set up to handle .dss files before the clipboard is filled.
            CopyPasteController.I.Initialize(new[] { ".dss" });
            // The second argument keeps the data on the clipboard after the call returns.
            Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, new[] { source }), true);

            CopyPasteController.I.Paste(_folderPath);

            // Queued (or already further on): the row shows the queue's state at once.
            string sCopy = Path.Combine(_folderPath, "memo.dss");
            Assert.IsType<string>(list.DICTATION.FindByFILESPEC(sCopy)[DSFILELIST.DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE]);
            CloudServiceFixture.WaitFor(() => onService("memo.dss") != null && onService("memo.dss").Properties != null);
            Assert.Equal(new byte[] { 5 }, onService("memo.dss").Sound);
            // The row's state is the text "Uploaded" once the queue has sent the dictation.
            CloudServiceFixture.WaitFor(() => "Uploaded".Equals(list.DICTATION.FindByFILESPEC(sCopy)[DSFILELIST.DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE]));
            synchronize();
            // After synchronization the dictation is no longer in the queue, and the column holds
            // DBNull.
            Assert.Equal(DBNull.Value, list.DICTATION.FindByFILESPEC(sCopy)[DSFILELIST.DICTATIONDataTable.WL_WEBDRIVE_UPLOAD_STATE]);
            // Stops watching the folder, so its list is not updated after the test.
            FolderDSManager.I.removeWatchedFolder(_folderId.ToString());
        }

        [Fact]
        public void CheckOutThenFinishReturnsTheDictationToTheService()
        {
            startWithAccount();
            _cloud.Service.AddDictation(_account.Id, _folderId, "memo.dss", new byte[] { 1, 2, 3 }, properties("Smith"));
            synchronize();
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");

            // Transcribing fetches the sound, which until now existed only on the service.
            Assert.False(runOperation(sSoundFile, RecordOrTranscribeDictationType.TRANSCRIBE).IsAborted);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(sSoundFile));
            // Check-out must neither abort nor stop, and it marks the dictation as held by the
            // typist on the service.
            RecordOrTranscribeDictationThreadParam checkOut = runOperation(sSoundFile, RecordOrTranscribeDictationType.CheckOut);
            Assert.False(checkOut.IsAborted || checkOut.IsCheckOutStopped);
            Assert.Equal(_email, onService("memo.dss").CheckedOutBy);

            // The work on the dictation, then finished: it goes back through the upload queue.
            File.WriteAllBytes(sSoundFile, new byte[] { 1, 2, 3, 4 });
            File.WriteAllBytes(sSoundFile + ".xml", properties("Smith, typed"));
            // Finishing returns the dictation through the upload queue; the wait below ends when
            // the service shows it checked in.
            Assert.False(runOperation(sSoundFile, RecordOrTranscribeDictationType.FinishOrSuspend).IsAborted);

            CloudServiceFixture.WaitFor(() => onService("memo.dss").CheckedOutBy == null);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, onService("memo.dss").Sound);
            Assert.Equal(properties("Smith, typed"), onService("memo.dss").Properties);
        }

        [Fact]
        public void BackupCopiesEveryDictationOfTheFolder()
        {
            startWithAccount();
            _cloud.Service.AddDictation(_account.Id, _folderId, "a.dss", new byte[] { 1 }, properties("A"));
            _cloud.Service.AddDictation(_account.Id, _folderId, "b.dss", new byte[] { 2 }, properties("B"));
            synchronize();
            // Only a.dss is opened, so its sound is in the cache while b.dss has only its
            // properties file; the expected backup below follows from this.
            runOperation(Path.Combine(_folderPath, "a.dss"), RecordOrTranscribeDictationType.TRANSCRIBE);
            string sTarget = Path.Combine(_dir, "backup");
            Directory.CreateDirectory(sTarget);

            // The folder selected in the tree; in the folder dialog (Mono's: its tree goes from My Computer
            // down the file system) the target is chosen, and the result's message is closed (the backup's
            // progress window closes itself).
            using (new WorklistTestFolders())
            using (var tree = new DictationFoldersTree())
            {
                FolderTreeController.initialize(tree, new DictationFoldersTree());
                // The handler backs up the folder selected in the tree, found by the folder id as
                // its key.
                tree.SelectedNode = FolderTreeController.getNode(_folderId.ToString());
                // answerDialogs runs the handler and passes each form it opens to this callback
                // before closing it with the result set here.
                WorklistTestFolders.answerDialogs<Form>(FunctionalityHandlers.backupEntireWebDriveFolder, dialog =>
                {
                    // The progress window is left to close itself.
                    if (dialog is WebDriveProgressForm)
                        return;
                    // Only the folder picker has a TreeView among its controls; the result message
                    // has none and just gets OK.
                    TreeView folders = dialog.Controls.OfType<TreeView>().SingleOrDefault();
                    if (folders != null)
                    {
                        TreeNode node = folders.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
                        node.Expand();
                        // The node type's RealPath property is read by reflection to find the file
                        // system's root under My Computer.
                        node = node.Nodes.Cast<TreeNode>().Single(n => (string)n.GetType().GetProperty("RealPath").GetValue(n) == "/");
                        // The target path is walked one name at a time, expanding each node first;
                        // a target /a/b/backup goes a, then b, then backup.
                        foreach (string name in sTarget.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            node.Expand();
                            node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                        }
                        folders.SelectedNode = node;
                    }
                    dialog.DialogResult = DialogResult.OK;
                });
            }

            // Backup copies what the cache holds: both properties files and only the one sound
            // that was fetched.
            Assert.Equal(new[] { "a.dss", "a.dss.xml", "b.dss.xml" }, Directory.GetFiles(sTarget).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void TranscriptionServiceTakesDictationsAndGivesThemBack()
        {
            startWithAccount();
            _cloud.Service.AddDictation(_account.Id, _folderId, "memo.dss", new byte[] { 1 }, properties("A"));
            synchronize();
            string[] dictations = { Path.Combine(_folderPath, "memo.dss") };

            // Not in the account: the service refuses.
            Assert.ThrowsAny<System.ServiceModel.FaultException>(() => new WebDriveHelper().SendDictationsForTranscriptionService(dictations));
            Assert.Null(onService("memo.dss").CheckedOutBy);

            _account.TranscriptionSettings.IsTranscriptionServiceEnabled = true;
            new WebDriveHelper().SendDictationsForTranscriptionService(dictations);
            // Sending hands the dictation to the transcription service, which the service marks
            // with its holder name.
            Assert.Equal(CloudServiceStandIn.TranscriptionServiceHolder, onService("memo.dss").CheckedOutBy);
            // Recalling returns it and clears the holder.
            new WebDriveHelper().RecallDictationsFromTranscriptionService(dictations);
            Assert.Null(onService("memo.dss").CheckedOutBy);
        }

        [Fact]
        public void UploadTheServiceRefusesStaysInConflictAndKeepsTheLocalCopy()
        {
            startWithAccount();
            // Held by someone else, so the service will refuse this typist's upload.
            _cloud.Service.AddDictation(_account.Id, _folderId, "memo.dss", new byte[] { 1 }, properties("A")).CheckedOutBy = "other@x.test";
            synchronize();
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");
            // Only the properties change locally; the sound on the service stays as it was.
            File.WriteAllBytes(sSoundFile + ".xml", properties("mine"));

            WebDriveQueueUploader.I.Enqueue(sSoundFile);

            CloudServiceFixture.WaitFor(() => WebDriveQueueUploader.I.Items.Single().State == UploadQueueItemState.Conflict);
            // The item's error names whoever holds the dictation.
            Assert.Contains("other@x.test", WebDriveQueueUploader.I.Items.Single().Error);
            // An item in conflict stays in the queue and cannot be dequeued.
            Assert.Equal(DequeueResult.CannotDequeueIsInConflictState, WebDriveQueueUploader.I.DequeueDictationIfInQueue(sSoundFile));
            // Synchronization must neither overwrite the local properties nor change the service's
            // copy.
            synchronize();
            Assert.Equal(properties("mine"), File.ReadAllBytes(sSoundFile + ".xml"));
            Assert.Equal(properties("A"), onService("memo.dss").Properties);
        }

        [Fact]
        public void OfflineTheUploadWaitsAndGoesOnWhenTheServiceAnswersAgain()
        {
            startWithAccount();
            synchronize();
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");
            File.WriteAllBytes(sSoundFile, new byte[] { 5 });
            File.WriteAllBytes(sSoundFile + ".xml", properties("A"));
            var configuration = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>();
            // The broker address is kept and swapped for one the service cannot be reached at; the
            // clients are rebuilt so they use it.
            string sAddress = configuration.BrokerServiceAddress;
            configuration.BrokerServiceAddress = "http://127.0.0.1:1/SpeechLive/";
            ObjectFactory.GetInstance<AzureController>().ReinitializeSELiveServiceClients(_account.Id, CloudServiceFixture.Behavior(_account.Id, _email, "secret1"));
            try
            {
                synchronize();
                Assert.True(ObjectFactory.GetInstance<ConnectionManager>().IsOffline);

                WebDriveQueueUploader.I.Enqueue(sSoundFile);
                // The uploader stops with the item still in the queue, and the item stays Queued
                // while offline.
                CloudServiceFixture.WaitFor(() => !WebDriveQueueUploader.I.IsRunningAndHasItems);
                Assert.Equal(UploadQueueItemState.Queued, WebDriveQueueUploader.I.Items.Single().State);
            }
            finally
            {
                // Restored even if an assertion fails, so the synchronization below can reach the
                // service again.
                configuration.BrokerServiceAddress = sAddress;
            }

            synchronize();
            Assert.False(ObjectFactory.GetInstance<ConnectionManager>().IsOffline);
            // Back online, the queued dictation is sent without a new Enqueue.
            CloudServiceFixture.WaitFor(() => onService("memo.dss") != null);
        }

        [Fact]
        public void UploadCancelledInTheUploadQueuePanelIsNotSent()
        {
            startWithAccount();
            string sSoundFile = Path.Combine(_folderPath, "memo.dss");
            // No synchronization runs here, so the cache folder is created by the test.
            Directory.CreateDirectory(_folderPath);
            File.WriteAllBytes(sSoundFile, new byte[] { 5 });
            File.WriteAllBytes(sSoundFile + ".xml", properties("A"));
            var configuration = ObjectFactory.GetInstance<AzureControllerConfigurationHelper>();
            string sAddress = configuration.BrokerServiceAddress;
            // Offline, as in the test above, so the item stays queued for the panel to show; the
            // address is restored once the uploader has stopped.
            configuration.BrokerServiceAddress = "http://127.0.0.1:1/SpeechLive/";
            ObjectFactory.GetInstance<AzureController>().ReinitializeSELiveServiceClients(_account.Id, CloudServiceFixture.Behavior(_account.Id, _email, "secret1"));
            WebDriveQueueUploader.I.Enqueue(sSoundFile);
            CloudServiceFixture.WaitFor(() => !WebDriveQueueUploader.I.IsRunningAndHasItems);
            configuration.BrokerServiceAddress = sAddress;

            using (var form = new Form())
            {
                var panel = new UploadQueuePanel { Dock = DockStyle.Fill };
                int selections = 0;
                // Counts the panel's RowsSelected events.
                panel.RowsSelected += () => selections++;
                form.Controls.Add(panel);
                form.Show();
                // Pumps messages so the panel fills its list from the queue before it is read.
                Application.DoEvents();
                ListView list = panel.Controls.OfType<ListView>().Single();
                // The first row shows the file name and the queued state as "Waiting".
                Assert.Equal(new[] { "memo.dss", "Waiting" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                list.Items[0].Selected = true;
                Application.DoEvents();
                Assert.Equal(1, selections);
                // The panel's only button cancels the selected upload and removes its row.
                panel.Controls.OfType<Button>().Single().PerformClick();
                Application.DoEvents();
                Assert.Equal(0, list.Items.Count);
            }

            // The cancelled item leaves the queue; the service never gets it, and the local files
            // stay.
            Assert.Empty(WebDriveQueueUploader.I.Items);
            synchronize();
            Assert.Null(onService("memo.dss"));
            Assert.True(File.Exists(sSoundFile));
        }
    }
}
