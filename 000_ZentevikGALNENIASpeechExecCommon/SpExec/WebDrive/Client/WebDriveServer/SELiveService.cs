using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using SpExec.WebDrive.Client.Broker;

[assembly: ContractNamespace(SpExec.WebDrive.Client.WebDriveServer.SELiveServiceNamespace.Value, ClrNamespace = "SpExec.WebDrive.Client.WebDriveServer")]

namespace SpExec.WebDrive.Client.WebDriveServer
{
    /// <summary>The XML namespace of the regional service's messages.</summary>
    public static partial class SELiveServiceNamespace
    {
        public const string Value = "urn:speechlive:webdriveserver";
    }

    /// <summary>
    /// The regional cloud service, for the account whose credentials the ClientMessageInspector
    /// puts into each call: its folders, transcription and speech recognition settings.
    /// </summary>
    [ServiceContract(Namespace = SELiveServiceNamespace.Value)]
    public partial interface SELiveService
    {
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        UserSettingsContext GetUserSettings(string email, UserRole role);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings();

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        NdevSrSettingsContext GetNdevSrSettings();
    }

    /// <summary>
    /// The regional service's activation of an account with an activation code.
    /// </summary>
    [ServiceContract(Namespace = SELiveServiceNamespace.Value)]
    public partial interface SELiveActivationService
    {
        /// <summary>
        /// Activates the user of the code; the password becomes the user's password, or, for a
        /// code already activated on the web, must match the password set there.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidPasswordFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        void Activate(int subscriptionId, Guid activationId, string password);
    }

    /// <summary>
    /// Role of the user in the account. Editor is another name of the dictating Author role.
    /// </summary>
    [DataContract]
    public enum UserRole
    {
        [EnumMember] Author = 1,
        [EnumMember] Typist = 2,
        Editor = Author
    }

    /// <summary>Folder types as the service numbers them (the client's WebDriveFolderTypes match).</summary>
    public enum FolderType
    {
        SuspendedFolder = 1,
        FinishedFolder = 2,
        PendingFolder = 3,
        GeneralFolder = 4,
        ArchiveFolder = 5
    }

    public partial class UserFolderContext
    {
        public Guid FolderId { get; set; }

        /// <summary>A FolderType value, for the current user.</summary>
        public int FolderType { get; set; }
    }

    /// <summary>A folder of the user, own or shared by another user.</summary>
    public partial class WebDriveFolder : UserFolderContext
    {
        /// <summary>The folder's type for its other owner, for a shared folder.</summary>
        public int FolderTypeByOther { get; set; }

        public bool IsOwnedByMe { get; set; }

        public string OtherOwnerName { get; set; }
    }

    public partial class FolderConfigurationContext
    {
        public WebDriveFolder[] Folders { get; set; }
    }

    public partial class UserSettingsContext
    {
        public FolderConfigurationContext FolderConfiguration { get; set; }
    }

    public partial class TranscriptionServiceAccountSettingsContext
    {
        public bool IsTranscriptionServiceEnabled { get; set; }

        public bool IsMultiSpeakerTranscriptionEnabled { get; set; }
    }

    /// <summary>Speech recognition of the account; language codes are comma separated.</summary>
    public partial class NdevSrSettingsContext
    {
        public bool IsNdevSrEnabled { get; set; }

        public string SupportedNdevLanguageCodes { get; set; }

        public string PreferredNdevLanguageCodes { get; set; }
    }

    public partial class InvalidActivationRecordFault { }

    public partial class SubscriptionCanceledFault { }

    public partial class InvalidPasswordFault { }

    public partial class UserDoesNotExistOrPasswordIsInvalidFault { }
}
