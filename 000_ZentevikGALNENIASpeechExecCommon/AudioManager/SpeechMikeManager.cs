using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Stubs.SpeechMike;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Domain.Events;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager
{
    /// <summary>
    /// The program's access to the connected SpeechMike family devices through their driver:
    /// counting them by type, reading their info, configuration and button assignments, and
    /// writing these back. Devices are addressed by index in the driver's list or by instance id.
    /// </summary>
    public partial class SpeechMikeManager
    {
        /// <summary>
        /// HRESULT of the driver for a device id that belongs to no connected device.
        /// </summary>
        private const int E_INVALID_DEVICE_ID = unchecked((int)0x80040010);

        private SpeechMikeManager()
        {
            SimulatedSpeechMikes.RemoteControlStatusChanged += device =>
                RemoteControlStatusChanged?.Invoke(device.InstanceId, GetRemoteControlStatus(device));
        }

        public static SpeechMikeManager I { get; } = new SpeechMikeManager();

        /// <summary>
        /// Raised when the remote control of a SpeechOne headset is connected or disconnected.
        /// </summary>
        public event RemoteControlStatusChangedEventHandler RemoteControlStatusChanged;

        public int GetNumberOfDevices(SpeechMikeDeviceType deviceType)
        {
            return SimulatedSpeechMikes.Connected.Count(device => IsOfType(device, deviceType));
        }

        /// <summary>
        /// The info of the device at this index of the driver's list, or null past its end.
        /// </summary>
        public SpeechMikeDeviceInfo GetDeviceInfo(int index)
        {
            IList<SimulatedDevice> devices = SimulatedSpeechMikes.Connected;
            return index >= 0 && index < devices.Count ? CreateDeviceInfo(devices[index]) : null;
        }

        public SpeechMikeDeviceInfo GetDeviceInfoFromId(int deviceId)
        {
            return CreateDeviceInfo(GetDevice(deviceId));
        }

        /// <summary>
        /// Whether the wireless device at this index is out of range of its docking station.
        /// </summary>
        public bool IsOutOfRange(int index)
        {
            IList<SimulatedDevice> devices = SimulatedSpeechMikes.Connected;
            return index >= 0 && index < devices.Count && devices[index].OutOfRange;
        }

        /// <summary>
        /// The configuration read from the device, or null when no such device is connected.
        /// Changes reach the device with UploadConfiguration.
        /// </summary>
        public SpeechMikeDeviceConfiguration GetDeviceConfiguration(int deviceId)
        {
            SimulatedDevice device = SimulatedSpeechMikes.Find(deviceId);
            return device == null ? null : new SpeechMikeDeviceConfiguration(deviceId, device.Configuration);
        }

        public SpeechMikeConfigurationEvent GetButtonEvent(int deviceId, SpeechMikeButton button)
        {
            return (SpeechMikeConfigurationEvent)GetButtonValue(deviceId, button);
        }

        public void SetButtonEvent(int deviceId, SpeechMikeButton button, SpeechMikeConfigurationEvent buttonEvent)
        {
            GetDevice(deviceId).ButtonEvents[(int)button] = (int)buttonEvent;
        }

        /// <summary>
        /// What a pedal (a button) of a foot control does.
        /// </summary>
        public SpeechMikeControlDeviceEvent GetControlDeviceEvent(int deviceId, SpeechMikeButton pedal)
        {
            return (SpeechMikeControlDeviceEvent)GetButtonValue(deviceId, pedal);
        }

        public void SetControlDeviceEvent(int deviceId, SpeechMikeButton pedal, SpeechMikeControlDeviceEvent pedalEvent)
        {
            GetDevice(deviceId).ButtonEvents[(int)pedal] = (int)pedalEvent;
        }

        /// <summary>
        /// Lets the button start the barcode scanner, or stops it from doing so.
        /// </summary>
        public void EnableBarcodeTriggerForButton(int deviceId, SpeechMikeButton button, bool enable)
        {
            GetDevice(deviceId).BarcodeTriggers[(int)button] = enable;
        }

        /// <summary>
        /// Writes the values to the device, replacing those it holds under the same names.
        /// </summary>
        internal void UploadConfiguration(int deviceId, IDictionary<string, int> values)
        {
            SimulatedDevice device = GetDevice(deviceId);
            foreach (KeyValuePair<string, int> value in values)
            {
                device.Configuration[value.Key] = value.Value;
            }
        }

        private int GetButtonValue(int deviceId, SpeechMikeButton button)
        {
            int value;
            return GetDevice(deviceId).ButtonEvents.TryGetValue((int)button, out value) ? value : 0;
        }

        /// <summary>
        /// The connected device with this instance id. The driver answers any other id with
        /// E_INVALID_DEVICE_ID.
        /// </summary>
        private static SimulatedDevice GetDevice(int deviceId)
        {
            SimulatedDevice device = SimulatedSpeechMikes.Find(deviceId);
            if (device == null)
            {
                throw new COMException("Invalid device id " + deviceId, E_INVALID_DEVICE_ID);
            }
            return device;
        }

        private static bool IsOfType(SimulatedDevice device, SpeechMikeDeviceType deviceType)
        {
            switch (deviceType)
            {
                case SpeechMikeDeviceType.Any:
                    return true;
                case SpeechMikeDeviceType.FootControl:
                    return device.Kind == SimulatedDeviceKind.FootControl;
                case SpeechMikeDeviceType.SpeechMike:
                    return device.Kind == SimulatedDeviceKind.SpeechMike;
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    return device.Kind == SimulatedDeviceKind.SpeechMike && device.Wireless;
                case SpeechMikeDeviceType.SpeechOne:
                case SpeechMikeDeviceType.Unknown:
                case SpeechMikeDeviceType.UnknownEx:
                    return device.Kind == SimulatedDeviceKind.SpeechOne;
                case SpeechMikeDeviceType.Wireless:
                    return device.Wireless;
                case SpeechMikeDeviceType.Wired:
                    return !device.Wireless;
                default:
                    return false;
            }
        }

        private static SpeechMikeRemoteControlStatus GetRemoteControlStatus(SimulatedDevice device)
        {
            return device.RemoteControlConnected ? SpeechMikeRemoteControlStatus.Connected : SpeechMikeRemoteControlStatus.Disconnected;
        }

        private static SpeechMikeDeviceInfo CreateDeviceInfo(SimulatedDevice device)
        {
            return new SpeechMikeDeviceInfo
            {
                LFHNumber = device.LFHNumber,
                InstanceID = device.InstanceId,
                FirmwareVersion = device.FirmwareVersion,
                FirmwareVersionMajor = device.FirmwareVersionMajor,
                FirmwareVersionMinor = device.FirmwareVersionMinor,
                SerialNumber = device.SerialNumber,
                SerialNumberEncrypted = device.SerialNumberEncrypted,
                RemoteControlStatus = GetRemoteControlStatus(device)
            };
        }
    }
}
