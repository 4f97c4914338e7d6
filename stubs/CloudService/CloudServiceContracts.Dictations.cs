// Stand-in for the cloud dictation service's side of its dictation messages (folder contents,
// download, check-out, upload, transcription service and speech recognition), matching on the wire
// the client in SpExec.WebDrive.Client.WebDriveServer (SELiveService.Dictations.cs).
using System;
using System.ServiceModel;

namespace Stubs.CloudService.Regional
{
    public partial interface SELiveService
    {
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        DictationContext[] GetFolderDictations(Guid folderId);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        DictationContext DownloadDictation(Guid folderId, string fileName);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void CheckOutDictation(Guid folderId, string fileName);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void CancelCheckOut(Guid folderId, string fileName);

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

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void SendDictationToTranscriptionService(Guid folderId, string fileName, int numberOfSpeakers);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void RecallDictationFromTranscriptionService(Guid folderId, string fileName);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(DictationOperationFault))]
        void SendDictationForVoiceRecognition(Guid folderId, string fileName, string languageCode);
    }

    public partial class DictationContext
    {
        public string FileName { get; set; }
        public byte[] Properties { get; set; }
        public string SoundHash { get; set; }
        public byte[] Sound { get; set; }
        public string CheckedOutBy { get; set; }
    }

    public partial class DictationOperationFault { }
}
