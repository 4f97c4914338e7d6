using System.Collections.Generic;
using System.Xml;

namespace Zentevik.GALNENIA.SpeechExec.Delivery.Templates
{
    /// <summary>
    /// The contents of a mail to send: recipients, subject, text and attached files.
    /// </summary>
    public partial class MailTemplateClass
    {
        public string[] To = new string[0];

        public string Subject = "";

        public string BodyText = "";

        public string[] Attachments = new string[0];

        /// <summary>
        /// Takes over a preconfigured mail written as
        /// &lt;MailTemplate&gt;&lt;To&gt;a@b&lt;/To&gt;…&lt;Subject/&gt;&lt;Body/&gt;&lt;Attachment&gt;file&lt;/Attachment&gt;…&lt;/MailTemplate&gt;.
        /// Only the elements present replace the current values; recipients only when bApplyRecipients is set.
        /// </summary>
        public void ApplySettingsAsXML(string sXML, bool bApplyRecipients)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sXML);
            XmlElement root = doc.DocumentElement;

            if (root["Subject"] != null)
                Subject = root["Subject"].InnerText;
            if (root["Body"] != null)
                BodyText = root["Body"].InnerText;
            if (bApplyRecipients && root["To"] != null)
                To = innerTexts(root.SelectNodes("To"));
            if (root["Attachment"] != null)
                Attachments = innerTexts(root.SelectNodes("Attachment"));
        }

        private static string[] innerTexts(XmlNodeList nodes)
        {
            List<string> texts = new List<string>();
            foreach (XmlNode node in nodes)
                texts.Add(node.InnerText);
            return texts.ToArray();
        }
    }
}
