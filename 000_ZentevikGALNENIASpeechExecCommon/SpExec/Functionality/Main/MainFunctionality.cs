/*
 * Lists the toolbar functions. The member names are also the ToolbarStrings caption keys and the
 * Functionality text stored in the layout XML.
 */
namespace SpExec.Functionality.Main
{
    /// <summary>
    /// The functions the main toolbar can show, by group (the first part of the name).
    /// </summary>
    public enum MainFunctionality
    {
        /// <summary>
        /// Order matters: functions absent from a stored layout are appended in this declared
        /// order. A renamed member no longer matches saved layouts and comes back shown in the Main
        /// group.
        /// </summary>
        ImportDictation,
        TransDictationsProcessSelected,
        TransDictationsPlayStopPauseDictation,
        TransDictationsProperties,
        TransDictationsDelete,
        TransDictationsRename,
        TransDictationsExternalSR,
        TransDictationsSendForTranscriptionService,
        TransDictationsRecallFromTranscriptionService,
        TransDictationsSendForVoiceRecognition,
        QueueManagementCopyToFolder,
        QueueManagementMoveToFolder,
        QueueManagementChangeState,
        SenderSendNow,
        RefreshCurrentFolder,
        SettingsGeneral,
        SettingsConfigureFootControl,
        SpeechMikeConfig,
        WebDriveStart,
        WebDriveSettings,
        WebDriveGoOnline,
        WebDriveShowUploadQueue,
        WebDriveGoTo,
        DiscoverMore,
        HelpContents,
    }
}
