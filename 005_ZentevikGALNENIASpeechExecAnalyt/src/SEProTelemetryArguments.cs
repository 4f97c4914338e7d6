namespace Zentevik.GALNENIA.SpeechExec.Analytics
{
    /// <summary>
    /// The telemetry properties of a finished dictation, as text.
    /// </summary>
    public class SEProTelemetryArguments
    {
        public string FileExtension { get; set; }
        public string DictationLength { get; set; }
        public string IsEncrypted { get; set; }
        public string DragonNaturallySpeakingEdition { get; set; }
        public string DragonNaturallySpeakingVersion { get; set; }
    }
}
