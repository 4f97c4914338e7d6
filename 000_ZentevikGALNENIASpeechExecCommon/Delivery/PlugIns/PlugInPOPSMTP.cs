using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Xml;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns
{
    /// <summary>
    /// E-mail over an internet mail server: received from its POP3 service; its SMTP service, which takes the
    /// senders' mails, is checked by Test. Settings:
    /// &lt;POPSMTP&gt;&lt;POP3Server/&gt;&lt;POP3Port/&gt;&lt;SMTPServer/&gt;&lt;SMTPPort/&gt;&lt;UserName/&gt;&lt;Password/&gt;&lt;/POPSMTP&gt;
    /// (ports 110 and 25 when left out).
    /// </summary>
    internal sealed class PlugInPOPSMTP : DeliveryPlugInBase
    {
        private string m_sPop3Server;
        private int m_iPop3Port;
        private string m_sSmtpServer;
        private int m_iSmtpPort;
        private string m_sUserName;
        private string m_sPassword;

        internal override void ApplySettings(XmlElement settings)
        {
            m_sPop3Server = readSetting(settings, "POP3Server");
            m_iPop3Port = readPort(settings, "POP3Port", 110);
            m_sSmtpServer = readSetting(settings, "SMTPServer");
            m_iSmtpPort = readPort(settings, "SMTPPort", 25);
            m_sUserName = readSetting(settings, "UserName");
            m_sPassword = readOptionalSetting(settings, "Password");
        }

        internal override bool Test(out string sDescription, out string sFullDescription)
        {
            try
            {
                using (Pop3Client pop = new Pop3Client(m_sPop3Server, m_iPop3Port))
                {
                    pop.Login(m_sUserName, m_sPassword);
                    pop.Command("QUIT");
                }

                string sGreeting;
                using (TcpClient smtp = new TcpClient(m_sSmtpServer, m_iSmtpPort))
                using (StreamReader r = new StreamReader(smtp.GetStream(), Pop3Client.Latin1))
                {
                    smtp.ReceiveTimeout = 30000;
                    sGreeting = r.ReadLine() ?? "";
                }
                if (!sGreeting.StartsWith("220"))
                    throw new ExDeliveryServerError(string.Format("The mail server {0}:{1} does not accept mail: {2}", m_sSmtpServer, m_iSmtpPort, sGreeting));

                sDescription = "OK";
                sFullDescription = string.Format("Logged in to {0}:{1} as {2}; {3}:{4} answered: {5}",
                    m_sPop3Server, m_iPop3Port, m_sUserName, m_sSmtpServer, m_iSmtpPort, sGreeting);
                return true;
            }
            catch (Exception ex)
            {
                sDescription = ex.Message;
                sFullDescription = ExBaseDeliveryException.GetExceptionMessages(ex);
                return false;
            }
        }

        /// <summary>
        /// Takes the mails marked for the receiving mode, one by one, and removes them from the server; other mails
        /// stay there. A mail that cannot be stored stays on the server and is reported in failInfos. A stop asked
        /// for through the progress event ends the run before the next mail; what was taken is removed all the same.
        /// </summary>
        internal override void Receive(Delivery delivery, Delivery.enReceivingMode mode, List<DeliveryFailInfo> failInfos)
        {
            string sWantedType = mode == Delivery.enReceivingMode.reMode_Author
                ? Delivery.DELIVERY_TYPE_NOTIFICATION : Delivery.DELIVERY_TYPE_DICTATION;

            using (Pop3Client pop = new Pop3Client(m_sPop3Server, m_iPop3Port))
            {
                pop.Login(m_sUserName, m_sPassword);
                int iCount = pop.GetMessageCount();

                for (int i = 1; i <= iCount; i++)
                {
                    if (delivery.reportProgress((i - 1) * 100 / iCount))
                        break;

                    MimePart mail = new MimePart(pop.Retrieve(i));
                    if (!string.Equals(mail.GetHeader(Delivery.DELIVERY_TYPE_HEADER), sWantedType, StringComparison.OrdinalIgnoreCase))
                        continue;

                    try
                    {
                        delivery.storeReceivedItem(mode, mail.GetLeafParts());
                        pop.Command("DELE " + i);
                    }
                    catch (Exception ex)
                    {
                        DeliveryFailInfo failInfo = new DeliveryFailInfo();
                        failInfo.FailInfoType = DeliveryFailInfoType.TypeUnknown;
                        failInfo.DictationName = MimePart.DecodeWords(mail.GetHeader("Subject"));
                        failInfo.Description = ex.Message;
                        failInfos.Add(failInfo);
                    }
                }

                // removes the taken mails
                pop.Command("QUIT");
            }
        }
    }
}
