namespace SpExec.Common.Profiles.Delivery
{
    /// <summary>
    /// An FTP delivery profile; the server, account and folder are in SpecialSettingString.
    /// </summary>
    public partial class FTPProfile : DeliveryProfileBase
    {
    }
}
