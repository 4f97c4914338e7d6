// Tests of the worklist's settings (part 003 over 000): the user's settings file read and written
// through UserSettController, its default folders, and the local preferences file.
using System;
using System.IO;
using System.Linq;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Tests.Settings
{
    public class UserSettControllerTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "settingstests-" + Guid.NewGuid().ToString("N"));
        private readonly bool m_wasAuthor = AppType.I.IsAuthor;

        public UserSettControllerTests()
        {
            Directory.CreateDirectory(m_dir);
            AppType.I.IsAuthor = true;
        }

        public void Dispose()
        {
            AppType.I.IsAuthor = m_wasAuthor;
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private string SettingsFile => Path.Combine(m_dir, "UserSettings.xml");

        [Fact]
        public void SettingsSavedAreReadBackAfterARestart()
        {
            UserSettController.Initialize(SettingsFile);
            int changes = 0;
            DelUserSettingsChanged onChanged = e => changes++;
            UserSettController.UserSettingsChanged += onChanged;
            try
            {
                UserSettController.I.setBoolItemValue(SettingIDs.Notif_NotificationDisabled, true, false, false);
                UserSettController.I.setIntItemValue(SettingIDs.WL_AutoSendMinutes, 5, false);
                UserSettController.I.setStringItemValue(SettingIDs.User_DisplayedName, "Dr. Miller", false);
                FolderItem archive = UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER);
                archive.Visible = true;
                UserSettController.I.setFolderItem(archive);
                UserSettController.QuickAccess.WL_StartupNewUserWizard = false;
            }
            finally
            {
                UserSettController.UserSettingsChanged -= onChanged;
            }
            Assert.Equal(2, changes);

            UserSettController.Initialize(SettingsFile);

            Assert.True(UserSettController.I.getBoolItem(SettingIDs.Notif_NotificationDisabled).BoolValue);
            Assert.Equal(5, UserSettController.I.getIntItem(SettingIDs.WL_AutoSendMinutes).IntValue);
            Assert.Equal("Dr. Miller", UserSettController.QuickAccess.User_DisplayedName);
            Assert.True(UserSettController.I.getFolderItem(FolderType.AUTH_ARCHIVE_FOLDER).Visible);
            Assert.False(UserSettController.QuickAccess.WL_StartupNewUserWizard);
        }

        [Fact]
        public void ANewUserGetsTheFoldersOfTheRoleUnderTheDocuments()
        {
            UserSettController.Initialize(SettingsFile);

            FolderItem[] folders = UserSettController.I.getFolderItems();
            Assert.All(folders, f => Assert.Equal(SettingIDs.DefaultFoldersRoot, Path.GetDirectoryName(f.Path)));
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), SettingIDs.DefaultFoldersRoot);
            Assert.Equal(new[] { FolderType.INBOX_FOLDER, FolderType.AUTH_FINISH_FOLDER, FolderType.AUTH_SUSPENDED_FOLDER },
                folders.Where(f => f.Visible).Select(f => f.FolderType).ToArray());
            Assert.Equal(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Path, UserSettController.QuickAccess.USER_INBOX_PATH);
            Assert.Equal(UserSettController.I.getFolderItem(FolderType.TRAN_PENDING_FOLDER).Path,
                UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.TRAN_PENDING_FOLDER));
        }

        [Fact]
        public void ASettingLockedInTheFileStaysLockedWhenItIsWritten()
        {
            File.WriteAllText(SettingsFile,
                "<UserSettings><BoolSettingItem ID=\"Notif_ForAllDictations\" Locked=\"true\">False</BoolSettingItem></UserSettings>");
            UserSettController.Initialize(SettingsFile);
            Assert.True(UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations).Locked);

            UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForAllDictations, true, false, true);
            UserSettController.Initialize(SettingsFile);

            BoolSettingItem item = UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations);
            Assert.True(item.Locked);
            Assert.True(item.BoolValue);
            Assert.False(UserSettController.I.getBoolItem(SettingIDs.Notif_ForUrgentDictationsOnly).Locked);
        }

        [Fact]
        public void ASettingWithoutDefaultIsAbsentUntilItIsWritten()
        {
            UserSettController.Initialize(SettingsFile);
            Assert.Null(UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition));
            Assert.Equal(-1, UserSettController.I.getIntItem(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition).IntValue);

            UserSettController.I.setBoolItemValue(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition, true, false, true);
            UserSettController.Initialize(SettingsFile);

            Assert.True(UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition).BoolValue);
        }

        [Fact]
        public void TheFileBeingWorkedOnIsKeptForTheRecoveryUntilItIsCleared()
        {
            string file = Path.Combine(m_dir, "LocalPreferences.xml");
            new LocalPreferencesManager(file).storeLastFile(1, @"C:\Work\a.dss", @"C:\Inbox\a.dss");

            LastFileInfo info = new LocalPreferencesManager(file).loadLastFile(1);
            Assert.Equal(@"C:\Work\a.dss", info.WorkFileSpec);
            Assert.Equal(@"C:\Inbox\a.dss", info.OrigFileSpec);
            Assert.Null(new LocalPreferencesManager(file).loadLastFile(2));

            new LocalPreferencesManager(file).clearLastFile(1);
            Assert.Null(new LocalPreferencesManager(file).loadLastFile(1));
        }
    }
}
