using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using PIA.DpmCtrlLib;

using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.DPM.Enums;
using Zentevik.GALNENIA.SpeechExec.DPM.Helpers;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace Zentevik.GALNENIA.SpeechExec.DPM
{
    /// <summary>
    /// The program's side of the pocket dictation device. It drives the device control and follows
    /// its events (connected, ready, disconnected, file operations), keeps the program's device
    /// settings (imported from and exported to an ini file), puts the active author on the device,
    /// and lists and copies the files on the device. The handler serves one device at a time: the
    /// first one connected.
    /// </summary>
    public partial class DpmHandler
    {
        private const int NO_DEVICE = -1;
        private const string SETTINGS_SECTION = "[DPMSettings]";
        private const string KEYWORDS_SECTION = "[Keywords]";

        /// <summary>
        /// Download mode of the settings for downloading the dictations as soon as the device is
        /// ready.
        /// </summary>
        private const int DOWNLOAD_MODE_AUTOMATIC = 1;

        /// <summary>
        /// A file operation of the device that has not ended within this time counts as failed.
        /// </summary>
        private static readonly TimeSpan FILE_OPERATION_TIMEOUT = TimeSpan.FromMinutes(5);

        private static readonly ILog s_log = Logger.GetLogger("DpmHandler");

        private DPMControl m_control;
        private _DDPMControlEvents_EventProvider m_events;
        private IDPMDeviceSettings m_settings;
        private IDPMDeviceCapabilities m_capabilities;
        private string m_authorUsageText;
        private string m_authorName;
        private int m_deviceId = NO_DEVICE;
        private enDpmDeviceType m_deviceType = enDpmDeviceType.DPM_UNKNOWN;
        private enDpmDeviceType m_lastDeviceType = enDpmDeviceType.DPM_UNKNOWN;
        private string m_driveLetter;

        /// <summary>
        /// The ended file operations by operation id, until the caller waiting for one takes it.
        /// </summary>
        private readonly Dictionary<ulong, FileOperationResult> m_endedOperations = new Dictionary<ulong, FileOperationResult>();

        #region Events

        /// <summary>
        /// The connected device has reported ready, on the control's thread. The subscriber calls
        /// OnDeviceReady on the thread that may use the device.
        /// </summary>
        public event TemplatedVoidDelegate<int> DPMEventDeviceReady;

        /// <summary>
        /// Asked for the number of pocket devices plugged in.
        /// </summary>
        public event Func<int> RequestNumberOfDpms;

        /// <summary>
        /// The device has become ready for use (IsReady true) or has been disconnected.
        /// </summary>
        public event EventHandler ConnectionStatusChanged;

        #endregion

        #region State

        /// <summary>
        /// A device is connected; it may not be ready yet.
        /// </summary>
        public bool IsConnected { get { return m_deviceId != NO_DEVICE; } }

        /// <summary>
        /// The connected device has been taken into use by OnDeviceReady.
        /// </summary>
        public bool IsReady { get; private set; }

        /// <summary>
        /// The root of the ready device's drive; null without a ready device.
        /// </summary>
        public string DriveLetter { get { return m_driveLetter; } }

        public enDpmDeviceType DpmDeviceType { get { return m_deviceType; } }

        /// <summary>
        /// The type to show: the connected device's, otherwise the last ready device's.
        /// </summary>
        public enDpmDeviceType DpmDeviceTypeUI { get { return IsReady ? m_deviceType : m_lastDeviceType; } }

        public bool DPMDeviceTypeIsDPM3 { get { return Dpm3Helper.IsDpm3Device(m_deviceType); } }

        public bool IsDpm4Connected { get { return IsReady && Dpm3Helper.IsDpm4Device(m_deviceType); } }

        /// <summary>
        /// A device is ready whose type is not one of the program's own device types.
        /// </summary>
        public bool IsThirdPartyDeviceConnected { get { return IsReady && m_deviceType == enDpmDeviceType.DPM_UNKNOWN; } }

        public bool IsAuthorPinListUsed { get { return CurrentSettings.IsAuthorPinListUsed; } }

        public bool IsRecordingFormatQP { get { return CurrentSettings.RecordingMode == dpmCompressionMode.dpmQualityPlayNoSilenceComp; } }

        /// <summary>
        /// The program's settings ask for downloading a device's dictations as soon as it is ready.
        /// </summary>
        public bool IsAutoDownloadEnabled { get { return m_settings.DownloadMode == DOWNLOAD_MODE_AUTOMATIC; } }

        /// <summary>
        /// The ready device's settings, otherwise the program's.
        /// </summary>
        private IDPMDeviceSettings CurrentSettings { get { return IsReady ? m_control.GetDeviceSettings(m_deviceId) : m_settings; } }

        #endregion

        #region Initialize / Deinitialize

        /// <summary>
        /// Starts the device control. Keyword 1 of the devices is the author: a device without a
        /// name for it gets defaultAuthorUsageText, and activeAuthorProfileName is set as the
        /// author of new recordings.
        /// </summary>
        public void Initialize(string defaultAuthorUsageText, string activeAuthorProfileName)
        {
            m_authorUsageText = defaultAuthorUsageText;
            m_authorName = activeAuthorProfileName;
            m_settings = new DPMDeviceSettings();
            applyAuthor(m_settings);

            m_control = new DPMControl();
            // The runtime builds the same provider for a control that declares its event
            // interface; the control's events reach the handlers below through its sink helpers.
            m_events = new _DDPMControlEvents_EventProvider(m_control);
            m_events.add_DPMEventDeviceConnected(onDeviceConnected);
            m_events.add_DPMEventDeviceReady(onDeviceReady);
            m_events.add_DPMEventDeviceDisconnected(onDeviceDisconnected);
            m_events.add_DPMEventError(onError);
            m_events.add_DPMEventFileOperationGetFileListCompleted(onGetFileListCompleted);
            m_events.add_DPMEventFileOperationGetFileListError(onGetFileListError);
            m_events.add_DPMEventFileOperationCopyCompleted(onCopyCompleted);
            m_events.add_DPMEventFileOperationCopyError(onCopyError);

            m_control.Initialize();
        }

        public void Deinitialize()
        {
            if (m_control == null) return;

            m_control.Terminate();
            m_events.Dispose();
            m_events = null;
            m_control = null;
            resetDevice();
        }

        #endregion

        #region Device events

        private void onDeviceConnected(int deviceId)
        {
            s_log.Info("Device connected: " + deviceId);
            if (m_deviceId == NO_DEVICE) m_deviceId = deviceId;
        }

        private void onDeviceReady(int deviceId)
        {
            if (deviceId != m_deviceId) return;

            try
            {
                DPMEventDeviceReady?.Invoke(deviceId);
            }
            catch (Exception ex)
            {
                // A failing subscriber must not throw back into the device control.
                s_log.Error("Handling the ready device failed: " + ex);
            }
        }

        /// <summary>
        /// Takes the connected device into use: reads its type, capabilities and drive, puts the
        /// author on it and raises ConnectionStatusChanged. While more than one pocket device is
        /// plugged in, none is taken into use, since the control addresses one device at a time.
        /// </summary>
        public void OnDeviceReady(int deviceId)
        {
            if (deviceId != m_deviceId || IsReady) return;

            int numberOfDpms = (RequestNumberOfDpms != null) ? RequestNumberOfDpms() : 1;
            if (numberOfDpms > 1)
            {
                s_log.Warn(string.Format("{0} pocket devices are plugged in; device {1} is not used.", numberOfDpms, deviceId));
                return;
            }

            try
            {
                int rawType = (int)m_control.GetDeviceType(deviceId);
                m_deviceType = Enum.IsDefined(typeof(enDpmDeviceType), rawType) ? (enDpmDeviceType)rawType : enDpmDeviceType.DPM_UNKNOWN;
                m_capabilities = m_control.GetDeviceCapabilities(deviceId);
                m_driveLetter = m_control.GetDriveLetter(deviceId);

                IDPMDeviceSettings deviceSettings = m_control.GetDeviceSettings(deviceId);
                if (applyAuthor(deviceSettings)) m_control.SetDeviceSettings(deviceId, deviceSettings);
            }
            catch (COMException ex)
            {
                // The device was pulled out while it was being read.
                s_log.Error("Reading the device failed: " + ex.Message);
                resetDevice();
                return;
            }

            m_lastDeviceType = m_deviceType;
            IsReady = true;
            raiseConnectionStatusChanged();
        }

        private void onDeviceDisconnected(int deviceId)
        {
            s_log.Info("Device disconnected: " + deviceId);
            if (deviceId != m_deviceId) return;

            bool wasReady = IsReady;
            resetDevice();
            if (wasReady) raiseConnectionStatusChanged();
        }

        private void raiseConnectionStatusChanged()
        {
            try
            {
                ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // The disconnection arrives on the device control's thread, which a failing
                // subscriber must not break.
                s_log.Error("Handling the device's connection status failed: " + ex);
            }
        }

        private void onError(int deviceId, int errorCode)
        {
            s_log.Error(string.Format("Device {0} reported error {1}.", deviceId, (dpmCtrlError)errorCode));
        }

        private void resetDevice()
        {
            IsReady = false;
            m_deviceId = NO_DEVICE;
            m_deviceType = enDpmDeviceType.DPM_UNKNOWN;
            m_capabilities = null;
            m_driveLetter = null;
        }

        #endregion

        #region Files on the device

        /// <summary>
        /// The files on the ready device. Throws DpmException when the device is not ready or the
        /// listing fails.
        /// </summary>
        public IDPMDeviceFileInfo[] GetFileList()
        {
            return runFileOperation(() => m_control.GetFileList(getReadyDeviceId())).Files;
        }

        /// <summary>
        /// Copies a file of the ready device to destinationFile, which must not exist. Throws
        /// DpmException when the device is not ready or the copy fails, e.g. when the device is
        /// pulled out meanwhile; nothing is left at destinationFile then.
        /// </summary>
        public void CopyFileFromDevice(string fileName, string destinationFile)
        {
            runFileOperation(() => m_control.CopyFileFromDevice(getReadyDeviceId(), fileName, destinationFile));
        }

        private int getReadyDeviceId()
        {
            if (!IsReady) throw new DpmException("No pocket device is connected.");
            return m_deviceId;
        }

        /// <summary>
        /// Starts a file operation and waits for its Completed or Error event.
        /// </summary>
        private FileOperationResult runFileOperation(Func<ulong> start)
        {
            ulong operationId;
            try
            {
                operationId = start();
            }
            catch (COMException ex)
            {
                throw new DpmException(ex.Message);
            }

            DateTime deadline = DateTime.Now + FILE_OPERATION_TIMEOUT;
            lock (m_endedOperations)
            {
                FileOperationResult result;
                while (!m_endedOperations.TryGetValue(operationId, out result))
                {
                    if (DateTime.Now > deadline) throw new DpmException("The device did not end the file operation in time.");
                    Monitor.Wait(m_endedOperations, 100);
                }
                m_endedOperations.Remove(operationId);

                if (result.Error != null) throw result.Error;
                return result;
            }
        }

        private void endOperation(ulong operationId, FileOperationResult result)
        {
            lock (m_endedOperations)
            {
                m_endedOperations[operationId] = result;
                Monitor.PulseAll(m_endedOperations);
            }
        }

        private void onGetFileListCompleted(ulong operationId, IDPMDeviceFileInfo[] fileOnDevice)
        {
            endOperation(operationId, new FileOperationResult { Files = fileOnDevice });
        }

        private void onGetFileListError(ulong operationId, uint errorCode, ref string errorMessage)
        {
            endOperation(operationId, new FileOperationResult { Error = new DpmException(errorMessage) });
        }

        private void onCopyCompleted(ulong operationId)
        {
            endOperation(operationId, new FileOperationResult());
        }

        private void onCopyError(ulong operationId, uint errorCode, ref string fileName, ref string errorMessage)
        {
            endOperation(operationId, new FileOperationResult { Error = new DpmException(fileName + ": " + errorMessage) });
        }

        private sealed class FileOperationResult
        {
            internal IDPMDeviceFileInfo[] Files;
            internal DpmException Error;
        }

        #endregion

        #region Settings

        /// <summary>
        /// Sets quality play recording in the program's settings and on a ready device that can
        /// record it.
        /// </summary>
        public void SetRecordingFormatToQP()
        {
            m_settings.RecordingMode = dpmCompressionMode.dpmQualityPlayNoSilenceComp;
            if (!IsReady || !m_capabilities.QualityPlay) return;

            IDPMDeviceSettings deviceSettings = m_control.GetDeviceSettings(m_deviceId);
            deviceSettings.RecordingMode = dpmCompressionMode.dpmQualityPlayNoSilenceComp;
            m_control.SetDeviceSettings(m_deviceId, deviceSettings);
        }

        /// <summary>
        /// Writes the program's settings, or with fromDevice those of the ready device, to an ini
        /// file: every setting by name, then the keyword usages and their values.
        /// </summary>
        public void ExportSettings(string settingsFile, bool fromDevice)
        {
            IDPMDeviceSettings settings = fromDevice ? m_control.GetDeviceSettings(getReadyDeviceId()) : m_settings;

            using (StreamWriter writer = new StreamWriter(settingsFile))
            {
                writer.WriteLine(SETTINGS_SECTION);
                foreach (PropertyInfo property in SettingProperties)
                    writer.WriteLine("{0}={1}", property.Name, Convert.ToString(property.GetValue(settings, null), CultureInfo.InvariantCulture));

                writer.WriteLine(KEYWORDS_SECTION);
                for (int usage = 0; usage < settings.KeywordUsageCount; usage++)
                {
                    writer.WriteLine("Usage{0}={1}", usage, settings[usage]);
                    for (int content = 0; content < settings.KeywordContentCount; content++)
                        writer.WriteLine("Content{0}_{1}={2}", usage, content, settings.get_KeywordContentString(usage, content));
                }
            }
        }

        /// <summary>
        /// Reads an ini file written by ExportSettings into the program's settings (names it does
        /// not know are skipped) and puts the author on them; with toDevice they are also written
        /// to the ready device.
        /// </summary>
        public void ImportSettings(string settingsFile, bool toDevice)
        {
            string section = null;
            foreach (string line in File.ReadAllLines(settingsFile))
            {
                if (line.StartsWith("["))
                {
                    section = line.Trim();
                    continue;
                }
                int separator = line.IndexOf('=');
                if (separator < 0) continue;

                string name = line.Substring(0, separator);
                string value = line.Substring(separator + 1);

                if (section == KEYWORDS_SECTION)
                {
                    if (name.StartsWith("Usage"))
                    {
                        m_settings[int.Parse(name.Substring("Usage".Length), CultureInfo.InvariantCulture)] = value;
                    }
                    else if (name.StartsWith("Content"))
                    {
                        string[] indexes = name.Substring("Content".Length).Split('_');
                        m_settings.set_KeywordContentString(int.Parse(indexes[0], CultureInfo.InvariantCulture), int.Parse(indexes[1], CultureInfo.InvariantCulture), value);
                    }
                }
                else if (section == SETTINGS_SECTION)
                {
                    PropertyInfo property = SettingProperties.FirstOrDefault(p => p.Name == name);
                    if (property == null) continue;
                    property.SetValue(m_settings, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) :
                        Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }

            applyAuthor(m_settings);
            if (toDevice) m_control.SetDeviceSettings(getReadyDeviceId(), m_settings);
        }

        /// <summary>
        /// The settings that can be read and written by name.
        /// </summary>
        private static IEnumerable<PropertyInfo> SettingProperties
        {
            get
            {
                return typeof(IDPMDeviceSettings).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
            }
        }

        /// <summary>
        /// Keyword 1 is the author: its usage is named with the default text when it has no name,
        /// the active author is put on its value list and preset for new recordings. Returns
        /// whether anything changed.
        /// </summary>
        private bool applyAuthor(IDPMDeviceSettings settings)
        {
            if (settings.KeywordUsageCount == 0) return false;

            bool changed = false;
            if (string.IsNullOrEmpty(settings[0]) && !string.IsNullOrEmpty(m_authorUsageText))
            {
                settings[0] = m_authorUsageText;
                changed = true;
            }
            if (string.IsNullOrEmpty(m_authorName) || settings.Keyword1String == m_authorName) return changed;

            settings.Keyword1String = m_authorName;
            int freeContent = -1;
            for (int content = 0; content < settings.KeywordContentCount; content++)
            {
                string value = settings.get_KeywordContentString(0, content);
                if (value == m_authorName) return true;
                if (freeContent < 0 && string.IsNullOrEmpty(value)) freeContent = content;
            }
            if (freeContent >= 0) settings.set_KeywordContentString(0, freeContent, m_authorName);
            return true;
        }

        #endregion
    }
}
