/*
 * Gives the worklist's code typed access to its localized texts. Each static string property looks
 * up the resource whose key is the property's own name, through one ResourceManager created on
 * first use, in the culture held by Culture. The manager and Culture are the only state; both are
 * static and shared by every reader. The properties cache nothing themselves, so each read is a
 * fresh lookup and a change of Culture shows on the next read. No call order is needed, since the
 * manager is built when it is first asked for.
 */
using System.Globalization;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Resources
{
    /// <summary>
    /// The worklist's texts, from WLStrings.resx.
    /// </summary>
    public static partial class WLStrings
    {
        /// <summary>
        /// Backing field of ResourceManager. It is null until that property is first read, and from
        /// then on it holds the manager that every text lookup goes through.
        /// </summary>
        private static ResourceManager s_resourceManager;

        /// <summary>
        /// Every text property below reads this property rather than the field, so the manager
        /// exists before the first lookup, whichever text is read first.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            // The Type constructor takes the base name from the type's full name,
            // Zentevik.GALNENIA.SpeechExec.Worklist.Resources.WLStrings, and searches that type's
            // assembly and its satellite assemblies, so the compiled resources must carry that
            // name. The ?? assignment creates the manager on the first read and returns the stored
            // one on later reads; the check takes no lock.
            get { return s_resourceManager ?? (s_resourceManager = new ResourceManager(typeof(WLStrings))); }
        }

        /// <summary>
        /// Null unless set. With null, ResourceManager.GetString uses the calling thread's
        /// CurrentUICulture, so each thread may get texts in its own UI language; once this is set,
        /// every thread gets this culture. A key missing in the chosen culture falls back through
        /// its parent cultures to the neutral resources.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property is computed on every read. nameof turns the property's name into the key,
        /// so reading AUTO_DISMISS_EXITING_IN_X_SECONDS asks for the key
        /// "AUTO_DISMISS_EXITING_IN_X_SECONDS" in Culture. Renaming a property therefore changes
        /// the key it looks up, and the resource entry must be renamed with it. GetString returns
        /// null for a key that is absent from every fallback culture.
        /// </summary>
        public static string AUTO_DISMISS_EXITING_IN_X_SECONDS => ResourceManager.GetString(nameof(AUTO_DISMISS_EXITING_IN_X_SECONDS), Culture);
        public static string BACKUP_WEBDRIVE_FOLDER_COMPLETED => ResourceManager.GetString(nameof(BACKUP_WEBDRIVE_FOLDER_COMPLETED), Culture);
        public static string BACKUP_WEBDRIVE_FOLDER_NO_DICTATIONS => ResourceManager.GetString(nameof(BACKUP_WEBDRIVE_FOLDER_NO_DICTATIONS), Culture);
        public static string BACKUP_WEBDRIVE_FOLDER_RESULT => ResourceManager.GetString(nameof(BACKUP_WEBDRIVE_FOLDER_RESULT), Culture);
        public static string BACKUP_WEBDRIVE_FOLDER_SELECT_TARGET => ResourceManager.GetString(nameof(BACKUP_WEBDRIVE_FOLDER_SELECT_TARGET), Culture);
        public static string BUTTON_CAPTION_DOWNLOAD_LICENSE => ResourceManager.GetString(nameof(BUTTON_CAPTION_DOWNLOAD_LICENSE), Culture);
        public static string BUTTON_CAPTION_RETRY => ResourceManager.GetString(nameof(BUTTON_CAPTION_RETRY), Culture);
        /// <summary>
        /// The prefixes of the names group the texts for the reader only; no code here depends on
        /// them, and each property stands on its own.
        /// </summary>
        public static string DBCOL_NAME_WL_FILENAME => ResourceManager.GetString(nameof(DBCOL_NAME_WL_FILENAME), Culture);
        public static string DELIVERY_EXTENDED_MAPI => ResourceManager.GetString(nameof(DELIVERY_EXTENDED_MAPI), Culture);
        public static string DELIVERY_FTP => ResourceManager.GetString(nameof(DELIVERY_FTP), Culture);
        public static string DELIVERY_LOTUS_NOTES => ResourceManager.GetString(nameof(DELIVERY_LOTUS_NOTES), Culture);
        public static string DELIVERY_NOVELL_GROUPWISE => ResourceManager.GetString(nameof(DELIVERY_NOVELL_GROUPWISE), Culture);
        public static string DELIVERY_SIMPLE_MAPI => ResourceManager.GetString(nameof(DELIVERY_SIMPLE_MAPI), Culture);
        public static string DELIVERY_SMTP_POP => ResourceManager.GetString(nameof(DELIVERY_SMTP_POP), Culture);
        public static string DELIVERY_STEP_CONFIGURING => ResourceManager.GetString(nameof(DELIVERY_STEP_CONFIGURING), Culture);
        public static string DELIVERY_STEP_DIALUP_CONNECT => ResourceManager.GetString(nameof(DELIVERY_STEP_DIALUP_CONNECT), Culture);
        public static string DELIVERY_STEP_EMAIL_RECEIVING => ResourceManager.GetString(nameof(DELIVERY_STEP_EMAIL_RECEIVING), Culture);
        public static string DELIVERY_STEP_FETCH_AUTHOR_NOTIF => ResourceManager.GetString(nameof(DELIVERY_STEP_FETCH_AUTHOR_NOTIF), Culture);
        public static string DELIVERY_STEP_FETCH_TRAN_DICT => ResourceManager.GetString(nameof(DELIVERY_STEP_FETCH_TRAN_DICT), Culture);
        public static string DELIVERY_STEP_FINISHED => ResourceManager.GetString(nameof(DELIVERY_STEP_FINISHED), Culture);
        public static string DELIVERY_STEP_ROUTING_AUTHOR_NOTIF => ResourceManager.GetString(nameof(DELIVERY_STEP_ROUTING_AUTHOR_NOTIF), Culture);
        public static string DELIVERY_STEP_ROUTING_TRAN_DICT => ResourceManager.GetString(nameof(DELIVERY_STEP_ROUTING_TRAN_DICT), Culture);
        public static string DPM_DEFAULT_AUTHOR_USAGE_TEXT => ResourceManager.GetString(nameof(DPM_DEFAULT_AUTHOR_USAGE_TEXT), Culture);
        public static string FORM_TEXT_SAVE_ATTACHMENTS_FOR_FILE_X => ResourceManager.GetString(nameof(FORM_TEXT_SAVE_ATTACHMENTS_FOR_FILE_X), Culture);
        /// <summary>
        /// WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC returns this text when RoleInfo.IsAuthor
        /// is true and FORM_TITLE_TRANSCRIPTIONIST otherwise. Both keys therefore need a value in
        /// every culture the titles are shown in, or the title for that role comes out null.
        /// </summary>
        public static string FORM_TITLE_AUTHOR => ResourceManager.GetString(nameof(FORM_TITLE_AUTHOR), Culture);
        public static string FORM_TITLE_TRANSCRIPTIONIST => ResourceManager.GetString(nameof(FORM_TITLE_TRANSCRIPTIONIST), Culture);
        public static string LABEL_ACTIVE_AUTHOR_PROFILE => ResourceManager.GetString(nameof(LABEL_ACTIVE_AUTHOR_PROFILE), Culture);
        public static string MESSAGE_APP_CLOSE_WHILE_DELIVERY_RUNNING => ResourceManager.GetString(nameof(MESSAGE_APP_CLOSE_WHILE_DELIVERY_RUNNING), Culture);
        public static string MESSAGE_APP_CLOSE_WITH_FILES_IN_UPLOAD_QUEUE => ResourceManager.GetString(nameof(MESSAGE_APP_CLOSE_WITH_FILES_IN_UPLOAD_QUEUE), Culture);
        public static string MESSAGE_ARCHIVE_FOLDER_NOT_VISIBLE_CAPTION => ResourceManager.GetString(nameof(MESSAGE_ARCHIVE_FOLDER_NOT_VISIBLE_CAPTION), Culture);
        public static string MESSAGE_CANT_TRANSCRIBE_NEXT_WHILE_RECORDER_OPEN => ResourceManager.GetString(nameof(MESSAGE_CANT_TRANSCRIBE_NEXT_WHILE_RECORDER_OPEN), Culture);
        public static string MESSAGE_CONFIRM_APP_CLOSE => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_APP_CLOSE), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_AUTHOR => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_AUTHOR), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_DESC => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_DESC), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_AUTHOR => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_AUTHOR), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_TRAN => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_NO_TITLE_TRAN), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_TRAN => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_TRAN), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_AUTHOR => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_AUTHOR), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_TRAN => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_DESC_TRAN), Culture);
        public static string MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_TITLE => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CANCEL_PLAYER_RECORDER_ADVANCED_YES_TITLE), Culture);
        public static string MESSAGE_CONFIRM_CONTINUE_RECOVERED_FILE_X => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_CONTINUE_RECOVERED_FILE_X), Culture);
        public static string MESSAGE_CONFIRM_DISCARD_AUTHOR_NOTIF_WITHOUT_SAVING_ATTACHMENTS => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_DISCARD_AUTHOR_NOTIF_WITHOUT_SAVING_ATTACHMENTS), Culture);
        public static string MESSAGE_CONFIRM_LOCALWORKFOLDER_SYNCHRONIZE => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_LOCALWORKFOLDER_SYNCHRONIZE), Culture);
        public static string MESSAGE_CONFIRM_OVERWRITE_DICT_X_WITH_DICT_Y => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_OVERWRITE_DICT_X_WITH_DICT_Y), Culture);
        public static string MESSAGE_CONFIRM_RECOVERY_OF_FILE_X => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_RECOVERY_OF_FILE_X), Culture);
        public static string MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING => ResourceManager.GetString(nameof(MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_PROCESSING), Culture);
        public static string MESSAGE_DICTATION_MOVED_TO_ARCHIVE_SHALL_ARCHIVE_BE_DISPLAYED => ResourceManager.GetString(nameof(MESSAGE_DICTATION_MOVED_TO_ARCHIVE_SHALL_ARCHIVE_BE_DISPLAYED), Culture);
        public static string MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE => ResourceManager.GetString(nameof(MESSAGE_ERROR_CANNOT_CONVERT_M4A_FILE), Culture);
        public static string MESSAGE_ERROR_CANT_SET_DICT_STATE_ACCESS_DENIED => ResourceManager.GetString(nameof(MESSAGE_ERROR_CANT_SET_DICT_STATE_ACCESS_DENIED), Culture);
        /// <summary>
        /// ResourceManager.IgnoreCase stays at its default of false here, so a key must match the
        /// property name's case exactly; a resource entry that differs only in case is not found.
        /// </summary>
        public static string MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_HAS_BEEN_UPLOADED_TO_SPEECHDRIVE => ResourceManager.GetString(nameof(MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_HAS_BEEN_UPLOADED_TO_SPEECHDRIVE), Culture);
        public static string MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_BEING_UPLOADED_TO_SPEECHDRIVE => ResourceManager.GetString(nameof(MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_BEING_UPLOADED_TO_SPEECHDRIVE), Culture);
        public static string MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_LOCKED => ResourceManager.GetString(nameof(MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_LOCKED), Culture);
        public static string MESSAGE_ERROR_ENCRYPTED_DICTATION_CANNOT_BE_OPENED => ResourceManager.GetString(nameof(MESSAGE_ERROR_ENCRYPTED_DICTATION_CANNOT_BE_OPENED), Culture);
        public static string MESSAGE_ERROR_ENTERPRISE_LICENSE_TIMED_OUT => ResourceManager.GetString(nameof(MESSAGE_ERROR_ENTERPRISE_LICENSE_TIMED_OUT), Culture);
        public static string MESSAGE_ERROR_LICENSE_SERVER_ADDRESS_IS_INVALID => ResourceManager.GetString(nameof(MESSAGE_ERROR_LICENSE_SERVER_ADDRESS_IS_INVALID), Culture);
        public static string MESSAGE_ERROR_NO_30DAY_LICENSE_DONGLE_CONNECTED => ResourceManager.GetString(nameof(MESSAGE_ERROR_NO_30DAY_LICENSE_DONGLE_CONNECTED), Culture);
        public static string MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_NEW_DICTATION => ResourceManager.GetString(nameof(MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_NEW_DICTATION), Culture);
        public static string MESSAGE_ERROR_WHEN_CONVERTING_DICT => ResourceManager.GetString(nameof(MESSAGE_ERROR_WHEN_CONVERTING_DICT), Culture);
        public static string MESSAGE_LOST_DICT_FILE_X_NOT_AVAILABLE_FOR_RECOVERY => ResourceManager.GetString(nameof(MESSAGE_LOST_DICT_FILE_X_NOT_AVAILABLE_FOR_RECOVERY), Culture);
        public static string MESSAGE_TITLE_CANCEL_PLAYER_RECORDER_IN_WORKFLOW => ResourceManager.GetString(nameof(MESSAGE_TITLE_CANCEL_PLAYER_RECORDER_IN_WORKFLOW), Culture);
        public static string MESSAGE_TITLE_CLOSE_PLAYER_RECORDER_IN_WORKFLOW => ResourceManager.GetString(nameof(MESSAGE_TITLE_CLOSE_PLAYER_RECORDER_IN_WORKFLOW), Culture);
        public static string MESSAGE_TITLE_DELIVERY_GENERIC => ResourceManager.GetString(nameof(MESSAGE_TITLE_DELIVERY_GENERIC), Culture);
        public static string MESSAGE_TITLE_DICT_FILE_RECOVERY => ResourceManager.GetString(nameof(MESSAGE_TITLE_DICT_FILE_RECOVERY), Culture);
        public static string MESSAGE_TITLE_LOCKED_DICT => ResourceManager.GetString(nameof(MESSAGE_TITLE_LOCKED_DICT), Culture);
        public static string MESSAGE_TITLE_OVERWRITE_DICT_GENERIC => ResourceManager.GetString(nameof(MESSAGE_TITLE_OVERWRITE_DICT_GENERIC), Culture);
        public static string MESSAGE_UNSUPPORTED_DEVICES_CONNECTED => ResourceManager.GetString(nameof(MESSAGE_UNSUPPORTED_DEVICES_CONNECTED), Culture);
        public static string MESSAGE_WARNING_M4A_FILE_CANNOT_BE_RECORDED => ResourceManager.GetString(nameof(MESSAGE_WARNING_M4A_FILE_CANNOT_BE_RECORDED), Culture);
        public static string MESSAGE_WARNING_TITLE_M4A_FILE_CANNOT_BE_RECORDED => ResourceManager.GetString(nameof(MESSAGE_WARNING_TITLE_M4A_FILE_CANNOT_BE_RECORDED), Culture);
        public static string MESSAGE_WEBDRIVE_ACTIVATED_DURING_STARTUP => ResourceManager.GetString(nameof(MESSAGE_WEBDRIVE_ACTIVATED_DURING_STARTUP), Culture);
        public static string NOTIF_CRITERIA_ALL_DICTATIONS => ResourceManager.GetString(nameof(NOTIF_CRITERIA_ALL_DICTATIONS), Culture);
        public static string NOTIF_CRITERIA_URGENT_DICTATIONS => ResourceManager.GetString(nameof(NOTIF_CRITERIA_URGENT_DICTATIONS), Culture);
        public static string NOTIF_X_NEW_DICTATIONS_RECEIVED => ResourceManager.GetString(nameof(NOTIF_X_NEW_DICTATIONS_RECEIVED), Culture);
        public static string NUMBER_OF_DICTATIONS_IN_LOCAL_TODO => ResourceManager.GetString(nameof(NUMBER_OF_DICTATIONS_IN_LOCAL_TODO), Culture);
        public static string NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO => ResourceManager.GetString(nameof(NUMBER_OF_DICTATIONS_IN_WEBDRIVE_TODO), Culture);
        public static string SPEECHDRIVE_FOLDERS_ARE_UPTODATE => ResourceManager.GetString(nameof(SPEECHDRIVE_FOLDERS_ARE_UPTODATE), Culture);
        public static string SPEECHDRIVE_IS_OFFLINE => ResourceManager.GetString(nameof(SPEECHDRIVE_IS_OFFLINE), Culture);
        public static string SYNCHRONIZE_TASK_DIALOG_CAPTION => ResourceManager.GetString(nameof(SYNCHRONIZE_TASK_DIALOG_CAPTION), Culture);
        public static string SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_DESCRIPTION => ResourceManager.GetString(nameof(SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_DESCRIPTION), Culture);
        public static string SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_TITLE => ResourceManager.GetString(nameof(SYNCHRONIZE_TASK_DIALOG_DONT_SYNC_TITLE), Culture);
        public static string SYNCHRONIZE_TASK_DIALOG_START_SYNC_DESCRIPTION => ResourceManager.GetString(nameof(SYNCHRONIZE_TASK_DIALOG_START_SYNC_DESCRIPTION), Culture);
        public static string SYNCHRONIZE_TASK_DIALOG_START_SYNC_TITLE => ResourceManager.GetString(nameof(SYNCHRONIZE_TASK_DIALOG_START_SYNC_TITLE), Culture);
        /// <summary>
        /// After the first lookup in a culture, the manager keeps that culture's resource set
        /// cached, so repeated reads of these properties don't reload the resources.
        /// </summary>
        public static string TEXT_30DAY_LICENSE_DOWNLOADED => ResourceManager.GetString(nameof(TEXT_30DAY_LICENSE_DOWNLOADED), Culture);
        public static string TEXT_COLLECTING_DICTATIONS_IN => ResourceManager.GetString(nameof(TEXT_COLLECTING_DICTATIONS_IN), Culture);
        public static string TEXT_CRASH_RECOVERY_LICENSE => ResourceManager.GetString(nameof(TEXT_CRASH_RECOVERY_LICENSE), Culture);
        public static string TEXT_DAYS_LEFT => ResourceManager.GetString(nameof(TEXT_DAYS_LEFT), Culture);
        public static string TEXT_DO_NOT_SHOW_THIS_WARNING_AGAIN => ResourceManager.GetString(nameof(TEXT_DO_NOT_SHOW_THIS_WARNING_AGAIN), Culture);
        public static string TEXT_FULL_LICENSE_DONGLE_CONNECTED => ResourceManager.GetString(nameof(TEXT_FULL_LICENSE_DONGLE_CONNECTED), Culture);
        public static string TEXT_FULL_LICENSE_DOWNLOADED => ResourceManager.GetString(nameof(TEXT_FULL_LICENSE_DOWNLOADED), Culture);
        public static string TEXT_LICENSE_REQUEST_CRASH_RECOVERY => ResourceManager.GetString(nameof(TEXT_LICENSE_REQUEST_CRASH_RECOVERY), Culture);
        public static string TEXT_LICENSE_REQUEST_FAILED => ResourceManager.GetString(nameof(TEXT_LICENSE_REQUEST_FAILED), Culture);
        public static string TEXT_LICENSE_REQUEST_NO_LICENSE_FOUND => ResourceManager.GetString(nameof(TEXT_LICENSE_REQUEST_NO_LICENSE_FOUND), Culture);
        public static string TEXT_LICENSE_REQUEST_RECOVERY_FOR_SE60 => ResourceManager.GetString(nameof(TEXT_LICENSE_REQUEST_RECOVERY_FOR_SE60), Culture);
        public static string TEXT_LICENSE_STATE => ResourceManager.GetString(nameof(TEXT_LICENSE_STATE), Culture);
        public static string TEXT_NO_LICENSE => ResourceManager.GetString(nameof(TEXT_NO_LICENSE), Culture);
        public static string TEXT_OK => ResourceManager.GetString(nameof(TEXT_OK), Culture);
        public static string TEXT_OLD_DONGLE_CONNECTED => ResourceManager.GetString(nameof(TEXT_OLD_DONGLE_CONNECTED), Culture);
        public static string TEXT_RECOVERY_LICENSE => ResourceManager.GetString(nameof(TEXT_RECOVERY_LICENSE), Culture);
        public static string TEXT_RECOVERY_LICENSE_DONGLE_CONNECTED => ResourceManager.GetString(nameof(TEXT_RECOVERY_LICENSE_DONGLE_CONNECTED), Culture);
        public static string TEXT_SERIAL_NUMBER => ResourceManager.GetString(nameof(TEXT_SERIAL_NUMBER), Culture);
        public static string TEXT_SYNCHRONIZE_MANUAL_SELECT_DESCRIPTION => ResourceManager.GetString(nameof(TEXT_SYNCHRONIZE_MANUAL_SELECT_DESCRIPTION), Culture);
        public static string TOOLTIP_WARNING_SELIVE_ARCHIVE_NOT_REFRESHED => ResourceManager.GetString(nameof(TOOLTIP_WARNING_SELIVE_ARCHIVE_NOT_REFRESHED), Culture);
        public static string WL_TRAY_CTXITEM_EXIT_APP => ResourceManager.GetString(nameof(WL_TRAY_CTXITEM_EXIT_APP), Culture);
        public static string WL_TRAY_CTXITEM_HIDE_WORKLIST => ResourceManager.GetString(nameof(WL_TRAY_CTXITEM_HIDE_WORKLIST), Culture);
        public static string WL_TRAY_CTXITEM_RECORDER_COMPACT_MODE => ResourceManager.GetString(nameof(WL_TRAY_CTXITEM_RECORDER_COMPACT_MODE), Culture);
        public static string WL_TRAY_CTXITEM_RECORDER_STANDARD_MODE => ResourceManager.GetString(nameof(WL_TRAY_CTXITEM_RECORDER_STANDARD_MODE), Culture);
        public static string WL_TRAY_CTXITEM_SHOW_WORKLIST => ResourceManager.GetString(nameof(WL_TRAY_CTXITEM_SHOW_WORKLIST), Culture);
        /// <summary>
        /// Like every property here, this returns the resource text as stored and does no
        /// formatting; any values that go into a text are put in by the code that reads it.
        /// </summary>
        public static string X_DICTATIONS_TOTAL_Y_SELECTED => ResourceManager.GetString(nameof(X_DICTATIONS_TOTAL_Y_SELECTED), Culture);
        /// <summary>
        /// The list is in name order. Adding a text means adding a resource entry under exactly the
        /// new property's name, since the key is taken from that name.
        /// </summary>
        public static string X_PRIORITY_DICTATIONS_TOTAL => ResourceManager.GetString(nameof(X_PRIORITY_DICTATIONS_TOTAL), Culture);
    }
}
