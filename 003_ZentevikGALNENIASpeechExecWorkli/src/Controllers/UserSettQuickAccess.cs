/*
 * Exposes the user settings the worklist reads most often as typed properties. Each getter asks
 * UserSettController.I again on every access, and nothing is cached here. Three private helpers
 * turn a setting ID into a bool (flag), a string (text) or a ';'-separated array (list). The
 * folder paths for the inbox and the suspended folders come from folder items looked up by
 * FolderType, not from string settings. The few writable properties store through setFlag, or
 * through the controller's string setter for the product key.
 */
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The settings the worklist reads most, as properties of UserSettController.I (which must be
    /// initialized). Writing one stores it and saves at once.
    /// </summary>
    public partial class UserSettQuickAccess
    {
        // Paths
        public string USER_TEMP_PATH { get { return text(SettingIDs.User_TempPath); } }
        public string USER_LOCALWORK_PATH { get { return text(SettingIDs.User_LocalWorkPath); } }
        public string USER_BACKUP_PATH { get { return text(SettingIDs.User_BackupPath); } }
        public string USER_OUTBOX_PATH { get { return text(SettingIDs.User_OutboxPath); } }
        public string USER_SENT_FOLDER_PATH { get { return text(SettingIDs.User_SentItemsPath); } }
        /// <summary>
        /// This path comes from the first folder item of the type, so it is "" rather than null
        /// when no such folder exists.
        /// </summary>
        public string USER_INBOX_PATH { get { return GetLocalFolderPathForType(FolderType.INBOX_FOLDER); } }
        public string AUTH_SUSPENDED_FOLDER_PATH { get { return GetLocalFolderPathForType(FolderType.AUTH_SUSPENDED_FOLDER); } }
        public string TRAN_SUSPENDED_FOLDER_PATH { get { return GetLocalFolderPathForType(FolderType.TRAN_SUSPENDED_FOLDER); } }

        // User and rules
        public string User_DisplayedName { get { return text(SettingIDs.User_DisplayedName); } }
        public string Rules_ActiveAuthorProfileName { get { return text(SettingIDs.Rules_ActiveAuthorProfileName); } }
        public bool Rules_CreateFinishSubfolderByDictPropertyEnabled { get { return flag(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyEnabled); } }
        /// <summary>
        /// The other list-valued properties pass on the null that list returns for an empty
        /// setting. This one maps it to an empty array, so callers can enumerate the result
        /// directly.
        /// </summary>
        public string[] Rules_CreateFinishSubfolderByDictPropertyIDs { get { return list(SettingIDs.Rules_CreateFinishSubfolderByDictPropertyIDs) ?? new string[0]; } }

        // Worklist
        public bool WL_AutoResolveFilenameConflicts { get { return flag(SettingIDs.WL_AutoResolveFilenameConflicts); } }
        public bool WL_AutoSendEnabled { get { return flag(SettingIDs.WL_AutoSendEnabled); } }
        public bool WL_Archive_DecryptEncryptedDocument { get { return flag(SettingIDs.WL_Archive_DecryptEncryptedDocument); } }
        public bool WL_CloseAppWhenClickingX { get { return flag(SettingIDs.WL_CloseAppWhenClickingX); } }
        public bool WL_DialUpUseDialUp { get { return flag(SettingIDs.WL_DialUpUseDialUp); } }
        public string WL_DialUpProfileName { get { return text(SettingIDs.WL_DialUpProfileName); } }
        public bool WL_DialUpConfirmBeforeConnecting { get { return flag(SettingIDs.WL_DialUpConfirmBeforeConnecting); } }
        public bool WL_DialUpConfirmBeforeDisconnecting { get { return flag(SettingIDs.WL_DialUpConfirmBeforeDisconnecting); } }
        public bool WL_ProhibitToModifyAllFile { get { return flag(SettingIDs.WL_ProhibitToModifyAllFile); } }
        public bool WL_StartupAutomaticallyCreateNewDictation { get { return flag(SettingIDs.WL_StartupAutomaticallyCreateNewDictation); } }
        public bool WL_StartupHiddenMode { get { return flag(SettingIDs.WL_StartupHiddenMode); } }
        public bool WL_ToolbarDisplayToolbarItemText { get { return flag(SettingIDs.WL_ToolbarDisplayToolbarItemText); } }

        /// <summary>
        /// Like the other writable flags below, the setter goes through setFlag, so every bool
        /// setting is stored with the same fixed arguments.
        /// </summary>
        public bool WL_AutoLogon
        {
            get { return flag(SettingIDs.WL_AutoLogon); }
            set { setFlag(SettingIDs.WL_AutoLogon, value); }
        }

        public string WL_ProductKey
        {
            get { return text(SettingIDs.WL_ProductKey); }
            // There is no string counterpart of setFlag, so this calls the controller's string
            // setter directly with its own trailing argument.
            set { UserSettController.I.setStringItemValue(SettingIDs.WL_ProductKey, value, true); }
        }

        public bool WL_DisplayArchiveFolderVisibilityWarning
        {
            get { return flag(SettingIDs.WL_DisplayArchiveFolderVisibilityWarning); }
            set { setFlag(SettingIDs.WL_DisplayArchiveFolderVisibilityWarning, value); }
        }

        public bool WL_DoNotShowRecoveryLicenseInfoAgain
        {
            get { return flag(SettingIDs.WL_DoNotShowRecoveryLicenseInfoAgain); }
            set { setFlag(SettingIDs.WL_DoNotShowRecoveryLicenseInfoAgain, value); }
        }

        public bool WL_StartupNewUserWizard
        {
            get { return flag(SettingIDs.WL_StartupNewUserWizard); }
            set { setFlag(SettingIDs.WL_StartupNewUserWizard, value); }
        }

        // Delivery
        public bool ManDel_EMailEnabled { get { return flag(SettingIDs.ManDel_EMailEnabled); } }
        public bool Del_EmailUseQuickSend { get { return flag(SettingIDs.Del_EmailUseQuickSend); } }

        // Dictation
        public bool Dict_BackupWhenDictFinished { get { return flag(SettingIDs.Dict_BackupWhenDictFinished); } }
        /// <summary>
        /// This is null, not an empty array, when the setting is empty, so callers must check it
        /// before enumerating. The same holds for Dict_HiddenDictPropIDs.
        /// </summary>
        public string[] Dict_DictPropsOrder { get { return list(SettingIDs.Dict_DictPropsOrder); } }
        public string[] Dict_HiddenDictPropIDs { get { return list(SettingIDs.Dict_HiddenDictPropIDs); } }
        public bool Dict_MoveSuspDictToDictSuspFolder { get { return flag(SettingIDs.Dict_MoveSuspDictToDictSuspFolder); } }
        public bool AutoConv_AtOpenAutoConvEnabled { get { return flag(SettingIDs.AutoConv_AtOpenAutoConvEnabled); } }
        public bool AutoConv_AtFinishAutoConvEnabled { get { return flag(SettingIDs.AutoConv_AtFinishAutoConvEnabled); } }
        public bool BarCode_DoNothingWithScannedBarcode { get { return flag(SettingIDs.BarCode_DoNothingWithScannedBarcode); } }

        public bool DisplayM4aRecordingNotSupportedWarning
        {
            get { return flag(SettingIDs.DisplayM4aRecordingNotSupportedWarning); }
            set { setFlag(SettingIDs.DisplayM4aRecordingNotSupportedWarning, value); }
        }

        // Player / recorder
        public bool PR_PlayerAlwaysOnTop { get { return flag(SettingIDs.PR_PlayerAlwaysOnTop); } }
        public bool PR_UseTempPathForDictationEnabled { get { return flag(SettingIDs.PR_UseTempPathForDictationEnabled); } }

        /// <summary>The path of the first local folder of the type; "" when there is none.</summary>
        public string GetLocalFolderPathForType(FolderType folderType)
        {
            // The null-conditional covers a missing folder item, and ?? turns both a missing item
            // and a null Path into "".
            return UserSettController.I.getFolderItem(folderType)?.Path ?? "";
        }

        /// <summary>
        /// The folder a dictation goes to when it reaches the folder type. The worklist keeps one
        /// local folder per type (cloud dictations are finished through the cloud service), so it
        /// is that folder for every dictation.
        /// </summary>
        public string GetAppropriateFolderPathForDictation(string dictFileSpec, FolderType folderType)
        {
            // dictFileSpec is ignored, so every dictation gets the same local folder for a given
            // folder type.
            return GetLocalFolderPathForType(folderType);
        }

        private static bool flag(SettingID id)
        {
            // The controller is read afresh on each call, so a change made elsewhere shows on the
            // next property read.
            return UserSettController.I.getBoolItem(id).BoolValue;
        }

        private static void setFlag(SettingID id, bool value)
        {
            UserSettController.I.setBoolItemValue(id, value, false, true);
        }

        private static string text(SettingID id)
        {
            // The string comes back as the controller holds it; nothing here replaces null with
            // "".
            return UserSettController.I.getStringItem(id).Value;
        }

        /// <summary>A list kept as IDs separated by ';'; null when it is empty.</summary>
        private static string[] list(SettingID id)
        {
            string value = text(id);
            // For example, "A;B" gives ["A","B"], and "A;" gives ["A",""] because Split keeps
            // empty entries. An empty setting gives null, not [""].
            return value == "" ? null : value.Split(';');
        }
    }
}
