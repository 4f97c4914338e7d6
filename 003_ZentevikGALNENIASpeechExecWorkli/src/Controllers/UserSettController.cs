using System;
using System.IO;
using System.Linq;
using SpExec.Common.Profiles;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.Common.UserSettings;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    public delegate void DelUserSettingsChanged(UserSettingsChangedEventArgs e);

    /// <summary>Passed when the user's settings have been saved.</summary>
    public partial class UserSettingsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The user's settings for the worklist: typed reads and writes by SettingID, the worklist's
    /// folders, and the file they are kept in (UserSettings.xml in the user's roaming application
    /// data unless Initialize is given another). I stays null until Initialize, which the start
    /// calls after AppType.I.IsAuthor is set, because a new file gets the folders of that role.
    /// </summary>
    public partial class UserSettController
    {
        public static UserSettController I { get; private set; }

        public static UserSettQuickAccess QuickAccess { get; } = new UserSettQuickAccess();

        /// <summary>Raised after each save.</summary>
        public static event DelUserSettingsChanged UserSettingsChanged;

        public static string DefaultSettingsFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "Zentevik", "SpeechExec", "UserSettings.xml");
            }
        }

        /// <summary>Reads the user's settings; a file without folders gets the default folders, which are created.</summary>
        public static void Initialize(string settingsFile = null)
        {
            Trace.LogEnter("UserSettController", "Initialize", "{0}", settingsFile);

            UserSettController settings = new UserSettController(settingsFile ?? DefaultSettingsFile);
            settings.SettingsObject.load(settings.SettingsFile);
            if (settings.getFolderItems().Length == 0)
            {
                foreach (FolderItem folder in defaultFolders())
                {
                    Directory.CreateDirectory(folder.Path);
                    settings.SettingsObject.setItem(folder);
                }
            }
            I = settings;
        }

        private UserSettController(string settingsFile)
        {
            SettingsFile = settingsFile;
        }

        public string SettingsFile { get; }

        public UserSettings SettingsObject { get; } = new UserSettings();

        /// <summary>The product type the licence was activated for; empty until then.</summary>
        public string CurrentProductType
        {
            get { return getStringItem(SettingIDs.WL_ProductType).Value; }
        }

        /// <summary>The item, or null for a setting that has neither a stored value nor a default.</summary>
        public BoolSettingItem getBoolItem(SettingID id)
        {
            return SettingsObject.getItem(id, RoleInfo.UserRoleAsInt) as BoolSettingItem;
        }

        public IntSettingItem getIntItem(SettingID id)
        {
            return SettingsObject.getItem(id, RoleInfo.UserRoleAsInt) as IntSettingItem;
        }

        public StringSettingItem getStringItem(SettingID id)
        {
            return SettingsObject.getItem(id, RoleInfo.UserRoleAsInt) as StringSettingItem;
        }

        /// <summary>
        /// Stores the value; bRaiseEvent raises UserSettingsChanged without saving, bSave saves
        /// (which raises it too).
        /// </summary>
        public void setBoolItemValue(SettingID id, bool value, bool bRaiseEvent, bool bSave)
        {
            SettingsObject.setItem(id, value);
            if (bSave)
                save();
            else if (bRaiseEvent)
                UserSettingsChanged?.Invoke(new UserSettingsChangedEventArgs());
        }

        public void setIntItemValue(SettingID id, int value, bool bSave)
        {
            SettingsObject.setItem(id, value);
            if (bSave)
                save();
        }

        public void setStringItemValue(SettingID id, string value, bool bSave)
        {
            SettingsObject.setItem(id, value);
            if (bSave)
                save();
        }

        /// <summary>The first folder of the type; null when there is none.</summary>
        public FolderItem getFolderItem(FolderType folderType)
        {
            return getFolderItems(folderType).FirstOrDefault();
        }

        /// <summary>All folders of the worklist, the hidden ones too.</summary>
        public FolderItem[] getFolderItems()
        {
            return SettingsObject.getItems<FolderItem>();
        }

        public FolderItem[] getFolderItems(FolderType folderType)
        {
            return getFolderItems().Where(f => f.FolderType == folderType).ToArray();
        }

        /// <summary>Stores the folder (replacing the one with its ID) and saves.</summary>
        public void setFolderItem(FolderItem folderItem)
        {
            SettingsObject.setItem(folderItem);
            save();
        }

        public HotkeySettingItem[] getAllHotkeyItems()
        {
            return SettingsObject.getItems<HotkeySettingItem>();
        }

        /// <summary>
        /// The delivery profiles kept under the setting: the file named after it beside the
        /// settings file; empty while there is none.
        /// </summary>
        public ProfileCollection getProfileColl(SettingID id)
        {
            return ProfileCollection.Load(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(SettingsFile)), id.Name + ".xml"));
        }

        /// <summary>Writes the settings file and raises UserSettingsChanged.</summary>
        public void save()
        {
            Trace.LogEnter("UserSettController", "save");

            SettingsObject.save(SettingsFile);
            UserSettingsChanged?.Invoke(new UserSettingsChangedEventArgs());
        }

        /// <summary>
        /// The worklist's folders under the user's documents. The tree shows the inbox and the
        /// folders of the user's role; the archives stay hidden until the user shows them.
        /// </summary>
        private static FolderItem[] defaultFolders()
        {
            bool author = RoleInfo.IsAuthor;
            return new[]
            {
                defaultFolder(FolderType.INBOX_FOLDER, "Inbox", true),
                defaultFolder(FolderType.AUTH_FINISH_FOLDER, "Finished dictations", author),
                defaultFolder(FolderType.AUTH_SUSPENDED_FOLDER, "Suspended dictations", author),
                defaultFolder(FolderType.AUTH_ARCHIVE_FOLDER, "Dictation archive", false),
                defaultFolder(FolderType.TRAN_PENDING_FOLDER, "Dictations to transcribe", !author),
                defaultFolder(FolderType.TRAN_SUSPENDED_FOLDER, "Suspended transcriptions", !author),
                defaultFolder(FolderType.TRANSCRIBE_FINISHED_FOLDER, "Finished transcriptions", !author),
                defaultFolder(FolderType.TRAN_ARCHIVE_FOLDER, "Transcription archive", false)
            };
        }

        private static FolderItem defaultFolder(FolderType folderType, string name, bool visible)
        {
            return new FolderItem(folderType.ToString(), folderType, Path.Combine(SettingIDs.DefaultFoldersRoot, name), name, visible, false, true);
        }
    }
}
