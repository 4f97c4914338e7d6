namespace SpExec.WebDrive.Client.Activation.Enums
{
    /// <summary>
    /// WebDrive configuration window pages
    /// </summary>
    public enum ConfigurationPages
    {
        /// <summary>
        /// Account and folders configuration page
        /// </summary>
        AccountAndFolders,

        /// <summary>
        /// Connection settings page
        /// </summary>
        Connection,

        /// <summary>
        /// Transcription service settings page
        /// </summary>
        TranscriptionService,

        /// <summary>
        /// Voice recognition page
        /// </summary>
        VoiceRecognition,

        /// <summary>
        /// Advertisement page
        /// </summary>
        Advertisement,

        /// <summary>
        /// Alias of Advertisement page
        /// </summary>
        DragonAndSpeechLive = Advertisement
    }
}
