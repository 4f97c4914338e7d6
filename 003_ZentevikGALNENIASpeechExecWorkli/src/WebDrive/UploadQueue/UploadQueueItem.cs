namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue
{
    internal enum UploadQueueItemState
    {
        Queued,
        Uploading,
        Uploaded,
        Conflict
    }

    /// <summary>A dictation (its sound file) in the upload queue, and why it was not uploaded, if it was not.</summary>
    internal sealed class UploadQueueItem
    {
        internal UploadQueueItem(string sDictFileSpec)
        {
            DictationFileSpec = sDictFileSpec;
        }

        internal string DictationFileSpec { get; private set; }

        internal UploadQueueItemState State { get; set; }

        internal string Error { get; set; }

        /// <summary>The state as the upload queue panel and the cloud folders' dictation lists show it.</summary>
        internal string StateText
        {
            get
            {
                switch (State)
                {
                    case UploadQueueItemState.Uploading:
                        return "Uploading";
                    case UploadQueueItemState.Uploaded:
                        return "Uploaded";
                    case UploadQueueItemState.Conflict:
                        return "Not uploaded: " + Error;
                    default:
                        return "Waiting";
                }
            }
        }
    }
}
