using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Stubs.DialUp;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Delivery.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Delivery.PlugIns;
using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.Delivery
{
    /// <summary>
    /// Receives dictations (transcriptionist) and notifications about them (author) through the delivery plug-in of
    /// a profile, opening a dial-up connection for it where set. A mail is one received item when its
    /// X-SpeechExec-Delivery header says "Dictation" or "Notification"; its files are stored in a folder of their own
    /// in the receiving folder, where FetchReceivedDictations / FetchReceivedNotifications find them.
    /// </summary>
    public partial class Delivery
    {
        #region Nested types

        public enum enReceivingMode
        {
            reMode_Author,
            reMode_Transcriptionist
        }

        /// <summary>One received item: its folder, its dictations and its other files (full paths).</summary>
        public struct TDictationInfo
        {
            public string sPath;
            public IDictationProperty[] olDictationProperties;
            public string[] slAttachments;
        }

        #endregion

        #region Consts

        public const string PLUGIN_SIMPLE_MAPI = "PlugInSMAPI";
        public const string PLUGIN_EXTENDED_MAPI = "PlugInMAPI";
        public const string PLUGIN_POPSMTP = "PlugInPOPSMTP";
        public const string PLUGIN_FTP = "PlugInFTP";
        public const string PLUGIN_GROUPWISE = "PlugInGroupwise";
        public const string PLUGIN_NOTES = "PlugInNotes";

        /// <summary>Mail header that marks a delivery mail, with one of the two values below.</summary>
        public const string DELIVERY_TYPE_HEADER = "X-SpeechExec-Delivery";
        public const string DELIVERY_TYPE_DICTATION = "Dictation";
        public const string DELIVERY_TYPE_NOTIFICATION = "Notification";

        private const string DICTATION_FOLDER_PREFIX = "DICT_";
        private const string NOTIFICATION_FOLDER_PREFIX = "NOTIF_";
        private const string TEMP_FOLDER_PREFIX = "SEDelivery_";

        #endregion

        #region Member variables

        private IDictationPropertyControl m_dictPropControl;
        private string m_sReceivingPath = "";
        private readonly Dictionary<string, DeliveryPlugInBase> m_plugIns = new Dictionary<string, DeliveryPlugInBase>();
        private RasConnection m_dialUpConnection;

        #endregion

        #region Events and properties

        public event DelDeliveryProgress DeliveryProgressEvent;

        /// <summary>Raised before the delivery shows a window of its own, and Closed after it.</summary>
        public event EventHandler DeliveryCustomWindowDisplayed;
        public event EventHandler DeliveryCustomWindowClosed;

        public event DelRequestWindowHandle RequestWindowHandle;

        public bool UseDialUpConnection { get; set; }

        /// <summary>The phone-book entry to dial.</summary>
        public string DialUpProfile { get; set; }

        public bool WarnBeforeSwitchingToDialUpConnection { get; set; }

        /// <summary>False: the user is asked before the connection is closed.</summary>
        public bool HangUpAfterTransmissionHasBeenFinished { get; set; }

        #endregion

        #region Setup

        /// <summary>
        /// Deletes the temporary folders of earlier runs (a run decodes each mail in one before it goes to the
        /// receiving folder).
        /// </summary>
        public static void DeleteTempDirectories()
        {
            foreach (string sFolder in Directory.GetDirectories(Path.GetTempPath(), TEMP_FOLDER_PREFIX + "*"))
                DirectoryHelper.deleteDirectorySafe(sFolder, true);
        }

        /// <summary>
        /// Sets the property reader and the receiving folder (created if missing). The inbox, outbox and sent-items
        /// folders and the preferences file belong to sending, which this program does not do; they are taken as
        /// the callers pass them.
        /// </summary>
        public void Initialize(IDictationPropertyControl dictPropControl, string sInbox, string sOutbox, string sSentItems,
            string sReceivingPath, string sLocalPreferencesFile)
        {
            m_dictPropControl = dictPropControl;
            m_sReceivingPath = sReceivingPath;
            Directory.CreateDirectory(m_sReceivingPath);
        }

        /// <summary>
        /// Sets up the plug-in from the XML settings of a profile; throws ExDeliverySettingsInvalid for settings
        /// that cannot be read and ExDeliveryPlugInNotAvailable for a mail system this computer does not have.
        /// </summary>
        public void ApplyXMLSettingsString(string sPluginID, string sXMLSettings)
        {
            DeliveryPlugInBase plugIn;
            switch (sPluginID)
            {
                case PLUGIN_POPSMTP:
                    plugIn = new PlugInPOPSMTP();
                    break;
                case PLUGIN_FTP:
                    plugIn = new PlugInFTP();
                    break;
                default:
                    throw new ExDeliveryPlugInNotAvailable(string.Format("The delivery method '{0}' is not available on this computer.", sPluginID));
            }

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(sXMLSettings ?? "");
            }
            catch (XmlException ex)
            {
                throw new ExDeliverySettingsInvalid("The settings of the delivery profile cannot be read.", ex);
            }

            plugIn.ApplySettings(doc.DocumentElement);
            m_plugIns[sPluginID] = plugIn;
        }

        /// <summary>
        /// Tests every plug-in set up; fills in a short and a full description per plug-in ID. True when all passed.
        /// </summary>
        public bool TestPlugins(Hashtable htDescriptions, Hashtable htFullDescriptions)
        {
            bool bAllPassed = true;
            foreach (KeyValuePair<string, DeliveryPlugInBase> plugIn in m_plugIns)
            {
                string sDescription, sFullDescription;
                bAllPassed &= plugIn.Value.Test(out sDescription, out sFullDescription);
                htDescriptions[plugIn.Key] = sDescription;
                htFullDescriptions[plugIn.Key] = sFullDescription;
            }
            return bAllPassed;
        }

        #endregion

        #region Dial-up

        /// <summary>
        /// Dials DialUpProfile when dial-up is on and no connection is open, asking first if so set. Throws when
        /// the user declines or the dialling fails.
        /// </summary>
        public void PrepareDialUpConnectionIfNecessary()
        {
            if (!UseDialUpConnection || RasConnection.GetActiveConnections().Length > 0)
                return;

            if (WarnBeforeSwitchingToDialUpConnection
                && !askUser(string.Format("Connect to '{0}' now to send and receive?", DialUpProfile)))
            {
                throw new ExBaseDeliveryException("The dial-up connection was not opened.");
            }

            try
            {
                m_dialUpConnection = RasConnection.Dial(DialUpProfile);
            }
            catch (Exception ex)
            {
                throw new ExBaseDeliveryException(string.Format("The dial-up connection '{0}' cannot be opened.", DialUpProfile), ex);
            }
        }

        /// <summary>Hangs up the connection this object opened, asking first unless set to hang up.</summary>
        public void CloseDialUpConnectionIfNecessary()
        {
            if (m_dialUpConnection == null)
                return;

            if (!HangUpAfterTransmissionHasBeenFinished
                && !askUser(string.Format("Close the dial-up connection '{0}'?", m_dialUpConnection.EntryName)))
            {
                return;
            }

            m_dialUpConnection.HangUp();
            m_dialUpConnection = null;
        }

        #endregion

        #region Receiving

        /// <summary>
        /// Receives with the plug-in set up under the ID (see ApplyXMLSettingsString). Items that could not be
        /// taken are in failInfos.
        /// </summary>
        public void ReceiveNow(string sPluginID, enReceivingMode mode, out DeliveryFailInfo[] failInfos)
        {
            DeliveryPlugInBase plugIn;
            if (sPluginID == null || !m_plugIns.TryGetValue(sPluginID, out plugIn))
                throw new ExDeliverySettingsInvalid(string.Format("The delivery method '{0}' has not been set up.", sPluginID));

            List<DeliveryFailInfo> fails = new List<DeliveryFailInfo>();
            plugIn.Receive(this, mode, fails);
            failInfos = fails.ToArray();
        }

        /// <summary>The received dictations in the receiving folder (also those left there by earlier runs).</summary>
        public TDictationInfo[] FetchReceivedDictations()
        {
            return fetchReceivedItems(DICTATION_FOLDER_PREFIX);
        }

        /// <summary>The received notifications in the receiving folder (also those left there by earlier runs).</summary>
        public TDictationInfo[] FetchReceivedNotifications()
        {
            return fetchReceivedItems(NOTIFICATION_FOLDER_PREFIX);
        }

        private TDictationInfo[] fetchReceivedItems(string sFolderPrefix)
        {
            List<TDictationInfo> items = new List<TDictationInfo>();
            if (!Directory.Exists(m_sReceivingPath))
                return items.ToArray();

            foreach (string sFolder in Directory.GetDirectories(m_sReceivingPath, sFolderPrefix + "*"))
            {
                IDictationProperty[] arrProps = new IDictationProperty[0];
                m_dictPropControl.GetDictationPropertiesOfAllFiles(sFolder, ref arrProps);

                // the files that are no part of a dictation
                List<string> attachments = new List<string>(Directory.GetFiles(sFolder));
                foreach (IDictationProperty prop in arrProps)
                {
                    attachments.RemoveAll(f => DirectoryHelper.dirCompareByPath(f, prop.DictationFileName) || DirectoryHelper.dirCompareByPath(f, prop.XMLFileName)
                        || DirectoryHelper.dirCompareByPath(f, prop.SpecialInstructionFileName));
                }

                TDictationInfo info = new TDictationInfo();
                info.sPath = sFolder;
                info.olDictationProperties = arrProps;
                info.slAttachments = attachments.ToArray();
                items.Add(info);
            }
            return items.ToArray();
        }

        /// <summary>
        /// Stores the files of a received mail as a new item of the mode. They are decoded in a temporary folder
        /// first, so a mail that cannot be decoded leaves nothing in the receiving folder.
        /// </summary>
        internal void storeReceivedItem(enReceivingMode mode, List<MimePart> parts)
        {
            string sTemp = Path.Combine(Path.GetTempPath(), TEMP_FOLDER_PREFIX + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sTemp);
            try
            {
                foreach (MimePart part in parts)
                {
                    string sName = part.FileName;
                    if (string.IsNullOrEmpty(sName))
                        continue;   // the mail text

                    foreach (char c in Path.GetInvalidFileNameChars())
                        sName = sName.Replace(c, '_');

                    File.WriteAllBytes(Path.Combine(sTemp, sName), part.GetContent());
                }

                string sTarget = Path.Combine(m_sReceivingPath,
                    (mode == enReceivingMode.reMode_Author ? NOTIFICATION_FOLDER_PREFIX : DICTATION_FOLDER_PREFIX) + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(sTarget);
                foreach (string sFile in Directory.GetFiles(sTemp))
                {
                    File.Copy(sFile, Path.Combine(sTarget, Path.GetFileName(sFile)));
                }
            }
            finally
            {
                Directory.Delete(sTemp, true);
            }
        }

        /// <summary>Raises DeliveryProgressEvent; true when a listener asked to stop.</summary>
        internal bool reportProgress(int iPercentage)
        {
            DeliveryProgressEventArgs e = new DeliveryProgressEventArgs();
            e.iPercentageCompleted = iPercentage;

            DelDeliveryProgress handler = DeliveryProgressEvent;
            if (handler != null)
                handler(e);

            return e.Cancel;
        }

        #endregion

        #region Windows of the delivery

        /// <summary>Shows the delivery information of a dictation.</summary>
        public void DisplayDeliveryItem(IWin32Window owner, string sDictFileName, string sDeliveryInfo)
        {
            showCustomWindow(() => MessageBox.Show(owner, sDeliveryInfo, Path.GetFileName(sDictFileName),
                MessageBoxButtons.OK, MessageBoxIcon.Information));
        }

        private bool askUser(string sQuestion)
        {
            RequestWindowHandleEventArgs e = new RequestWindowHandleEventArgs();
            DelRequestWindowHandle handler = RequestWindowHandle;
            if (handler != null)
                handler(e);

            IWin32Window owner = e.Handle == 0 ? null : new WindowOwner(new IntPtr(e.Handle));
            return showCustomWindow(() => MessageBox.Show(owner, sQuestion, "Send/Receive",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes;
        }

        private DialogResult showCustomWindow(Func<DialogResult> show)
        {
            if (DeliveryCustomWindowDisplayed != null)
                DeliveryCustomWindowDisplayed(this, EventArgs.Empty);
            try
            {
                return show();
            }
            finally
            {
                if (DeliveryCustomWindowClosed != null)
                    DeliveryCustomWindowClosed(this, EventArgs.Empty);
            }
        }

        private sealed class WindowOwner : IWin32Window
        {
            internal WindowOwner(IntPtr hWnd)
            {
                Handle = hWnd;
            }

            public IntPtr Handle { get; private set; }
        }

        #endregion
    }
}
