using JetBrains.Annotations;

namespace SpExec.WebDrive.Client.Activation.Enums
{
    /// <summary>
    /// SpeechLive configuration wizard pages enumeration
    /// </summary>
    [PublicAPI]
    public enum ConfigurationWizardPages
    {
        /// <summary>
        /// Welcome page
        /// </summary>
        Welcome,

        /// <summary>
        /// Activation page
        /// </summary>
        Activation = 2,

        /// <summary>
        /// Change user page
        /// </summary>
        ChangeUser,

        /// <summary>
        /// Transcription service page
        /// </summary>
        TranscriptionService,

        /// <summary>
        /// Voice recognition page
        /// </summary>
        VoiceRecognition
    }
}
