namespace SpExec.WebDrive.Client.ViewModels.SingleDictationOperations
{
    /// <summary>
    /// The operations on one cloud dictation. Edit and TRANSCRIBE fetch the service's copy before
    /// the dictation is opened; CheckOut takes it for work; FinishOrSuspend gives the work back
    /// (under the new name with FinishOrSuspendWithNewName); Cancel gives it back unchanged.
    /// </summary>
    public enum RecordOrTranscribeDictationType
    {
        Edit,
        TRANSCRIBE,
        CheckOut,
        FinishOrSuspend,
        FinishOrSuspendWithNewName,
        Delete,
        Cancel
    }
}
