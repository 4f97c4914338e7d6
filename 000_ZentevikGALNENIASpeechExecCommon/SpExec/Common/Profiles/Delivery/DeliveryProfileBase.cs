using System.Xml.Serialization;

namespace SpExec.Common.Profiles.Delivery
{
    /// <summary>
    /// A named delivery profile. SpecialSettingString holds the plug-in settings as XML, e.g. for e-mail over POP3/SMTP
    /// &lt;POPSMTP&gt;&lt;POP3Server&gt;127.0.0.1&lt;/POP3Server&gt;&lt;POP3Port&gt;110&lt;/POP3Port&gt;&lt;UserName/&gt;&lt;Password/&gt;…&lt;/POPSMTP&gt;.
    /// </summary>
    [XmlInclude(typeof(EMailProfileBase)), XmlInclude(typeof(FTPProfile))]
    public partial class DeliveryProfileBase
    {
        public string ID;

        public string Name;

        public string SpecialSettingString;
    }
}
