// Tests of Receive now through part 003 as the program runs it: DeliveryController started by its
// function, receiving from the stand-in mail server on 127.0.0.1 with the active profile of the
// user's settings, routing the dictations into the inbox; a stop during the cycle, the server refusing;
// the test of the servers of the active profiles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SpExec.Common.Profiles;
using SpExec.Common.Profiles.Delivery;
using Stubs.Ftp;
using Stubs.Mail;
using Tests.Workflow;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using DeliveryCore = Zentevik.GALNENIA.SpeechExec.Delivery.Delivery;

namespace Tests.Delivery
{
    /// <summary>
    /// Runs Receive now the way the worklist does, through FunctionalityHandlers.sendNow and
    /// DeliveryController, against a local mail server with the account typist/secret. Each test
    /// saves an active profile into its own settings folder, mails dictations to the server with
    /// SmtpClient, initializes the controller, then calls receiveNow. receiveNow hooks the
    /// performer's non-public progress and thread-stopped events by reflection, starts the cycle
    /// and pumps the message loop until the delivery thread has stopped. The tests then check each
    /// step's status, the files routed into the inbox and how many messages are left on the server.
    /// The "UserSettings" collection keeps these tests from running in parallel with others that
    /// change user settings.
    /// </summary>
    [Collection("UserSettings")]
    public class DeliveryControllerTests : IDisposable
    {
        /// <summary>
        /// Creates the test's own worklist folders and settings location; Dispose removes them
        /// after the controller and server.
        /// </summary>
        private readonly WorklistTestFolders m_folders = new WorklistTestFolders();
        private readonly MailServerStandIn m_server = new MailServerStandIn();
        private readonly string m_inbox;

        public DeliveryControllerTests()
        {
            m_inbox = m_folders[FolderType.INBOX_FOLDER];
            // The account must exist before Start, since the profile logs in as it.
            m_server.AddAccount("typist", "secret");
            m_server.Start();
            // the new-dictation pop-up belongs to the main window
            UserSettController.I.setBoolItemValue(SettingIDs.Notif_NotificationDisabled, true, false, false);
        }

        public void Dispose()
        {
            // The controller is deinitialized before the server and folders go away, so no
            // delivery thread outlives them.
            DeliveryController.deinitialize();
            m_server.Dispose();
            m_folders.Dispose();
        }

        /// <summary>The typist's active e-mail profile in the settings, for the mail server with the password.</summary>
        private void setActiveProfile(string sPassword)
        {
            // The profile is written to the file named after the e-mail profiles setting, with
            // POP/SMTP settings pointing at this server and the given password.
            DeliveryReceiveTests.saveProfile(new EMailProfileBase { ID = "office", Name = "Office", MailSystem = enEMailSystem.POPSMTP, SpecialSettingString = DeliveryReceiveTests.settingsXml(m_server, sPassword) },
                Path.Combine(m_folders.Dir, SettingIDs.WL_EMailProfiles.Name + ".xml"));
            // "office" matches the ID of the profile saved above.
            UserSettController.I.setStringItemValue(SettingIDs.ManDel_ActiveMailProfileID, "office", true);
        }

        /// <summary>Mails an author's dictation (sound and properties) to the typist, as the author's program does.</summary>
        private void mailDictation(string sName)
        {
            // Each dictation is made in its own subdirectory, 300 long and authored by Smith; the
            // inbox test reads both values back.
            string sSound = WorklistTestFolders.makeDictation(Directory.CreateDirectory(Path.Combine(m_folders.Dir, sName)).FullName,
                sName + ".wav", 300, "Smith");
            using (SmtpClient smtp = new SmtpClient("127.0.0.1", m_server.SmtpPort))
            using (MailMessage msg = new MailMessage("author@localhost", "typist@localhost", sName, "Dictation"))
            {
                // The delivery header marks the mail as carrying a dictation, and the sound and
                // its properties file travel as two attachments.
                msg.Headers.Add(DeliveryCore.DELIVERY_TYPE_HEADER, DeliveryCore.DELIVERY_TYPE_DICTATION);
                msg.Attachments.Add(new Attachment(sSound));
                msg.Attachments.Add(new Attachment(sSound + ".xml"));
                smtp.Send(msg);
            }
        }

        /// <summary>
        /// Runs Receive now from its function and waits for the end of the cycle and of its thread; each step of the cycle is passed
        /// to onStep on the delivery thread as the progress window gets it. Returns the steps.
        /// </summary>
        private List<DeliveryProgressItem> receiveNow(Action<DeliveryProgressItem> onStep = null)
        {
            // One item is reported many times as it progresses; it is listed once and its state
            // read at the end.
            List<DeliveryProgressItem> steps = new List<DeliveryProgressItem>();
            ManualResetEvent finished = new ManualResetEvent(false);
            DeliveryController.DelDeliveryProgressItemUpdated handler = e =>
            {
                // The handler runs on the delivery thread while step reads the list, so both lock
                // it.
                lock (steps)
                    if (!steps.Contains(e.ProgItem)) steps.Add(e.ProgItem);
                onStep?.Invoke(e.ProgItem);
            };
            // The performer is a private field of the controller, and its events are non-public,
            // so they are reached by reflection.
            object performer = typeof(DeliveryController).GetField("m_delPerformer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DeliveryController.I);
            foreach (string sEvent in new[] { "DeliveryProgressItemPrepared", "DeliveryProgressItemUpdated" })
                performer.GetType().GetEvent(sEvent, BindingFlags.NonPublic | BindingFlags.Instance).GetAddMethod(true).Invoke(performer,
                    new object[] { Delegate.CreateDelegate(performer.GetType().GetEvent(sEvent, BindingFlags.NonPublic | BindingFlags.Instance).EventHandlerType, handler.Target, handler.Method) });
            // the cycle has ended once the controller's own handler of the thread's end has run (it is added first)
            performer.GetType().GetEvent("DeliveryThreadStopped", BindingFlags.NonPublic | BindingFlags.Instance).GetAddMethod(true).Invoke(performer,
                new object[] { new EventHandler((s, e) => finished.Set()) });

            // Starts the cycle as the menu function does.
            FunctionalityHandlers.sendNow();
            // Pumps messages in 10 ms slices, at most 1000 times, so the progress window's work on
            // the UI thread can run while the cycle goes on.
            for (int i = 0; i < 1000 && !finished.WaitOne(10); i++)
                Application.DoEvents();
            // Fails the test if the thread has not stopped within the pumping above.
            Assert.True(finished.WaitOne(0));
            return steps;
        }

        private static DeliveryProgressItem step(List<DeliveryProgressItem> steps, string sName)
        {
            // Single fails if the named step was never reported.
            lock (steps) return steps.Single(s => s.ItemName == sName);
        }

        [Fact]
        public void ReceiveNow_BringsADictationMailedToTheServerIntoTheInbox()
        {
            setActiveProfile("secret");
            mailDictation("d0001");
            DeliveryController.initialize();

            List<DeliveryProgressItem> steps = receiveNow();

            Assert.Equal(enDeliveryProgressStatus.Done, step(steps, WLStrings.DELIVERY_STEP_EMAIL_RECEIVING).Status);
            Assert.Equal(enDeliveryProgressStatus.Done, step(steps, WLStrings.DELIVERY_STEP_ROUTING_TRAN_DICT).Status);
            Assert.Equal("Smith", WorklistTestFolders.read(Path.Combine(m_inbox, "d0001.wav")).Author);
            Assert.Equal(300, WorklistTestFolders.read(Path.Combine(m_inbox, "d0001.wav")).DictationLength);
            // Received mails are taken off the server.
            Assert.Equal(0, m_server.CountMessages("typist"));
            // The cycle showed the progress window, and it is still visible.
            Assert.True(Application.OpenForms.OfType<FrmDeliveryProgress>().Single().Visible);
        }

        [Fact]
        public void StopDuringTheCycle_RoutesWhatCameAndLeavesTheRestOnTheServer()
        {
            setActiveProfile("secret");
            foreach (string sName in new[] { "d0001", "d0002", "d0003" })
                mailDictation(sName);
            DeliveryController.initialize();

            // Stop is pressed once the second mail is being taken.
            List<DeliveryProgressItem> steps = receiveNow(s =>
            {
                if (s.ItemName == WLStrings.DELIVERY_STEP_EMAIL_RECEIVING && s.Percentage > 0)
                    DeliveryController.I.requestStop();
            });

            Assert.Equal(enDeliveryProgressStatus.Canceled, step(steps, WLStrings.DELIVERY_STEP_EMAIL_RECEIVING).Status);
            // The two mails taken before the stop are routed into the inbox, each as sound and
            // properties.
            Assert.Equal(new[] { "d0001.wav", "d0001.wav.xml", "d0002.wav", "d0002.wav.xml" }, Directory.GetFiles(m_inbox).Select(Path.GetFileName).OrderBy(n => n));
            // The mail not yet taken stays on the server.
            Assert.Equal(1, m_server.CountMessages("typist"));
        }

        [Fact]
        public void ServerRefusingTheLogin_IsShownInTheProgressAndNothingIsTaken()
        {
            setActiveProfile("wrong");
            mailDictation("d0001");
            DeliveryController.initialize();

            List<DeliveryProgressItem> steps = receiveNow();

            DeliveryProgressItem receiving = step(steps, WLStrings.DELIVERY_STEP_EMAIL_RECEIVING);
            Assert.Equal(enDeliveryProgressStatus.ErrorsOccurred, receiving.Status);
            // "-ERR" is the POP3 error reply the server sent for the refused login.
            Assert.Contains("-ERR", receiving.Description);
            Assert.Empty(Directory.GetFiles(m_inbox));
            // Nothing was received, so the mail stays on the server.
            Assert.Equal(1, m_server.CountMessages("typist"));
        }

        [Fact]
        public void TestPlugins_TriesTheServerOfEachActiveProfile()
        {
            setActiveProfile("secret");
            using (FtpServerStandIn ftp = new FtpServerStandIn(m_folders.Dir, "typist", "ftpsecret"))
            {
                ftp.Start();
                DeliveryReceiveTests.saveProfile(new FTPProfile { ID = "ftp", Name = "FTP", SpecialSettingString = "<FTP><Server>127.0.0.1</Server><Port>"
                    + ftp.Port + "</Port><UserName>typist</UserName><Password>wrong</Password></FTP>" }, Path.Combine(m_folders.Dir, SettingIDs.WL_FTPProfiles.Name + ".xml"));
                UserSettController.I.setStringItemValue(SettingIDs.WL_FTPActiveProfileID, "ftp", true);
                DeliveryController.initialize();
                ArrayList items = new ArrayList();

                // One server failing makes the test return false, while each active profile still
                // gets its own log item.
                Assert.False(DeliveryController.I.TestPlugins(items));
                Assert.Equal("OK", items.Cast<LogItem>().Single(i => i.ItemName == WLStrings.DELIVERY_SMTP_POP).Description);
                // 530 is the FTP reply for a refused login.
                Assert.Contains("530", items.Cast<LogItem>().Single(i => i.ItemName == WLStrings.DELIVERY_FTP).Description);
            }
        }
    }
}
