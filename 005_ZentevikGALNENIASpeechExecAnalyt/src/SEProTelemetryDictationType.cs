namespace Zentevik.GALNENIA.SpeechExec.Analytics
{
    /// <summary>
    /// The dictation type refers to the speech recognition engine used (or not)
    /// -> in any case, the correct value(s) should be sent to telemetry 
    /// </summary>
    public enum SEProTelemetryDictationType
    {
        /// <summary>
        /// A recording made without any speech recognition engine, as opposed to the three
        /// recognition-based types.
        /// </summary>
        ClassicRecording,
        SRDragonNaturallySpeaking,
        SRSpeechKit,
        DragonOfflineSR
    }
}
