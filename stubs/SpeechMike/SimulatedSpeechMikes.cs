// Stand-in for the SpeechMike family devices (hand-held microphones, SpeechOne headsets, foot
// controls) and their driver, which can't be had here: simulated devices, plugged in by the
// application setting SimulatedSpeechMikeDevices or by a test, that keep what is uploaded to them
// and read it back.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace Stubs.SpeechMike
{
    public enum SimulatedDeviceKind
    {
        SpeechMike,
        SpeechOne,
        FootControl
    }

    /// <summary>
    /// One plugged-in device with the values it holds.
    /// </summary>
    public partial class SimulatedDevice
    {
        private static int s_lastInstanceId;
        private bool m_remoteControlConnected;

        public SimulatedDevice(SimulatedDeviceKind kind, int lfhNumber, bool wireless = false)
        {
            Kind = kind;
            LFHNumber = lfhNumber;
            Wireless = wireless;
            InstanceId = Interlocked.Increment(ref s_lastInstanceId);
            SerialNumber = string.Format("{0}{1:D6}", lfhNumber, InstanceId);
        }

        /// <summary>
        /// Number the driver gives the device while it is plugged in.
        /// </summary>
        public int InstanceId { get; }
        public SimulatedDeviceKind Kind { get; }
        public int LFHNumber { get; }
        public bool Wireless { get; }

        /// <summary>
        /// A wireless device too far from its docking station.
        /// </summary>
        public bool OutOfRange { get; set; }

        public int FirmwareVersionMajor { get; set; } = 2;
        public int FirmwareVersionMinor { get; set; } = 10;

        /// <summary>
        /// The older one-number form of the firmware version: major in the high byte, minor in the
        /// low byte (2.10 gives 522).
        /// </summary>
        public string FirmwareVersion
        {
            get { return ((FirmwareVersionMajor << 8) | FirmwareVersionMinor).ToString(); }
        }

        public string SerialNumber { get; set; }
        public bool SerialNumberEncrypted { get; set; }

        /// <summary>
        /// Whether the remote control of a SpeechOne headset is connected. A change is reported
        /// through SimulatedSpeechMikes.RemoteControlStatusChanged.
        /// </summary>
        public bool RemoteControlConnected
        {
            get { return m_remoteControlConnected; }
            set
            {
                m_remoteControlConnected = value;
                SimulatedSpeechMikes.OnRemoteControlStatusChanged(this);
            }
        }

        /// <summary>
        /// The configuration values the device holds, by name. A value never uploaded reads 0.
        /// </summary>
        public IDictionary<string, int> Configuration { get; } = new Dictionary<string, int>();

        /// <summary>
        /// The event code assigned to each button, by button number.
        /// </summary>
        public IDictionary<int, int> ButtonEvents { get; } = new Dictionary<int, int>();

        /// <summary>
        /// Whether a button triggers the barcode scanner, by button number.
        /// </summary>
        public IDictionary<int, bool> BarcodeTriggers { get; } = new Dictionary<int, bool>();
    }

    /// <summary>
    /// The devices plugged in, in the order they were plugged in.
    /// </summary>
    public static partial class SimulatedSpeechMikes
    {
        /// <summary>
        /// appSettings key: devices separated by ';', each "Kind:LFH" with ":wireless" for a
        /// wireless one, e.g. "SpeechMike:3500" or "SpeechMike:4000:wireless;FootControl:2330".
        /// </summary>
        public const string SettingName = "SimulatedSpeechMikeDevices";

        static SimulatedSpeechMikes()
        {
            string setting = ConfigurationSettings.AppSettings[SettingName] ?? "";
            foreach (string device in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = device.Trim().Split(':');
                Connected.Add(new SimulatedDevice((SimulatedDeviceKind)Enum.Parse(typeof(SimulatedDeviceKind), parts[0], true),
                    int.Parse(parts[1]), parts.Length > 2 && parts[2].Equals("wireless", StringComparison.OrdinalIgnoreCase)));
            }
        }

        public static IList<SimulatedDevice> Connected { get; } = new List<SimulatedDevice>();

        public static event Action<SimulatedDevice> RemoteControlStatusChanged;

        /// <summary>
        /// The plugged-in device with this instance id, or null.
        /// </summary>
        public static SimulatedDevice Find(int instanceId)
        {
            return Connected.FirstOrDefault(device => device.InstanceId == instanceId);
        }

        internal static void OnRemoteControlStatusChanged(SimulatedDevice device)
        {
            RemoteControlStatusChanged?.Invoke(device);
        }
    }
}
