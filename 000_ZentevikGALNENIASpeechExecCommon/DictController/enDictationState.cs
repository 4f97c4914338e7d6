namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The workflow state of a dictation, kept in its "Status" property as the number. The worklist
    /// names the states in upper case; the other names are the same states as the device, sample,
    /// recovery and local work code call them, so that all of them read and write one set of values.
    /// </summary>
    public enum enDictationState
    {
        /// <summary>Not known or not set; never written as a state.</summary>
        UNKNOWN = -1,
        NEW = 0,
        DICTATING = 1,
        READY_PAUSING = 2,
        READY = 3,
        TRANSCRIBING = 4,
        TRANSCRIBING_PAUSING = 5,
        READY_TRANSCRIBING = 6,
        READ_PROCESSING = 7,
        DEF_RECOGNIZING = 8,
        DEF_RECOGNIZING_PAUSING = 9,
        READY_PAUSING_SR = 10,
        DEF_TRANSCRIBING = 11,
        DEF_TRANSCRIBING_PAUSING = 12,
        CORRECTING = 13,
        /// <summary>Sent back to the transcription pool.</summary>
        Redispatched = 14,
        /// <summary>Waiting to be sent back to transcription.</summary>
        WRTrRedispatch = 15,
        /// <summary>Transcribed and approved by the author: its work is over.</summary>
        Authored = 16,

        /// <summary>Any state; as a new state for a copy it keeps the state unchanged.</summary>
        All = UNKNOWN,
        New = NEW,
        Created = NEW,
        DS_SDS_New = NEW,
        DictationRecording = DICTATING,
        DictationSuspended = READY_PAUSING,
        DictationInterrupted = READY_PAUSING,
        Finished = READY,
        WorkInProgress = TRANSCRIBING,
        WorkSuspended = TRANSCRIBING_PAUSING,
        Transcribed = READY_TRANSCRIBING,
        DSS_STATE_TRANSCRIBED = READY_TRANSCRIBING,
    }
}
