/*
 * Wraps one DpmHandler for the worklist: the static initialize builds it, loads saved device
 * preferences and hooks its events, and deinitialize unhooks them and shuts it down. Handler
 * events are passed outward. Device-ready notifications are marshalled onto the main form's UI
 * thread, connection changes are raised again as DpmConnectionStatusChanged, and the handler's
 * request for the device count is answered from the SpeechMike configuration. Settings are kept as
 * ini files in the local user preference folder: one default file, plus one per device type when
 * saving. Through IDpmAccessor it also exposes the QP recording format and lists device dictations
 * that are long enough for Dragon training.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Data.DictationFileInfo;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DPM;
using Zentevik.GALNENIA.SpeechExec.DPM.Enums;
using Zentevik.GALNENIA.SpeechExec.DPM.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;



namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{

    internal sealed class DPMController : IDpmAccessor
    {
        /// <summary>
        /// Longest author profile name the device is given; longer names are cut to this many
        /// characters by Rules_ActiveAuthorProfileName.
        /// </summary>
        private const int DPM_MAX_KEYWORD_STRINGLEN = 15;

        /// <summary>
        /// Cached path of the default settings file, built on first use by DpmDefaultSettFile.
        /// </summary>
        private string m_DpmDefaultSettFile;

        private object m_lockObj = new object();
	    /// <summary>
	    /// Created in initializeInstance; most members dereference it without a null check, so they
	    /// may only be used between initialize and deinitialize.
	    /// </summary>
	    private DpmHandler m_dpm;
        /// <summary>
        /// The single live instance, or null before initialize and after deinitialize.
        /// </summary>
        private static DPMController m_I;

        #region Singleton


        private DPMController() { Trace.LogEnter(); }


        internal static DPMController I
        {
            get { return m_I; }
        }


        internal static void initialize()
        {
            Trace.LogEnter();

            DPMController newInstance = new DPMController();
            newInstance.initializeInstance();
            m_I = newInstance;
        }


        internal static void deinitialize()
        {
            Trace.LogEnter();

            // Calling deinitialize twice, or before initialize, does nothing.
            if (m_I != null)
            {
                m_I.deinitializeInstance();
                m_I = null;
            }
        }

        #endregion

        #region State machine

        internal static void showTransferSymbolSafe()
        {
            Trace.LogEnter();
        }


        internal static void showSuccessSymbolDelayedSafe()
        {
            Trace.LogEnter();
        }


        internal DpmHandler DPM { get { return m_dpm; } }
		
        #endregion

        internal bool IsConnected { get { return m_dpm.IsReady; } }
        internal string DriveLetter { get { string driveLetter = m_dpm.DriveLetter;    if (driveLetter != null) driveLetter = driveLetter.Trim();    return driveLetter; } }
        /// <summary>
        /// Example: a 20-character profile name yields its first 15 characters, and a 10-character
        /// name is returned unchanged.
        /// </summary>
        internal string Rules_ActiveAuthorProfileName{get{return (UserSettController.QuickAccess.Rules_ActiveAuthorProfileName.Length <= DPM_MAX_KEYWORD_STRINGLEN) ? UserSettController.QuickAccess.Rules_ActiveAuthorProfileName : UserSettController.QuickAccess.Rules_ActiveAuthorProfileName.Substring(0, DPM_MAX_KEYWORD_STRINGLEN);}}
        internal bool IsThirdPartyDeviceConnected { get { return m_dpm.IsThirdPartyDeviceConnected; } }
        /// <summary>
        /// True only when a DPM4 is connected and the handler also reports an author PIN list.
        /// </summary>
        internal bool IsAuthorPinListUsed { get { return m_dpm.IsDpm4Connected && m_dpm.IsAuthorPinListUsed; } }

        private void deinitializeInstance()
        {
            Trace.LogEnter();

            // Handlers are removed before the handler shuts down, so no event reaches this
            // controller while it is tearing down.
            this.disableDeviceEventHandlers();
            m_dpm.Deinitialize();
        }


        private void initializeInstance()
        {
            Trace.LogEnter();

            m_dpm = new DpmHandler();
            // The handler starts with the default author usage text and the truncated active
            // author profile name.
            m_dpm.Initialize(WLStrings.DPM_DEFAULT_AUTHOR_USAGE_TEXT, this.Rules_ActiveAuthorProfileName);

			// Read the DPM preferences (dpm_default.ini) from the local user preference folder.
			loadSettingsFromDefSettFileSafe();

            this.enableDeviceEventHandlers();

            m_dpm.DPMEventDeviceReady += new TemplatedVoidDelegate<int>(m_dpm_DPMEventDeviceReady);
            m_dpm.RequestNumberOfDpms += new Func<int>(m_dpm_RequestNumberOfDpms);
        }

        private void m_dpm_DPMEventDeviceReady(int deviceId)
        {
            try
            {
                // Handler events can arrive off the UI thread, so OnDeviceReady is queued onto the
                // main form with BeginInvoke and this handler returns without waiting. If the form
                // cannot accept the call, for example because it has no window handle yet, the
                // error is logged and the notification is lost.
                WorklistMainClass.I.NormalMainForm.BeginInvoke(new TemplatedVoidDelegate<int>(m_dpm.OnDeviceReady), deviceId);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        private int m_dpm_RequestNumberOfDpms()
        {
            // Answers the handler's question about how many devices to expect from the SpeechMike
            // configuration.
            return SpeechMike2ConfigHelper.I.NumberOfDPMs;
        }


        #region Event handling

        private void enableDeviceEventHandlers()
        {
            Trace.LogEnter();

            m_dpm.ConnectionStatusChanged += new EventHandler(m_dpm_ConnectionStatusChanged);
        }


        private void m_dpm_ConnectionStatusChanged(object sender, EventArgs e)
        {
            // Carries the handler's IsReady state, so subscribers see the same value as
            // IsConnected.
            DpmConnectionStatusChanged?.Invoke(this, new DpmConnectionStatusChangedEventArgs(m_dpm.IsReady));
        }

        private void disableDeviceEventHandlers()
        {
            Trace.LogEnter();

            // Each removal has its own try block, so a failure on one event does not leave the
            // other two attached. A new delegate with the same target and method removes the one
            // that was added earlier.
            if (m_dpm != null)
            {
                try
                {
                    m_dpm.DPMEventDeviceReady -= new TemplatedVoidDelegate<int>(m_dpm_DPMEventDeviceReady);
                }
                catch
                {
                }

                try
                {
                    m_dpm.RequestNumberOfDpms -= new Func<int>(m_dpm_RequestNumberOfDpms);
                }
                catch
                {
                }

                try
                {
                    m_dpm.ConnectionStatusChanged -= new EventHandler(m_dpm_ConnectionStatusChanged);
                }
                catch
                {
                }
            }
        }


        internal bool IsDpm4Connected { get { return m_dpm.IsDpm4Connected; } }
        internal enDpmDeviceType UIDeviceType { get { return m_dpm.DpmDeviceTypeUI; } }
        internal string UIDeviceTypeString { get { return DPMDeviceTypeEnum.getItemText(this.UIDeviceType); } }
        #endregion

        #region Save/load device settings

        /// <summary>
        /// The path is built once as the preference folder followed by dpm_default.ini.
        /// </summary>
        private string DpmDefaultSettFile { get { if (m_DpmDefaultSettFile == null) m_DpmDefaultSettFile = DirectoryHelper.LOCAL_USER_PREF_FOLDER + "dpm_default.ini"; return m_DpmDefaultSettFile; } }


        private bool saveSettingsToDefSettFileSafe()
        {
            Trace.LogEnter();

            try
            {
                // Any exception from the export is logged and turned into a false result.
                saveSettingsToDefSettFileEx();
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError("DPMController.saveSettingsToDefSettFileSafe: " + ex.Message);
            }
            return false;
        }


        private void saveSettingsToDefSettFileEx()
        {
            Trace.LogEnter();

            if (m_dpm == null) return;

            // The default file is always written; a device-specific copy is written as well only
            // while a device is connected.
            StringCollection settFileNames = new StringCollection();
            settFileNames.Add(this.DpmDefaultSettFile);
            if (m_dpm.IsConnected) settFileNames.Add(this.getDeviceDependentSettFile(m_dpm.DpmDeviceType));

            foreach (string settFileName in settFileNames)
            {
                FileInfo settFileInfo = new FileInfo(settFileName);
                // The folder is created if needed and the old file is deleted first, so the export
                // writes a fresh file.
                DirectoryHelper.createDirectory(settFileInfo.DirectoryName);
                DirectoryHelper.deleteFileSafe(settFileName);
                m_dpm.ExportSettings(settFileName, false);
            }
        }


        private void loadSettingsFromDefSettFileEx()
        {
            Trace.LogEnter();

            if (m_dpm == null) return;
            // A missing default file is not an error; the handler simply keeps its own settings.
            if (!DirectoryHelper.CommonFastFileExists(DpmDefaultSettFile)) return;

            m_dpm.ImportSettings(this.DpmDefaultSettFile, false);
        }


        private bool loadSettingsFromDefSettFileSafe()
        {
            Trace.LogEnter();

            try
            {
                // Any exception from the import is logged and turned into a false result.
                loadSettingsFromDefSettFileEx();
                return true;
            }
            catch (Exception ex)
            {
                Trace.LogError("DPMController.loadSettingsFromDefSettFileSafe: " + ex.Message);
            }
            return false;
        }

        #endregion


        /// <summary>
        /// Builds the per-device-type file name from the enum name. IndexOf starting at 1 ignores a
        /// leading underscore. Example: a name "A_B_C" becomes "_B_C" after the first step and "_B"
        /// after the second, giving "dpm_default_B.ini". A name with no underscore after its first
        /// character is kept whole, so "Xyz" gives "dpm_defaultXyz.ini".
        /// </summary>
        private string getDeviceDependentSettFile(enDpmDeviceType dpmDeviceType)
        {
            Trace.LogEnter();

            string devDependentString = dpmDeviceType.ToString();
            devDependentString = (devDependentString.IndexOf("_", 1) == -1) ? devDependentString : devDependentString.Substring(devDependentString.IndexOf("_", 1));
            devDependentString = (devDependentString.IndexOf("_", 1) == -1) ? devDependentString : devDependentString.Substring(0, devDependentString.IndexOf("_", 1));

            string settFileName = DirectoryHelper.LOCAL_USER_PREF_FOLDER + Path.GetFileNameWithoutExtension(this.DpmDefaultSettFile) + devDependentString + Path.GetExtension(this.DpmDefaultSettFile);
            return settFileName;
        }


        #region IDpmAccessor Members

        public event Zentevik.GALNENIA.SpeechExec.Common.EventHandling.DpmConnectionStatusChangedEventHandler DpmConnectionStatusChanged;


        bool IDpmAccessor.IsConnected { get { return m_dpm.IsReady; } }
        public string DeviceTypeString { get { return UIDeviceTypeString; } }
        /// <summary>
        /// Only DPM3 and DPM4 device types are treated as capable of the QP format.
        /// </summary>
        public bool IsQPCapable { get { return (Dpm3Helper.IsDpm3Device(m_dpm.DpmDeviceType)  ||  Dpm3Helper.IsDpm4Device(m_dpm.DpmDeviceType)); } }


        public void SetRecordingFormatToQP()
        {
            Trace.LogEnter();
            m_dpm.SetRecordingFormatToQP();
        }

        
        public DPMFILESDataTable GetSuitableDictationsForDragonTraining()
        {
            Trace.LogEnter();

            DPMFILESDataTable dpmDictationTable = new DPMFILESDataTable();

            // When no device is ready, or its drive cannot be found, an empty table is returned
            // instead of an error.
            if ((!this.IsConnected) || (!ObjectFactory.GetInstance<IOOperation>(true).DirectoryExists(m_dpm.DriveLetter))) return dpmDictationTable;

            IDictationProperty[] dictationProperties = new IDictationProperty[0];
            DictContWrapper.DictPropController.GetDictationPropertiesOfAllFiles(m_dpm.DriveLetter, ref dictationProperties);

            foreach (IDictationProperty dictPropObj in dictationProperties)
            {
                TimeSpan dictationLength = GetDictationLength(dictPropObj);
                // Only .ds2 and .dss files are kept; the extension is compared without regard to
                // case.
                if (string.Compare(Path.GetExtension(dictPropObj.DictationFileName), ".ds2", true) == 0  || string.Compare(Path.GetExtension(dictPropObj.DictationFileName), ".dss", true) == 0)
                {
                    // Dictations shorter than four minutes are skipped. A length that could not be
                    // read counts as zero, so such files never appear in the table.
                    if (dictationLength.TotalMinutes >= 4.0)
                    {
                        DPMFILESRow newRow = dpmDictationTable.NewDPMFILESRow();

                        newRow.DPMDL_CREATIONDATETIME = dictPropObj.CreationDateTime;
                        newRow.DPMDL_DICTLENGTH = dictationLength;
                        newRow.DPMDL_FILENAME = Path.GetFileName(dictPropObj.DictationFileName);
                        newRow.DPMDL_FILESPEC = dictPropObj.DictationFileName;
                        newRow.DPMDL_ISENCRYPTED = dictPropObj.Encrypted;

                        dpmDictationTable.AddDPMFILESRow(newRow);
                    }
                }
            }
            return dpmDictationTable;
        }

        
        private TimeSpan GetDictationLength(IDictationProperty dictationProperty)
        {
            Trace.LogEnter();

            try
            {
                // The stored length is in milliseconds and is converted to a TimeSpan; any failure
                // yields a zero length.
                return DateHelper.intMillisecToTimeSpanSecondRounded(dictationProperty.DictationLength);
            }
            catch
            {
                return new TimeSpan(0);
            }
        }


        public bool IsRecordingFormatQP
        {
            get
            {              
                return (m_dpm.IsRecordingFormatQP);
            }
        }

        public void DownloadDictationFromDPM(string sourcePath, string destinationPath)
        {
            Trace.LogEnter("", "{0}, {1}", sourcePath, destinationPath);
            // A plain file copy through the IOOperation service; any conversion or cleanup happens
            // elsewhere.
            ObjectFactory.GetInstance<IOOperation>(true).CopyFile(sourcePath, destinationPath);
        }
        #endregion
    }
}
