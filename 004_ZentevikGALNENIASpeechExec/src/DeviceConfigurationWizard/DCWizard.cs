/*
 * Applies a built-in default configuration to the single connected dictation device. It also opens
 * the configuration wizard dialog, reads a foot control's pedal style and formats device details
 * for display. Most operations first call CheckNumberOfDevices, which requires exactly one
 * matching device and can prompt Retry or Cancel until that holds. ResetDevice loads an embedded
 * XML resource into the static DeviceConfiguration data set and selects the device row by LFH
 * number. It then pushes button mappings and settings to the device through SpeechMikeManager.I.
 * Hands-free and audio re-initialisation requests from the wizard form are relayed through this
 * class's own events.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using SpeechExec.Core.WinAPI;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Exceptions;
using Zentevik.GALNENIA.SpeechExec.AudioManager;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Domain;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Domain.Configuration;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Domain.Events;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.UICommon.Resources;

using SpExec.Core.UI.Resources;
using SpeechExec.Core.WinAPI;
using SpeechExec.Core.UI.Resources.FontAwesomeUtilities;
using SpeechExec.Core;
using SpeechExec.Core.WinAPI.SE;
using SpeechExec.Core.UI.WinForms.Forms;
using Zentevik.GALNENIA.SpeechExec;

#endregion

namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    /// <summary>
    /// Instances hold no device state apart from the device row selected by the last ResetDevice.
    /// The loaded configuration data set is static and shared by all instances.
    /// </summary>
    public class DCWizard 
    {
        #region Event handling

        /// <summary>
        /// Raised when the wizard form asks to change hands-free mode. When nobody subscribes, the
        /// request yields false.
        /// </summary>
        public event TemplatedDelegate<bool, bool> SetHandsFreeMode;
        /// <summary>
        /// Raised when the wizard form asks for the current hands-free mode. When nobody
        /// subscribes, the answer is false.
        /// </summary>
        public event TemplatedEmptyDelegate<bool> GetHandsFreeMode;
        /// <summary>
        /// Raised when the wizard form asks for the audio control to be re-initialised. When nobody
        /// subscribes, nothing happens.
        /// </summary>
        public event VoidDelegate ReInitializeAudioControl;

        #endregion

        #region Public operations

        /// <summary>
        /// Steps run in this order: device count check, device info read, configuration file load,
        /// device row lookup, button mapping, settings assignment, upload. Each failing step
        /// returns its own result code, and nothing is uploaded unless every step before the upload
        /// succeeds.
        /// </summary>
        public enDevConfWizResult ResetDevice(SpeechMikeDeviceType deviceType)
        {
            // Business logic
            Trace.LogEnter("DeviceInfo", "ResetDevice");
            // Check if device is connected 
            enDevConfWizResult result = CheckNumberOfDevices(true, deviceType);

            // Passing true lets the user retry through message boxes. Any other outcome, such as
            // Cancelled, is handed straight back to the caller.
            if (enDevConfWizResult.Success == result)
            {
                // Read configuration file from device and get device config
                bool bDevInfoRead = false;
                int nDeviceIndex = -1;
                int lfhNumber = -1;
                int deviceVersionNumber = -1;

                // use observer pattern to get device information
                SpeechMikeWizard smWizard = new SpeechMikeWizard();
                // This variant reports its own errors to the user, so a failure code is simply
                // returned here.
                result = smWizard.GetDeviceInfoShowErrors();
                if (result != enDevConfWizResult.Success)
                {
                    return result;
                }

                // Without device info the LFH number stays -1, and the method returns
                // UnknownLFHNumber below.
                SpeechMikeDeviceInfo deviceInfo = smWizard.ConnectedDeviceInfo;
                if (null != deviceInfo)
                {
                    lfhNumber = deviceInfo.LFHNumber;
                    nDeviceIndex = deviceInfo.InstanceID;
                    Int32.TryParse(deviceInfo.FirmwareVersion, out deviceVersionNumber);
                    bDevInfoRead = true;
                }

                // Check if read access was successful
                if (!bDevInfoRead)
                {
                    return enDevConfWizResult.UnknownLFHNumber;
                }

                // Read XML configuration file into memory
                _DeviceConfiguration = new DeviceConfigDS();

                // The default settings come from a resource embedded in this assembly, not from
                // the device or a user file. Each call replaces the shared static data set.
                Stream configMemoryStream = Assembly.GetAssembly(typeof(DCWizard)).
                    GetManifestResourceStream(
                        "Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.DeviceConfiguration.config");
                // The schema is ignored, so only the data rows of the resource are read.
                _DeviceConfiguration.ReadXml(configMemoryStream, XmlReadMode.IgnoreSchema);
                configMemoryStream.Close();

                // Initialize the needed device configuration
                _SelectedDevice = DeviceConfiguration.Device.FindByLFH(lfhNumber);

                // The LFH number read from the device must have a matching Device row in the
                // resource. If it does not, nothing is written to the device.
                if (_SelectedDevice == null)
                {
                    // LFH number unknown
                    return enDevConfWizResult.UnknownLFHNumber;
                }

                // Button events are remapped only outside Terminal Services. Under Terminal
                // Services only the general device settings below are applied.
                if (!ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices)
                {
                    foreach (DeviceConfigDS.ButtonConfigurationRow buttonConfigRow in _SelectedDevice.GetButtonConfigurationRows())
                    {
                        // ButtonId and EventId are stored as text and must match enum member names
                        // exactly, because Enum.Parse throws on any other value.
                        var buttonId = (SpeechMikeButton)Enum.Parse(typeof(SpeechMikeButton), buttonConfigRow.ButtonId);

                        var eventId = (SpeechMikeConfigurationEvent)Enum.Parse(
                            typeof(SpeechMikeConfigurationEvent),
                            buttonConfigRow.EventId);

                        // Each button gets its configured event and its barcode trigger flag on
                        // the device at the instance index read above.
                        SpeechMikeManager.I.SetButtonEvent(nDeviceIndex, buttonId, eventId);
                        SpeechMikeManager.I.EnableBarcodeTriggerForButton(nDeviceIndex, buttonId, buttonConfigRow.MapBarcode);
                    }
                }

                // Only the first configuration row of the device is used. The device row must have
                // at least one, or indexing throws.
                DeviceConfigDS.DeviceConfigurationRow deviceConfigRow = _SelectedDevice.GetDeviceConfigurationRows()[0];

                SpeechMikeDeviceConfiguration deviceConfiguration =
                    SpeechMikeManager.I.GetDeviceConfiguration(nDeviceIndex);

                // Without a configuration object from the manager, the method returns Error and
                // nothing is uploaded.
                if (deviceConfiguration == null)
                {
                    return enDevConfWizResult.Error;
                }

                // These assignments only change the in-memory configuration object. They reach the
                // device when UploadConfiguration is called at the end.
                deviceConfiguration.ScrollWheel = deviceConfigRow.EnableScrollWheel;
                deviceConfiguration.ScrollWheelVolume = deviceConfigRow.EnableScrollWheelVolumeControl;
                deviceConfiguration.Trackball = deviceConfigRow.EnableTrackball;
                deviceConfiguration.SwitchClicks = deviceConfigRow.EnableButtonClickSuppression;
                // The file stores the inverse flag: StandardPowerMode true gives LowPowerMode
                // false.
                deviceConfiguration.LowPowerMode = !deviceConfigRow.StandardPowerMode;
                deviceConfiguration.Lock = deviceConfigRow.LockDeviceSettings;
                deviceConfiguration.TrackballSpeed = (SpeechMikeTrackballSpeed)deviceConfigRow.TrackballSpeed;
                // BarcodeScanModeHIDEvent true selects HIDEvent. False selects InsertViaHID.
                deviceConfiguration.BarcodeMode = deviceConfigRow.BarcodeScanModeHIDEvent ? SpeechMikeBarcodeMode.HIDEvent : SpeechMikeBarcodeMode.InsertViaHID;
                
                //air specific
                if (smWizard.IsAnyAirDevice || smWizard.IsSpeechOneDevice)
                {
                    // Air and SpeechOne devices additionally take cursor, pick-and-drop, warning,
                    // sleep, power-off and out-of-range timeout values.
                    deviceConfiguration.DynamicTrackball = deviceConfigRow.EnableDynamicCursor;
                    deviceConfiguration.PickAndDrop = deviceConfigRow.PickAndDropDelay;
                    deviceConfiguration.Haptical = deviceConfigRow.EnableHapticalWarning;
                    deviceConfiguration.AcousticalWarning = deviceConfigRow.EnableAcousticWarning;
                    deviceConfiguration.SleepModeTime = deviceConfigRow.SleepModeTime;
                    deviceConfiguration.SwitchOffTime = deviceConfigRow.PowerOffTime;
                    deviceConfiguration.OORDisconnectTimeoutSec = deviceConfigRow.OORDisconnectTimeoutSec;
                }

                // old speechone specific
                if (smWizard.IsSpeechOneDevice)
                {
                    // SpeechOne devices always get English voice prompts, whatever the file
                    // contains.
                    deviceConfiguration.VoicePromptLanguage = SpeechMikeVoicePromptLanguage.English;
                }

                //old sm 3 specific
                if (smWizard.IsSpeechMike3Device)
                {
                    deviceConfiguration.PickAndDrop = deviceConfigRow.PickAndDropDelay;
                }

                //sm premium specific
                if (smWizard.IsSpeechMikePremiumDevice)
                {
                    deviceConfiguration.DynamicTrackball = deviceConfigRow.EnableDynamicCursor;
                    deviceConfiguration.PickAndDrop = deviceConfigRow.PickAndDropDelay;
                }

                // Motion control is set only for Premium devices, and only outside Terminal
                // Services, matching the button mapping condition above.
                if (smWizard.IsSpeechMikePremiumDevice && !ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices)
                {
                    deviceConfiguration.MotionControl = (SpeechMikeMotionControl)deviceConfigRow.MicrophoneMotionControl;
                }

                //save config
                deviceConfiguration.UploadConfiguration();

                return enDevConfWizResult.Success;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Throws a plain Exception when the foot control count is not exactly 1. For example, a
        /// count of 0 throws and a count of 2 throws.
        /// </summary>
        public enFootControlPedalStyle GetFootControlPedalStyle()
        {
            Trace.LogEnter("DCWizard", "GetFootControlPedalStyle");

            //check number of foot control devices
            int footControlDevicesCount = -1;            
            footControlDevicesCount = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.FootControl);
            if (footControlDevicesCount < 1)
            {
                throw new Exception();
            }
            else if (footControlDevicesCount > 1)
            {
                //if there are more than 1 device connected, pedal style setting is not allowed!
                throw new Exception();
            }

            // Throws PedalSettingsNotAvailableException when no connected device has one of the
            // accepted foot control LFH numbers, so the settings are never read.
            var ftDevInfo = GetFirstFootControlDeviceInfo();

            // Pedal style is read from the device settings by a new FootControlWizard instance.
            var ftWizard = new FootControlWizard();
            ftWizard.GetDeviceSettings();
            return ftWizard.PedalStyle;
        }


        /// <summary>
        /// Scans devices in index order and returns the first whose LFH number is in the accepted
        /// set. Exceptions from the manager are logged and rethrown.
        /// </summary>
        private SpeechMikeDeviceInfo GetFirstFootControlDeviceInfo()
        {
            Trace.LogEnter("DCWizard", "GetFirstFootControlDeviceInfo");

            int footControlDevicesCount = -1;

            SpeechMikeDeviceInfo selectedDevInfo = null;

            try
            {
                footControlDevicesCount = SpeechMikeManager.I.GetNumberOfDevices(default(SpeechMikeDeviceType));

                for (var devIndex = 0; devIndex < footControlDevicesCount; devIndex++)
                {
                    var deviceInfo = SpeechMikeManager.I.GetDeviceInfo(devIndex);

                    if (deviceInfo != null)
                    {
                        // Only these three LFH numbers count as foot controls that support a pedal
                        // style change.
                        const int FOOTCONTROL_USB_LFH = 6220;
                        const int FOOTCONTROL3700_USB_LFH = 2330;
                        const int FOOTCONTROLBT_USB_LFH = 6212;

                        if (deviceInfo.LFHNumber == FOOTCONTROLBT_USB_LFH ||
                            deviceInfo.LFHNumber == FOOTCONTROL_USB_LFH ||
                            deviceInfo.LFHNumber == FOOTCONTROL3700_USB_LFH)
                        {
                            //could use this device, was not locked or undefined
                            selectedDevInfo = deviceInfo;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError("DCWizard.GetFirstFootControlDeviceInfo() failed!", e);
                // The exception is rethrown unchanged after logging, so the caller sees the
                // original failure.
                throw;
            }

            if (selectedDevInfo == null)
            {
                throw new PedalSettingsNotAvailableException("The connected Foot Control device does not support pedal style changes.");
            }

            return selectedDevInfo;
        }

        /// <summary>
        /// Returns the result code the wizard form leaves in retVal after the modal dialog closes.
        /// If the device check fails, the check's result is returned and no dialog is shown.
        /// </summary>
        public enDevConfWizResult ShowWizard(IWin32Window owner,
            SpeechMikeDeviceType devType, bool openedFromNewUserWizard = false)
        {
            Trace.LogEnter("DCWizard", "ShowWizard", "{0}", devType);

            // Under Terminal Services the foot control wizard is refused with an error box before
            // any device count check.
            if (ObjectFactory.GetInstance<WinApiFunctionality>().IsRunningInTerminalServices
                && devType == SpeechMikeDeviceType.FootControl)
            {
                MessageBox.Show(UICommonStrings.MESSAGE_ERROR_FOOTCONTROL_WIZARD_NOT_SUPPORTED_UNDER_CITRIX_TS, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return enDevConfWizResult.Error;
            }

            // Check if device is connected 
            var result = CheckNumberOfDevices(true, devType);
            if (result != enDevConfWizResult.Success)
                return result;

            // openedFromNewUserWizard is passed to the form unchanged.
            FrmDialogWizard frmDialogWizard = new FrmDialogWizard(devType, openedFromNewUserWizard);
            frmDialogWizard.StartPosition = FormStartPosition.CenterParent;
            // The form's requests are routed to private forwarders, which raise this class's
            // public events.
            frmDialogWizard.GetHandsFreeMode += DCWizard_GetHandsFreeMode;
            frmDialogWizard.SetHandsFreeMode += DCWizard_SetHandsFreeMode;
            frmDialogWizard.ReInitializeAudioControl += DCWizard_ReInitializeAudioControl;
            ((FrmCoreBase)frmDialogWizard).ShowDialog(owner);
            return frmDialogWizard.retVal;
        }

        /// <summary>
        /// Invokes the subscribers of ReInitializeAudioControl, if there are any.
        /// </summary>
        private void DCWizard_ReInitializeAudioControl()
        {
            Trace.LogEnter("DCWizard", "DCWizard_ReInitializeAudioControl");

            if (null != ReInitializeAudioControl)
            {
                ReInitializeAudioControl();
            }
        }

        /// <summary>
        /// Returns the subscriber's answer, or false when there is none.
        /// </summary>
        private bool DCWizard_GetHandsFreeMode()
        {
            Trace.LogEnter("DCWizard", "DCWizard_GetHandsFreeMode");
            return GetHandsFreeMode != null && GetHandsFreeMode();
        }

        /// <summary>
        /// Returns the subscriber's result, or false when there is none.
        /// </summary>
        private bool DCWizard_SetHandsFreeMode(bool bHandsFreeMode)
        {
            Trace.LogEnter("DCWizard", "DCWizard_SetHandsFreeMode", "{0}", bHandsFreeMode);
            return SetHandsFreeMode != null && SetHandsFreeMode(bHandsFreeMode);
        }

        #endregion
        #region Private properties
        /// <summary>
        /// Filled by ResetDevice and exposed through the static DeviceConfiguration property. It is
        /// null until the first ResetDevice.
        /// </summary>
        private static DeviceConfigDS _DeviceConfiguration;
        /// <summary>
        /// The device row that ResetDevice selected by LFH number for the connected device.
        /// </summary>
        private DeviceConfigDS.DeviceRow _SelectedDevice;
        #endregion

        #region Private functions

        /// <summary>
        /// Checks for exactly one device of any type.
        /// </summary>
        private enDevConfWizResult CheckNumberOfDevices(bool RetryMessageBox)
        {
            Trace.LogEnter("DCWizard", "CheckNumberOfDevices", "{0}", RetryMessageBox);
            return CheckNumberOfDevices(RetryMessageBox, SpeechMikeDeviceType.Any);
        }

        /// <summary>
        /// Succeeds only when both counts equal exactly 1. Without RetryMessageBox, the first zero
        /// or multiple count returns a failure code. With it, a Retry or Cancel box is shown, Retry
        /// counts again and Cancel returns Cancelled. Example: with two SpeechMikes connected,
        /// Retry repeats until one is removed.
        /// </summary>
        public static enDevConfWizResult CheckNumberOfDevices(bool RetryMessageBox, SpeechMikeDeviceType devType)
        {
            Trace.LogEnter("DCWizard", "CheckNumberOfDevices", "{0} {1}", RetryMessageBox, devType);

            int nDeviceCountAll = -1;
            int nDeviceCountSpecific = -1;

            do
            {
                // For Unknown and UnknownEx, the count of all devices and the count of the
                // specific type are both checked. For other types, one count serves as both.
                if (devType == SpeechMikeDeviceType.Unknown || devType == SpeechMikeDeviceType.UnknownEx)
                {
                    //special case for compatibility reasons - SpeechO
                    nDeviceCountAll = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Any);
                    nDeviceCountSpecific = SpeechMikeManager.I.GetNumberOfDevices(devType);
                }
                else
                {
                    //normal case - SpeechMike or FootControl
                    nDeviceCountSpecific = nDeviceCountAll = SpeechMikeManager.I.GetNumberOfDevices(devType);
                }
                                
                // A zero in either count is treated as no device connected.
                if (nDeviceCountAll == 0 || nDeviceCountSpecific == 0)
                {
                    // no device detected
                    if (!RetryMessageBox)
                    {
                        return enDevConfWizResult.NoDeviceConnected;
                    }
                    else
                        // Show dialog only if we need to retry
                        if (MessageBox.Show(GetNoDeviceConnectedStringForDeviceType(devType),
                            DevConfWizResources.ERR_MESSAGE_TITLE_NO_DEVICE,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            // Cancel is presssed
                            return enDevConfWizResult.Cancelled;
                        }
                }

                // Only the all-devices count decides the too-many case. For example, one specific
                // device plus one other device with Unknown gives a count of 2 here.
                if (nDeviceCountAll > 1)
                {
                    // more than one device connected
                    if (!RetryMessageBox)
                    {
                        return enDevConfWizResult.TooManyDevicesConnected;
                    }
                    else
                        // Show dialog only if we need to retry
                        if (MessageBox.Show(GetTooMuchDeviceConnectedStringForDeviceType(devType),
                            DevConfWizResources.ERR_MESSAGE_TITLE_TOO_MUCH_DEVICES,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            // Cancel is presssed
                            return enDevConfWizResult.Cancelled;
                        }
                }

            }
            while (nDeviceCountSpecific != 1 || nDeviceCountAll != 1);
              
            // Reached only after the loop sees both counts at exactly 1.
            return enDevConfWizResult.Success;
        }

        /// <summary>
        /// Chooses the no-device message text that CheckNumberOfDevices shows for the given device
        /// type.
        /// </summary>
        private static string GetNoDeviceConnectedStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("DCWizard", "GetNoDeviceConnectedStringForDeviceType");

            switch (deviceType)
            {
                // SpeechOne and Unknown get SpeechOne-specific wording. The SpeechMike types and
                // UnknownEx share the generic text with Any.
                case SpeechMikeDeviceType.SpeechOne:
                case SpeechMikeDeviceType.Unknown:
                    //special case for compatibility reasons
                    return DevConfWizResources.ERR_MESSAGE_TEXT_NO_SPEECHONE_DEVICE;

                case SpeechMikeDeviceType.Any:
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                case SpeechMikeDeviceType.UnknownEx:
                    return DevConfWizResources.ERR_MESSAGE_TEXT_NO_DEVICE;

                // FootControl and every value not listed above fall back to the foot control text.
                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.ERR_MESSAGE_TEXT_NO_FOOTCONTROL_DEVICE;
            }
        }

        /// <summary>
        /// Chooses the too-many-devices message text, grouped by type in the same way as the
        /// no-device text.
        /// </summary>
        private static string GetTooMuchDeviceConnectedStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("DCWizard", "GetTooMuchDeviceConnectedStringForDeviceType");

            switch (deviceType)
            {
                case SpeechMikeDeviceType.SpeechOne:
                case SpeechMikeDeviceType.Unknown:
                    //special case for compatibility reasons
                    return DevConfWizResources.ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES_SPEECHONE;

                case SpeechMikeDeviceType.Any:
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                case SpeechMikeDeviceType.UnknownEx:
                    return DevConfWizResources.ERR_MESSAGE_TEXT_TOO_MUCH_DEVICES;

                // FootControl and any other value get the foot control wording.
                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.ERR_MESSAGE_TEXT_TOO_MUCH_FOOTCONTROL_DEVICES;
            }
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Returns the data set loaded by the most recent ResetDevice from any instance, or null
        /// before the first one.
        /// </summary>
        public static DeviceConfigDS DeviceConfiguration
        {
            get
            {
                Trace.LogEnter("DCWizard", "DeviceConfiguration.get");
                return _DeviceConfiguration;
            }
        }

        #endregion



        #region GetDeviceInfo operation

        /// <summary>
        /// Always returns Success or throws. On an exception, DeviceData is set to null before the
        /// rethrow. When no device info is available, DeviceData is an empty DeviceInfo.
        /// </summary>
        public enDevConfWizResult GetDeviceInfo(out DeviceInfo DeviceData)
        {
            Trace.LogEnter("DCWizard", "GetDeviceInfo");

            try
            {
                var smWizard = new SpeechMikeWizard();
                smWizard.GetDeviceInfo();

                DeviceData = new DeviceInfo();
                // Read configuration file from device and get device config

                SpeechMikeDeviceInfo deviceInfo = smWizard.ConnectedDeviceInfo;
                // Air devices use major and minor version numbers. Other devices go through the
                // fallback translation.
                if (null != deviceInfo)
                {
                    if (smWizard.IsAnyAirDevice)
                    {
                        DeviceData.FirmwareVersion = translateCommonSmFirmwareVersion(deviceInfo);
                    }
                    else
                    {
                        DeviceData.FirmwareVersion = translateNonSmAirFirmwareVersionSafe(deviceInfo);
                    }

                    // The model number is shown with the prefix SMP for Premium Air devices and
                    // LFH for all others. For example, number 3500 gives "Name (LFH3500)".
                    var lfhPrefix = smWizard.IsSpeechMikePremiumAirDevice ? "SMP" : "LFH";

                    DeviceData.DeviceName = smWizard.GetSpeechMikeDeviceName(deviceInfo.LFHNumber) + " (" + lfhPrefix +
                                            deviceInfo.LFHNumber.ToString() + ")";

                    // An encrypted serial number is replaced by the ENCRYPTED resource text, so
                    // the raw value is not shown.
                    DeviceData.SerialNumber = deviceInfo.SerialNumberEncrypted
                                                  ? DevConfWizResources.ENCRYPTED
                                                  : deviceInfo.SerialNumber;
                }

                return enDevConfWizResult.Success;
            }
            catch (Exception exc)
            {
                Trace.LogError("DCWizard.GetDeviceInfo", exc);
                DeviceData = null;
                throw;
            }
        }

        /// <summary>
        /// Formats the version as major.minor. For example, major 2 and minor 15 give "2.15".
        /// </summary>
        private string translateCommonSmFirmwareVersion(SpeechMikeDeviceInfo smDeviceInfo)
        {
            Trace.LogEnter("DCWizard", "translateCommonSmFirmwareVersion");

            return string.Format("{0}.{1}", smDeviceInfo.FirmwareVersionMajor,
                smDeviceInfo.FirmwareVersionMinor);
        }

        //this method will try to translate the firmware to the shown 4 characters string
        private string translateNonSmAirFirmwareVersionSafe(SpeechMikeDeviceInfo smDeviceInfo)
        {
            Trace.LogEnter("DCWizard", "translateNonSmAirFirmwareVersionSafe");
            
            // If both attempts below fail, an empty string is returned.
            var firmwareVersion = "";

            // The older path parses FirmwareVersion as a 16-bit number and splits its four-digit
            // hex form. For example, "300" is 0x012c, which gives "012c" and then "01.2c". Parse
            // errors and out-of-range values are logged, and the code goes on.
            try
            {
                //this might throw an exception
                var firmwareNumber = Convert.ToInt16(smDeviceInfo.FirmwareVersion);
                //this is the old way, using hex presentations
                var firmwareHex = firmwareNumber.ToString("x4");
                //this is how it was made!
                firmwareVersion = string.Format("{0}.{1}", firmwareHex.Substring(0, 2), firmwareHex.Substring(2, 2));
            }
            catch (Exception exception)
            {
                Trace.LogError("DCWizard.translateNonSmAirFirmwareVersionSafe: error getting FW version from non-Air SM device using deprecated deviceInfo.FirmwareVersion", exception);
            }

            // This second attempt replaces any result of the first whenever it succeeds, so
            // major.minor wins when it is available.
            try
            {
                firmwareVersion = translateCommonSmFirmwareVersion(smDeviceInfo);
            }
            catch (Exception exception)
            {
                Trace.LogError("DCWizard.translateNonSmAirFirmwareVersionSafe: error getting FW version from non-Air SM device using new deviceInfo.FirmwareVersionMajor-Minor", exception);
            }
            
            return firmwareVersion;
        }

        #endregion



        /// <summary>
        /// Delegates the LFH check to a new SpeechMikeWizard instance.
        /// </summary>
        public bool IsSpeechMikeDevice(int lfhNumber)
        {
            Trace.LogEnter("DCWizard", "IsSpeechMikeDevice", "{0}", lfhNumber);
            var smWizard = new SpeechMikeWizard();
            return smWizard.IsSpeechMikeDevice(lfhNumber);
        }


        /// <summary>
        /// Delegates the LFH check to a new FootControlWizard instance.
        /// </summary>
        public bool IsFootControlDevice(int lfhNumber)
        {
            Trace.LogEnter("DCWizard", "IsFootControlDevice", "{0}", lfhNumber);
            var ftWizard = new FootControlWizard();
            return ftWizard.IsFootControlDevice(lfhNumber);
        }

        //VoiceOne
        public bool IsSpeechOneDevice(int lfhNumber)
        {
            // Delegates to SpeechMikeWizard.IsSpeechOneDeviceLFH with the same LFH number.
            Trace.LogEnter("DCWizard", "IsSpeechOneDevice", "{0}", lfhNumber);

            var smWizard = new SpeechMikeWizard();
            return smWizard.IsSpeechOneDeviceLFH(lfhNumber);
        }
        
    }
}
