// Tests of the worklist's settings (part 003 over 000): the user's settings file read and written
// through UserSettController, and its default folders.
using System;
using System.IO;
using System.Linq;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Tests.Settings
{
    /// <summary>
    /// Each test gets its own temp folder for the settings file, and the process-wide
    /// AppType.I.IsAuthor flag is set to true for the test and restored in Dispose.
    /// </summary>
    public class UserSettControllerTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "settingstests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A field initializer runs before the constructor body sets the flag, so this holds the
        /// earlier value for Dispose to put back.
        /// </summary>
        private readonly bool m_wasAuthor = AppType.I.IsAuthor;

        public UserSettControllerTests()
        {
            Directory.CreateDirectory(m_dir);
            AppType.I.IsAuthor = true;
        }

        public void Dispose()
        {
            AppType.I.IsAuthor = m_wasAuthor;
            // A failure to delete the temp folder is ignored so that it does not replace the
            // test's own result.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private string SettingsFile => Path.Combine(m_dir, "UserSettings.xml");

        [Fact]
        public void ANewUserGetsTheFoldersOfTheRoleUnderTheDocuments()
        {
            // The test's folder is still empty, so no settings file exists when Initialize reads
            // this path.
            UserSettController.Initialize(SettingsFile);

            FolderItem[] folders = UserSettController.I.getFolderItems();
            // Each default folder sits directly under SettingIDs.DefaultFoldersRoot and must
            // already exist on disk after Initialize.
            Assert.All(folders, f => Assert.Equal(SettingIDs.DefaultFoldersRoot, Path.GetDirectoryName(f.Path)));
            Assert.All(folders, f => Assert.True(Directory.Exists(f.Path), f.Path));
            Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), SettingIDs.DefaultFoldersRoot);
            // With the author role set in the constructor, only the inbox, finished and suspended
            // folders are visible, and in this order.
            Assert.Equal(new[] { FolderType.INBOX_FOLDER, FolderType.AUTH_FINISH_FOLDER, FolderType.AUTH_SUSPENDED_FOLDER },
                folders.Where(f => f.Visible).Select(f => f.FolderType).ToArray());
            // The QuickAccess paths must agree with the folder items they stand for.
            Assert.Equal(UserSettController.I.getFolderItem(FolderType.INBOX_FOLDER).Path, UserSettController.QuickAccess.USER_INBOX_PATH);
            Assert.Equal(UserSettController.I.getFolderItem(FolderType.TRAN_PENDING_FOLDER).Path,
                UserSettController.QuickAccess.GetLocalFolderPathForType(FolderType.TRAN_PENDING_FOLDER));
        }

        [Fact]
        public void ASettingLockedInTheFileStaysLockedWhenItIsWritten()
        {
            // The file holds only this one setting, locked; every other setting has to come from
            // the defaults.
            File.WriteAllText(SettingsFile,
                "<UserSettings><BoolSettingItem ID=\"Notif_ForAllDictations\" Locked=\"true\">False</BoolSettingItem></UserSettings>");
            UserSettController.Initialize(SettingsFile);
            Assert.True(UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations).Locked);

            // Writes a new value; initializing again from the same file shows what was actually
            // saved.
            UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForAllDictations, true, false, true);
            UserSettController.Initialize(SettingsFile);

            BoolSettingItem item = UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations);
            // Both the lock and the new value survive the write, while a setting that was absent
            // from the file stays unlocked.
            Assert.True(item.Locked);
            Assert.True(item.BoolValue);
            Assert.False(UserSettController.I.getBoolItem(SettingIDs.Notif_ForUrgentDictationsOnly).Locked);
        }

        [Fact]
        public void ASettingWithoutDefaultIsAbsentUntilItIsWritten()
        {
            UserSettController.Initialize(SettingsFile);
            // A bool setting without a default is not created and reads as null, while the int
            // setting beside it has a default of -1.
            Assert.Null(UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition));
            Assert.Equal(-1, UserSettController.I.getIntItem(SettingIDs.SR_DragonProfileSelectionModeForOfflineRecognition).IntValue);

            UserSettController.I.setBoolItemValue(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition, true, false, true);
            // After the write and a reread from the file, the item exists and holds the written
            // value.
            UserSettController.Initialize(SettingsFile);

            Assert.True(UserSettController.I.getBoolItem(SettingIDs.SR_UseSpecificDragonProfileForOfflineRecognition).BoolValue);
        }
    }
}
