/*
 * Sends a mail to a single recipient through the default mail program, replacing placeholders in
 * the body from a dictionary before sending.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    public class MailManager
    {
        public void SendMailWithTemplate(string to, string subject, string body, Dictionary<string, string> placeHolders)
        {
            Trace.LogEnter("MailManager", "SendMailWithTemplate");

            Delivery.Templates.MailTemplateClass mailTemplate = new Delivery.Templates.MailTemplateClass();
            mailTemplate.To = new string[] { to };
            mailTemplate.Subject = subject;

            // Only the body is formatted; the subject goes to the template unchanged, and the
            // template receives the already resolved body text.
            body = new Core.StringFormatHelper().Format(body, placeHolders, true);

            mailTemplate.BodyText = body;
            
            Delivery.SendMailWithDefaultProgramWrapper.SendMail(mailTemplate);
        }
    }
}
