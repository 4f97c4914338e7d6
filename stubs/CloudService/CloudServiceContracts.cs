// Stand-in for the cloud dictation service's side of its message contracts (broker and regional
// service), matching on the wire the clients in SpExec.WebDrive.Client.Broker/WebDriveServer.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

[assembly: ContractNamespace("urn:speechlive:broker", ClrNamespace = "Stubs.CloudService.Broker")]
[assembly: ContractNamespace("urn:speechlive:webdriveserver", ClrNamespace = "Stubs.CloudService.Regional")]

namespace Stubs.CloudService.Broker
{
    [ServiceContract(Namespace = "urn:speechlive:broker")]
    public partial interface SELiveBrokerService
    {
        [OperationContract]
        SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role);

        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidActivationRoleFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        SubscriptionActivationContext GetSubscriptionForActivation(int subscriptionId, Guid activationId, int role);

        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidActivationRoleFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        SubscriptionActivationContext GetSubscriptionForActivationWithoutId(Guid activationId, int role);
    }

    public partial class SubscriptionContext
    {
        public int SubscriptionId { get; set; }
        public string SubscriptionName { get; set; }
        public bool IsSuspended { get; set; }
        public string SessionInfo { get; set; }
        public string RegionalServiceBaseUrl { get; set; }
    }

    public partial class SubscriptionListContext
    {
        public SubscriptionContext[] AssociatedSubscriptions { get; set; }
    }

    public partial class SubscriptionActivationContext
    {
        public SubscriptionContext Subscription { get; set; }
        public string UserEmail { get; set; }
        public ActivationRecordTypes ActivationType { get; set; }
    }

    public enum ActivationRecordTypes
    {
        TypeClientActivated = 1,
        TypeWebActivated = 2
    }

    public partial class InvalidActivationRecordFault { }

    public partial class InvalidActivationRoleFault { }

    public partial class SubscriptionCanceledFault { }
}

namespace Stubs.CloudService.Regional
{
    [ServiceContract(Namespace = "urn:speechlive:webdriveserver")]
    public partial interface SELiveService
    {
        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        UserSettingsContext GetUserSettings(string email, UserRole role);

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        TranscriptionServiceAccountSettingsContext GetTranscriptionServiceAccountSettings();

        [OperationContract]
        [FaultContract(typeof(UserDoesNotExistOrPasswordIsInvalidFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        NdevSrSettingsContext GetNdevSrSettings();
    }

    [ServiceContract(Namespace = "urn:speechlive:webdriveserver")]
    public partial interface SELiveActivationService
    {
        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidPasswordFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        void Activate(int subscriptionId, Guid activationId, string password);
    }

    [DataContract]
    public enum UserRole
    {
        [EnumMember] Author = 1,
        [EnumMember] Typist = 2
    }

    public partial class UserFolderContext
    {
        public Guid FolderId { get; set; }
        public int FolderType { get; set; }
    }

    public partial class WebDriveFolder : UserFolderContext
    {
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
