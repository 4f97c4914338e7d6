using System;
using System.Runtime.Serialization;
using System.ServiceModel;

[assembly: ContractNamespace(SpExec.WebDrive.Client.Broker.SELiveBrokerServiceNamespace.Value, ClrNamespace = "SpExec.WebDrive.Client.Broker")]

namespace SpExec.WebDrive.Client.Broker
{
    /// <summary>The XML namespace of the broker's messages.</summary>
    public static partial class SELiveBrokerServiceNamespace
    {
        public const string Value = "urn:speechlive:broker";
    }

    /// <summary>
    /// The central broker of the cloud service: it knows the users' accounts (subscriptions), the
    /// activation codes, and which regional service serves each account.
    /// </summary>
    [ServiceContract(Namespace = SELiveBrokerServiceNamespace.Value)]
    public partial interface SELiveBrokerService
    {
        /// <summary>The accounts the user belongs to in the role; none for wrong credentials.</summary>
        [OperationContract]
        [FaultContract(typeof(AuthenticationFault))]
        [FaultContract(typeof(RegionalServiceUnreachableFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        SubscriptionListContext GetAssociatedSubscriptionList(string email, string password, int role);

        /// <summary>The account and user of an activation code given for that account.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidActivationRoleFault))]
        [FaultContract(typeof(MultipleActivationRecordFault))]
        [FaultContract(typeof(AuthenticationFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        SubscriptionActivationContext GetSubscriptionForActivation(int subscriptionId, Guid activationId, int role);

        /// <summary>The account and user of an activation code alone.</summary>
        [OperationContract]
        [FaultContract(typeof(InvalidActivationRecordFault))]
        [FaultContract(typeof(InvalidActivationRoleFault))]
        [FaultContract(typeof(MultipleActivationRecordFault))]
        [FaultContract(typeof(AuthenticationFault))]
        [FaultContract(typeof(SubscriptionCanceledFault))]
        [FaultContract(typeof(NoSuitableServiceFoundFault))]
        SubscriptionActivationContext GetSubscriptionForActivationWithoutId(Guid activationId, int role);
    }

    /// <summary>An account, with the address of the regional service that serves it.</summary>
    public partial class SubscriptionContext
    {
        public int SubscriptionId { get; set; }

        public string SubscriptionName { get; set; }

        public bool IsSuspended { get; set; }

        /// <summary>The account's storage access data, kept encrypted in the settings.</summary>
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

    /// <summary>
    /// How an activation code was issued: for activation in the client, where the user chooses
    /// the password, or already activated on the web, where the password was set there.
    /// </summary>
    public enum ActivationRecordTypes
    {
        TypeClientActivated = 1,
        TypeWebActivated = 2
    }

    public partial class InvalidActivationRecordFault { }

    public partial class SubscriptionCanceledFault { }

    public partial class InvalidActivationRoleFault { }

    public partial class MultipleActivationRecordFault { }

    public partial class AuthenticationFault { }

    public partial class NoSuitableServiceFoundFault { }

    public partial class RegionalServiceUnreachableFault { }
}
