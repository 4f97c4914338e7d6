/*
 * Receives dictations and notifications through the delivery layer from a local mail server. Each
 * test instance gets its own server with one account and its own temporary folder, and Dispose
 * removes both. A test first mails files with a delivery-type header through SmtpClient. It then
 * builds a DeliveryCore with newDelivery, whose POPSMTP settings point at the server's ports, and
 * calls ReceiveNow. Finally it checks what the Fetch methods return and how many messages remain
 * on the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Xml.Serialization;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using Stubs.Mail;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Delivery;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using DeliveryCore = Zentevik.GALNENIA.SpeechExec.Delivery.Delivery;

namespace Tests.Delivery
{
    /// <summary>
    /// Receiving through the delivery layer from the stand-in mail server on 127.0.0.1: the profile is kept in a
    /// settings file, its plug-in settings point at the server.
    /// </summary>
    public class DeliveryReceiveTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so every test runs against a fresh server
        /// that starts with an empty mailbox.
        /// </summary>
        private readonly MailServerStandIn m_server = new MailServerStandIn();
        private readonly DictationPropertyController m_dictPropController = new DictationPropertyController();
        /// <summary>
        /// A Guid in the name keeps the folders of concurrent test instances apart; the folder is
        /// deleted recursively in Dispose.
        /// </summary>
        private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "DeliveryTests_" + Guid.NewGuid().ToString("N"));

        public DeliveryReceiveTests()
        {
            Directory.CreateDirectory(m_sDir);
            // The account is added before Start, so it exists before any client can connect.
            m_server.AddAccount("typist", "secret");
            m_server.Start();
        }

        public void Dispose()
        {
            // The server is disposed first; then the folder and everything received into it is
            // deleted.
            m_server.Dispose();
            Directory.Delete(m_sDir, true);
        }

        internal static string settingsXml(MailServerStandIn server, string sPassword)
        {
            return "<POPSMTP><POP3Server>127.0.0.1</POP3Server><POP3Port>" + server.Pop3Port + "</POP3Port>"
                + "<SMTPServer>127.0.0.1</SMTPServer><SMTPPort>" + server.SmtpPort + "</SMTPPort>"
                + "<UserName>typist</UserName><Password>" + sPassword + "</Password></POPSMTP>";
        }

        /// <summary>
        /// Returns a delivery whose receive folder is "RCV" under the test folder. Initialize is
        /// called before ApplyXMLSettingsString, the same order BadProfile_IsRejected uses.
        /// </summary>
        private DeliveryCore newDelivery(string sPassword = "secret")
        {
            DeliveryCore delivery = new DeliveryCore();
            delivery.Initialize(m_dictPropController, "", "", "", Path.Combine(m_sDir, "RCV"), "");
            delivery.ApplyXMLSettingsString(DeliveryCore.PLUGIN_POPSMTP, settingsXml(m_server, sPassword));
            return delivery;
        }

        /// <summary>Mails the files to the typist as the author's program does, marked with the delivery type.</summary>
        private void mail(string sDeliveryType, string sSubject, params string[] files)
        {
            // SmtpClient.Send is synchronous, so the mail is already on the server when this
            // method returns and a ReceiveNow right after it finds it; both objects are disposed
            // by the using blocks.
            using (SmtpClient smtp = new SmtpClient("127.0.0.1", m_server.SmtpPort))
            using (MailMessage msg = new MailMessage("author@localhost", "typist@localhost", sSubject, "See the attachments."))
            {
                // With a null type no delivery header is added, which gives an ordinary mail like
                // "Lunch?".
                if (sDeliveryType != null)
                    msg.Headers.Add(DeliveryCore.DELIVERY_TYPE_HEADER, sDeliveryType);
                // Each file becomes an attachment named after its own file name.
                foreach (string sFile in files)
                    msg.Attachments.Add(new Attachment(sFile));
                smtp.Send(msg);
            }
        }

        /// <summary>A dictation of the author: sound file and properties file.</summary>
        private string createDictation(string sFolder, string sName, string sAuthor)
        {
            string sSound = Path.Combine(sFolder, sName + ".dss");
            File.WriteAllBytes(sSound, new byte[] { 2, 100, 115, 115, 0, 1, 2, 3, 46, 13, 10, 46 });
            // The properties object belongs to the sound file; the tests attach sSound + ".xml" as
            // the properties file this save produces.
            IDictationProperty dictation = m_dictPropController.GetDictationProperty(sSound, false);
            dictation.Author = sAuthor;
            dictation.SaveDictationProperties();
            return sSound;
        }

        private string newSourceFolder()
        {
            // Each call gives a new folder, so tests that reuse dictation names do not share
            // files.
            string sFolder = Path.Combine(m_sDir, "src" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        /// <summary>Writes the profile into a profile file, as the settings keep it (ProfileCollection.Load reads it).</summary>
        internal static void saveProfile(DeliveryProfileBase profile, string sFile)
        {
            // Wraps the single profile in a ProfileCollection and serializes the whole collection.
            // The directory is created first because File.Create does not create missing
            // directories; an existing file is overwritten.
            ProfileCollection profiles = new ProfileCollection();
            profiles.Profiles.Add(profile);
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            using (FileStream fs = File.Create(sFile))
                new XmlSerializer(typeof(ProfileCollection)).Serialize(fs, profiles);
        }

        [Fact]
        public void AuthorNotification_IsReceivedWithItsAttachment_OtherMailsStay()
        {
            string sFolder = newSourceFolder();
            string sSound = createDictation(sFolder, "D0002", "Smith");
            string sLetter = Path.Combine(sFolder, "Brief für Smith.txt");
            File.WriteAllText(sLetter, "Dear Mr Smith,\r\n.\r\nthe transcription.");
            // Three mails: a notification with sound, properties and letter, a dictation, and a
            // mail without the header. The letter holds a line made of only a dot, and the content
            // comparison below checks that it arrives unchanged.
            mail(DeliveryCore.DELIVERY_TYPE_NOTIFICATION, "D0002 transcribed", sSound, sSound + ".xml", sLetter);
            mail(DeliveryCore.DELIVERY_TYPE_DICTATION, "D0003", sSound, sSound + ".xml");
            mail(null, "Lunch?");

            DeliveryCore delivery = newDelivery();
            DeliveryFailInfo[] fails;
            // Author mode is expected to take only the notification mail.
            delivery.ReceiveNow(DeliveryCore.PLUGIN_POPSMTP, DeliveryCore.enReceivingMode.reMode_Author, out fails);

            DeliveryCore.TDictationInfo info = Assert.Single(delivery.FetchReceivedNotifications());
            Assert.Empty(delivery.FetchReceivedDictations());
            // The author comes from the attached properties file, so the sound and properties
            // files are read back as the dictation.
            Assert.Equal("Smith", Assert.Single(info.olDictationProperties).Author);
            // Only the letter is listed as an extra attachment; the sound and properties files are
            // not.
            string sAttachment = Assert.Single(info.slAttachments);
            Assert.Equal("Brief für Smith.txt", Path.GetFileName(sAttachment));
            Assert.Equal(File.ReadAllText(sLetter), File.ReadAllText(sAttachment));
            // The dictation mail and the untagged mail are left on the server: 3 sent minus 1
            // taken.
            Assert.Equal(2, m_server.CountMessages("typist"));
        }

        [Fact]
        public void ReceivedDictations_AreNotifiedAsTheNotificationSettingsSay()
        {
            string sFolder = newSourceFolder();
            string sNormal = createDictation(sFolder, "D0006", "Smith");
            mail(DeliveryCore.DELIVERY_TYPE_DICTATION, "D0006", sNormal, sNormal + ".xml");
            DeliveryCore delivery = newDelivery();
            DeliveryFailInfo[] fails;
            delivery.ReceiveNow(DeliveryCore.PLUGIN_POPSMTP, DeliveryCore.enReceivingMode.reMode_Transcriptionist, out fails);
            // The user settings are initialised only after the first receive, from a file in the
            // test folder.
            UserSettController.Initialize(Path.Combine(m_sDir, "UserSettings.xml"));

            // by default each new dictation is notified; with urgent ones only, a normal one is not
            Assert.Equal(WLStrings.NOTIF_CRITERIA_ALL_DICTATIONS, ReceivedItemsNotifier.getNotificationCriteria(delivery.FetchReceivedDictations()));
            UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForAllDictations, false, false, false);
            UserSettController.I.setBoolItemValue(SettingIDs.Notif_ForUrgentDictationsOnly, true, false, false);
            Assert.Null(ReceivedItemsNotifier.getNotificationCriteria(delivery.FetchReceivedDictations()));

            // an urgent one among the received is notified, unless notifications are off
            string sUrgent = createDictation(sFolder, "D0007", "Smith");
            IDictationProperty urgent = m_dictPropController.GetDictationProperty(sUrgent, false);
            // The test treats a dictation with Priority 8 as urgent.
            urgent.Priority = 8;
            urgent.SaveDictationProperties();
            mail(DeliveryCore.DELIVERY_TYPE_DICTATION, "D0007", sUrgent, sUrgent + ".xml");
            delivery.ReceiveNow(DeliveryCore.PLUGIN_POPSMTP, DeliveryCore.enReceivingMode.reMode_Transcriptionist, out fails);
            // Both ReceiveNow calls contribute, so received holds 2 entries even though
            // FetchReceivedDictations was already called after the first receive.
            DeliveryCore.TDictationInfo[] received = delivery.FetchReceivedDictations();
            Assert.Equal(2, received.Length);
            Assert.Equal(WLStrings.NOTIF_CRITERIA_URGENT_DICTATIONS, ReceivedItemsNotifier.getNotificationCriteria(received));
            // Disabling notifications wins over the urgent-only criterion for the same received
            // set.
            UserSettController.I.setBoolItemValue(SettingIDs.Notif_NotificationDisabled, true, false, false);
            Assert.Null(ReceivedItemsNotifier.getNotificationCriteria(received));
        }

        [Fact]
        public void BadProfile_IsRejected()
        {
            DeliveryCore delivery = new DeliveryCore();
            delivery.Initialize(m_dictPropController, "", "", "", Path.Combine(m_sDir, "RCV"), "");
            DeliveryFailInfo[] fails;

            // Truncated, not well-formed XML is rejected with ExDeliverySettingsInvalid.
            Assert.Throws<ExDeliverySettingsInvalid>(() => delivery.ApplyXMLSettingsString(DeliveryCore.PLUGIN_POPSMTP, "<POPSMTP><POP3Server>"));
            // Well-formed settings holding only a POP3 port are rejected as well.
            Assert.Throws<ExDeliverySettingsInvalid>(() => delivery.ApplyXMLSettingsString(DeliveryCore.PLUGIN_POPSMTP, "<POPSMTP><POP3Port>110</POP3Port></POPSMTP>"));
            // An unavailable plug-in raises a different exception type from invalid settings.
            Assert.Throws<ExDeliveryPlugInNotAvailable>(() => delivery.ApplyXMLSettingsString(DeliveryCore.PLUGIN_NOTES, "<Notes/>"));
            // Since every apply above failed, the plug-in has no usable settings and receiving
            // reports them as invalid.
            Assert.Throws<ExDeliverySettingsInvalid>(() =>
                delivery.ReceiveNow(DeliveryCore.PLUGIN_POPSMTP, DeliveryCore.enReceivingMode.reMode_Transcriptionist, out fails));
        }
    }
}
