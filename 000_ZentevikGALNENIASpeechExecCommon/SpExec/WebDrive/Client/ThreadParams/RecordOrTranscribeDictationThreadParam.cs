using SpExec.WebDrive.Client.ViewModels.SingleDictationOperations;

namespace SpExec.WebDrive.Client.ThreadParams
{
    /// <summary>
    /// One operation on a cloud dictation (download, check-out, finish, delete, …) and what it
    /// answers: the dictation's file name afterwards, whether the user wants it only played, and
    /// whether the check-out was given up.
    /// </summary>
    public partial class RecordOrTranscribeDictationThreadParam : WebDriveThreadParamBase
    {
        public RecordOrTranscribeDictationThreadParam(string dictationFileSpec, RecordOrTranscribeDictationType operationType)
            : this(dictationFileSpec, null, operationType)
        {
        }

        public RecordOrTranscribeDictationThreadParam(string dictationFileSpec, string newDictationFileSpec, RecordOrTranscribeDictationType operationType)
        {
            DictationFileSpec = dictationFileSpec;
            NewDictationFileSpec = newDictationFileSpec;
            OperationType = operationType;
        }

        public string DictationFileSpec { get; set; }

        /// <summary>Where the dictation went locally, for FinishOrSuspendWithNewName.</summary>
        public string NewDictationFileSpec { get; private set; }

        public RecordOrTranscribeDictationType OperationType { get; private set; }

        public bool SimplePlayerRequested { get; set; }

        public bool IsCheckOutStopped { get; set; }
    }
}
