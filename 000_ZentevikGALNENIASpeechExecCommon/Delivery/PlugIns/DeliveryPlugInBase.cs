using System.Collections.Generic;
using System.Xml;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// A way of transferring dictations (a mail system, FTP), set up from the XML settings of a profile.
    /// </summary>
    internal abstract class DeliveryPlugInBase
    {
        /// <summary>Takes the settings; throws ExDeliverySettingsInvalid when one is missing or wrong.</summary>
        internal abstract void ApplySettings(XmlElement settings);

        /// <summary>Tries the configured server(s) and tells the result.</summary>
        internal abstract bool Test(out string sDescription, out string sFullDescription);

        /// <summary>Takes the items meant for the receiving mode from the server into the receiving folder.</summary>
        internal virtual void Receive(Delivery delivery, Delivery.enReceivingMode mode, List<DeliveryFailInfo> failInfos)
        {
            throw new ExDeliveryPlugInNotAvailable("Dictations cannot be received with this delivery method.");
        }

        protected static string readSetting(XmlElement settings, string sName)
        {
            XmlElement el = settings[sName];
            if (el == null || el.InnerText.Trim() == "")
                throw new ExDeliverySettingsInvalid(string.Format("The delivery profile has no setting '{0}'.", sName));

            return el.InnerText.Trim();
        }

        /// <summary>An optional setting: empty when missing.</summary>
        protected static string readOptionalSetting(XmlElement settings, string sName)
        {
            XmlElement el = settings[sName];
            return el == null ? "" : el.InnerText;
        }

        protected static int readPort(XmlElement settings, string sName, int iDefault)
        {
            string sPort = readOptionalSetting(settings, sName).Trim();
            int iPort;
            if (sPort == "")
                return iDefault;

            if (!int.TryParse(sPort, out iPort) || iPort < 1 || iPort > 65535)
                throw new ExDeliverySettingsInvalid(string.Format("The setting '{0}' of the delivery profile is not a port number: {1}", sName, sPort));

            return iPort;
        }
    }
}
