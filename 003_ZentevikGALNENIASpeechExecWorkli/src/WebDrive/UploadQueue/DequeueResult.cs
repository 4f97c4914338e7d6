namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue
{
    /// <summary>
    /// What became of a dictation asked to be taken out of the upload queue before it is opened.
    /// </summary>
    internal enum DequeueResult
    {
        /// <summary>Not queued: the service's copy is the current one.</summary>
        NotInQueue,

        /// <summary>Taken out of the queue: the local copy is the current one and stays checked out.</summary>
        Dequeued,

        /// <summary>Uploaded and checked in: the local copy is what the service has, to be played only.</summary>
        ExistsOnServer,

        CannotDequeueIsUploading,

        CannotDequeueIsUploaded,

        /// <summary>The service refused its upload; it waits in the queue until the upload is cancelled.</summary>
        CannotDequeueIsInConflictState
    }
}
