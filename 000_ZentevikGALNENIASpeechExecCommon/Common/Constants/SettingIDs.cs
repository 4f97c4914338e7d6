/*
 * Declares one read-only SettingID per setting, each built from a key string equal to its field
 * name and a default. The defaults are bool, int or string literals, null, or paths and names
 * taken from the environment. The fields are grouped by area: paths, user and rules, worklist,
 * delivery, dictation, player and recorder, notifications and speech recognition. All values are
 * computed once, in declaration order, when the class is first used.
 */
using System;
using System.IO;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Common.Constants
{
    /// <summary>
    /// The user settings the worklist reads and writes, each with the value it has until the user
    /// changes it. The work folders default to a "SpeechExec" folder in the user's documents.
    /// </summary>
    public static partial class SettingIDs
    {
        /// <summary>The folder in the user's documents that holds the default work folders.</summary>
        public static readonly string DefaultFoldersRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SpeechExec");

        // Paths
        public static readonly SettingID User_TempPath = new SettingID("User_TempPath", Path.Combine(Path.GetTempPath(), "SpeechExec"));
        /// <summary>
        /// These rely on DefaultFoldersRoot being declared above them: static initializers run in
        /// textual order, and if it came later Path.Combine would get null and throw, so the class
        /// would fail to initialize. For a documents folder of D:\Docs, this default is
        /// D:\Docs\SpeechExec\Local work.
        /// </summary>
        public static readonly SettingID User_LocalWorkPath = new SettingID("User_LocalWorkPath", Path.Combine(DefaultFoldersRoot, "Local work"));
        public static readonly SettingID User_BackupPath = new SettingID("User_BackupPath", Path.Combine(DefaultFoldersRoot, "Backup"));
        public static readonly SettingID User_OutboxPath = new SettingID("User_OutboxPath", Path.Combine(DefaultFoldersRoot, "Outbox"));
        public static readonly SettingID User_SentItemsPath = new SettingID("User_SentItemsPath", Path.Combine(DefaultFoldersRoot, "Sent items"));

        // User and rules
        public static readonly SettingID User_DisplayedName = new SettingID("User_DisplayedName", "");
        /// <summary>
        /// The account name of the process, read once when the class is first used.
        /// </summary>
        public static readonly SettingID Rules_ActiveAuthorProfileName = new SettingID("Rules_ActiveAuthorProfileName", Environment.UserName);
        /// <summary>
        /// The subfolder option is off by default and its property ID list below starts empty.
        /// </summary>
        public static readonly SettingID Rules_CreateFinishSubfolderByDictPropertyEnabled = new SettingID("Rules_CreateFinishSubfolderByDictPropertyEnabled", false);
        /// <summary>Property IDs separated by ';'.</summary>
        public static readonly SettingID Rules_CreateFinishSubfolderByDictPropertyIDs = new SettingID("Rules_CreateFinishSubfolderByDictPropertyIDs", "");

        // Worklist
        public static readonly SettingID WL_AutoLogon = new SettingID("WL_AutoLogon", false);
        public static readonly SettingID WL_AutoResolveFilenameConflicts = new SettingID("WL_AutoResolveFilenameConflicts", false);
        /// <summary>
        /// Off by default; the interval beside it defaults to the integer 15.
        /// </summary>
        public static readonly SettingID WL_AutoSendEnabled = new SettingID("WL_AutoSendEnabled", false);
        public static readonly SettingID WL_AutoSendMinutes = new SettingID("WL_AutoSendMinutes", 15);
        public static readonly SettingID WL_Archive_DecryptEncryptedDocument = new SettingID("WL_Archive_DecryptEncryptedDocument", false);
        public static readonly SettingID WL_CloseAppWhenClickingX = new SettingID("WL_CloseAppWhenClickingX", false);
        /// <summary>
        /// Dial-up is off by default with no profile name, yet the confirmation flags below already
        /// have defaults: true before connecting, false before disconnecting.
        /// </summary>
        public static readonly SettingID WL_DialUpUseDialUp = new SettingID("WL_DialUpUseDialUp", false);
        public static readonly SettingID WL_DialUpProfileName = new SettingID("WL_DialUpProfileName", "");
        public static readonly SettingID WL_DialUpConfirmBeforeConnecting = new SettingID("WL_DialUpConfirmBeforeConnecting", true);
        public static readonly SettingID WL_DialUpConfirmBeforeDisconnecting = new SettingID("WL_DialUpConfirmBeforeDisconnecting", false);
        /// <summary>
        /// An empty string as default for the stored column order.
        /// </summary>
        public static readonly SettingID WL_DictationListColumnsOrder = new SettingID("WL_DictationListColumnsOrder", "");
        public static readonly SettingID WL_DisplayArchiveFolderVisibilityWarning = new SettingID("WL_DisplayArchiveFolderVisibilityWarning", true);
        public static readonly SettingID WL_DoNotShowRecoveryLicenseInfoAgain = new SettingID("WL_DoNotShowRecoveryLicenseInfoAgain", false);
        /// <summary>
        /// Product key and product type both default to empty strings.
        /// </summary>
        public static readonly SettingID WL_ProductKey = new SettingID("WL_ProductKey", "");
        public static readonly SettingID WL_ProductType = new SettingID("WL_ProductType", "");
        public static readonly SettingID WL_ProhibitToModifyAllFile = new SettingID("WL_ProhibitToModifyAllFile", false);
        /// <summary>
        /// Both of these startup flags default to false, while the new user wizard below defaults
        /// to true.
        /// </summary>
        public static readonly SettingID WL_StartupAutomaticallyCreateNewDictation = new SettingID("WL_StartupAutomaticallyCreateNewDictation", false);
        public static readonly SettingID WL_StartupHiddenMode = new SettingID("WL_StartupHiddenMode", false);
        public static readonly SettingID WL_StartupNewUserWizard = new SettingID("WL_StartupNewUserWizard", true);
        public static readonly SettingID WL_ToolbarDisplayToolbarItemText = new SettingID("WL_ToolbarDisplayToolbarItemText", true);
        /// <summary>Base64 of the toolbar layout, one per product level; empty until first read.</summary>
        public static readonly SettingID WL_ToolbarItemsVisibilityStandard = new SettingID("WL_ToolbarItemsVisibilityStandard", "");
        /// <summary>
        /// The Pro and Enterprise layouts share the Standard layout's empty default.
        /// </summary>
        public static readonly SettingID WL_ToolbarItemsVisibilityPro = new SettingID("WL_ToolbarItemsVisibilityPro", "");
        public static readonly SettingID WL_ToolbarItemsVisibilityEnterprise = new SettingID("WL_ToolbarItemsVisibilityEnterprise", "");

        // Delivery: the profile collections are files named after their setting beside the settings file
        public static readonly SettingID WL_EMailProfiles = new SettingID("WL_EMailProfiles", null);
        /// <summary>
        /// Unlike the profile ID settings below, which default to empty strings, both profile
        /// collections default to null.
        /// </summary>
        public static readonly SettingID WL_FTPProfiles = new SettingID("WL_FTPProfiles", null);
        public static readonly SettingID WL_FTPActiveProfileID = new SettingID("WL_FTPActiveProfileID", "");
        /// <summary>
        /// E-mail delivery is off by default, and each active mail profile ID starts as an empty
        /// string.
        /// </summary>
        public static readonly SettingID ManDel_EMailEnabled = new SettingID("ManDel_EMailEnabled", false);
        public static readonly SettingID ManDel_ActiveMailProfileID = new SettingID("ManDel_ActiveMailProfileID", "");
        public static readonly SettingID DPM_ActiveMailProfileIDAfterDownload = new SettingID("DPM_ActiveMailProfileIDAfterDownload", "");
        public static readonly SettingID Dict_ActiveMailProfileIDWhenDictFinished = new SettingID("Dict_ActiveMailProfileIDWhenDictFinished", "");
        public static readonly SettingID Del_EmailUseQuickSend = new SettingID("Del_EmailUseQuickSend", false);
        // The active FTP profiles after a device download and when a dictation is finished
        public static readonly SettingID DPM_ActiveFTPProfileIDAfterDownload = new SettingID("DPM_ActiveFTPProfileIDAfterDownload", "");
        /// <summary>
        /// Same empty default as the FTP profile ID used after a device download.
        /// </summary>
        public static readonly SettingID Dict_ActiveFTPProfileIDWhenDictFinished = new SettingID("Dict_ActiveFTPProfileIDWhenDictFinished", "");

        // Dictation
        public static readonly SettingID Dict_BackupWhenDictFinished = new SettingID("Dict_BackupWhenDictFinished", false);
        /// <summary>Property IDs separated by ';'; empty for none.</summary>
        public static readonly SettingID Dict_DictPropsOrder = new SettingID("Dict_DictPropsOrder", "");
        /// <summary>Property IDs separated by ';'; empty for none.</summary>
        public static readonly SettingID Dict_HiddenDictPropIDs = new SettingID("Dict_HiddenDictPropIDs", "");
        /// <summary>
        /// All of these dictation dialog and move options default to false.
        /// </summary>
        public static readonly SettingID Dict_MoveSuspDictToDictSuspFolder = new SettingID("Dict_MoveSuspDictToDictSuspFolder", false);
        public static readonly SettingID Dict_DispDictPropDialogBeforeNewDictAuth = new SettingID("Dict_DispDictPropDialogBeforeNewDictAuth", false);
        public static readonly SettingID Dict_DispDictPropDialogBeforeEditDictAuth = new SettingID("Dict_DispDictPropDialogBeforeEditDictAuth", false);
        public static readonly SettingID Dict_DispDictPropDialogWhenSuspendDictAuth = new SettingID("Dict_DispDictPropDialogWhenSuspendDictAuth", false);
        public static readonly SettingID Dict_DispDictPropDialogWhenFinishDictAuth = new SettingID("Dict_DispDictPropDialogWhenFinishDictAuth", false);
        /// <summary>
        /// Defaults to true, so the warning is shown until the setting is changed.
        /// </summary>
        public static readonly SettingID DisplayM4aRecordingNotSupportedWarning = new SettingID("DisplayM4aRecordingNotSupportedWarning", true);
        /// <summary>
        /// Automatic conversion on open and on finish are both off by default.
        /// </summary>
        public static readonly SettingID AutoConv_AtOpenAutoConvEnabled = new SettingID("AutoConv_AtOpenAutoConvEnabled", false);
        public static readonly SettingID AutoConv_AtFinishAutoConvEnabled = new SettingID("AutoConv_AtFinishAutoConvEnabled", false);
        /// <summary>
        /// This flag defaults to true, unlike most flags in this group.
        /// </summary>
        public static readonly SettingID BarCode_DoNothingWithScannedBarcode = new SettingID("BarCode_DoNothingWithScannedBarcode", true);
        /// <summary>Keep the user-edited properties of the last finished dictation.</summary>
        public static readonly SettingID Dict_StoreEditableProperties = new SettingID("Dict_StoreEditableProperties", false);

        // Player / recorder
        public static readonly SettingID PR_PlayerAlwaysOnTop = new SettingID("PR_PlayerAlwaysOnTop", false);
        /// <summary>
        /// Off by default.
        /// </summary>
        public static readonly SettingID PR_UseTempPathForDictationEnabled = new SettingID("PR_UseTempPathForDictationEnabled", false);

        // Notifications
        public static readonly SettingID Notif_AutoCloseNotificationEnabled = new SettingID("Notif_AutoCloseNotificationEnabled", true);
        /// <summary>
        /// The integer 10 is the default, next to an enabled flag that defaults to true.
        /// </summary>
        public static readonly SettingID Notif_AutoCloseNotificationSeconds = new SettingID("Notif_AutoCloseNotificationSeconds", 10);
        /// <summary>
        /// The two defaults complement each other: true for all dictations, false for urgent only.
        /// </summary>
        public static readonly SettingID Notif_ForAllDictations = new SettingID("Notif_ForAllDictations", true);
        public static readonly SettingID Notif_ForUrgentDictationsOnly = new SettingID("Notif_ForUrgentDictationsOnly", false);
        /// <summary>
        /// Both of these notification flags default to false.
        /// </summary>
        public static readonly SettingID Notif_NotificationDisabled = new SettingID("Notif_NotificationDisabled", false);
        public static readonly SettingID Notif_ReminderEnabled = new SettingID("Notif_ReminderEnabled", false);

        // Speech recognition: -1 = not chosen yet; the old bool setting has no default
        public static readonly SettingID SR_DragonProfileSelectionModeForOfflineRecognition = new SettingID("SR_DragonProfileSelectionModeForOfflineRecognition", -1);
        /// <summary>
        /// Null default, unlike the -1 default of the selection mode above.
        /// </summary>
        public static readonly SettingID SR_UseSpecificDragonProfileForOfflineRecognition = new SettingID("SR_UseSpecificDragonProfileForOfflineRecognition", null);
    }
}
