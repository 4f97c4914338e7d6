using System;
using System.ServiceModel;

namespace SpExec.WebDrive.Client.WebDriveServer
{
    /// <summary>
    /// The dictations in the folders of the regional service. A dictation is its sound file and
    /// its properties file, kept under the sound file's name; a user checks it out to work on it,
    /// and nobody else can change it until it is checked in again.
    /// </summary>
    public partial interface SELiveService
    {
        /// <summary>The folder's dictations, with their properties but without their sound.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        DictationContext[] GetFolderDictations(Guid folderId);

        /// <summary>The dictation with its sound.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        DictationContext DownloadDictation(Guid folderId, string fileName);

        /// <summary>Checks the dictation out to the user; refused while someone else has it.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void CheckOutDictation(Guid folderId, string fileName);

        /// <summary>Gives back the user's check-out without changing the dictation.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void CancelCheckOut(Guid folderId, string fileName);

        /// <summary>
        /// Stores the dictation (a new one, or the user's changes of one not checked out by
        /// someone else); a null sound keeps the stored one. With checkIn the check-out ends.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void UploadDictation(Guid folderId, string fileName, byte[] sound, byte[] properties, bool checkIn);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void DeleteDictation(Guid folderId, string fileName);

        /// <summary>Hands the dictation to the account's transcription service, which keeps it checked out.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void SendDictationToTranscriptionService(Guid folderId, string fileName, int numberOfSpeakers);

        /// <summary>Takes a dictation back from the transcription service.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void RecallDictationFromTranscriptionService(Guid folderId, string fileName);

        /// <summary>Hands the dictation to the account's speech recognition, in one of its languages.</summary>
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void SendDictationForVoiceRecognition(Guid folderId, string fileName, string languageCode);
    }

    /// <summary>
    /// A dictation of a folder: its sound file name, properties file content, the sound's MD5
    /// (hex) and, only when downloaded, the sound; CheckedOutBy names who has it, or is null.
    /// </summary>
    public partial class DictationContext
    {
        public string FileName { get; set; }

        public byte[] Properties { get; set; }

        public string SoundHash { get; set; }

        public byte[] Sound { get; set; }

        public string CheckedOutBy { get; set; }
    }

    /// <summary>The service refused the dictation operation; the fault's reason says why.</summary>
    public partial class DictationOperationFault { }
}
