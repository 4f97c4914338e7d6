namespace SpExec.Common.Profiles.Delivery
{
    /// <summary>The mail systems an e-mail profile can use.</summary>
    public enum enEMailSystem
    {
        SimpleMAPI,
        ExtendedMAPI,
        POPSMTP,
        GroupWise,
        Notes
    }

    /// <summary>
    /// An e-mail delivery profile.
    /// </summary>
    public partial class EMailProfileBase : DeliveryProfileBase
    {
        public enEMailSystem MailSystem;
    }
}
