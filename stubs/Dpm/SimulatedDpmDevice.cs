// Stand-in for a pocket dictation device plugged into a USB port, which can't be had here: a
// simulated device whose drive is a folder holding its dictation files, plugged in by the
// application setting SimulatedDpmDevice or by a test, and unplugged by a test.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using PIA.DpmCtrlLib;

namespace Stubs.Dpm
{
    /// <summary>
    /// One pocket device: its type, its drive (a folder) and the settings it holds. The device
    /// control reports it connected and ready while it is plugged in.
    /// </summary>
    public partial class SimulatedDpmDevice
    {
        /// <summary>
        /// appSettings key: the drive folder, optionally followed by ';' and the device type, e.g.
        /// "C:\Dpm" or "C:\Dpm;DPM4_8000". Without a type the device is a DPM3_9370.
        /// </summary>
        public const string SettingName = "SimulatedDpmDevice";

        private static readonly List<SimulatedDpmDevice> s_plugged = new List<SimulatedDpmDevice>();
        private static int s_lastDeviceId;

        static SimulatedDpmDevice()
        {
            string setting = ConfigurationSettings.AppSettings[SettingName];
            if (string.IsNullOrEmpty(setting)) return;

            string[] parts = setting.Split(';');
            Plug(parts[0].Trim(), parts.Length > 1 ? (dpmDeviceType)Enum.Parse(typeof(dpmDeviceType), parts[1].Trim(), true) : dpmDeviceType.DPM3_9370);
        }

        private SimulatedDpmDevice(string driveFolder, dpmDeviceType deviceType)
        {
            DeviceId = System.Threading.Interlocked.Increment(ref s_lastDeviceId);
            DriveFolder = driveFolder;
            DeviceType = deviceType;
            Settings = new DPMDeviceSettings();
        }

        /// <summary>
        /// Number the control gives the device while it is plugged in.
        /// </summary>
        public int DeviceId { get; }
        public dpmDeviceType DeviceType { get; }
        public string DriveFolder { get; }
        public DPMDeviceSettings Settings { get; internal set; }
        public bool IsPlugged { get; private set; }

        /// <summary>
        /// The devices plugged in, in the order they were plugged in.
        /// </summary>
        public static SimulatedDpmDevice[] Plugged
        {
            get { lock (s_plugged) return s_plugged.ToArray(); }
        }

        /// <summary>
        /// Raised on the thread that plugs or unplugs a device.
        /// </summary>
        internal static event Action<SimulatedDpmDevice> PlugStateChanged;

        /// <summary>
        /// Plugs in a device whose drive is the given folder (created if missing).
        /// </summary>
        public static SimulatedDpmDevice Plug(string driveFolder, dpmDeviceType deviceType)
        {
            Directory.CreateDirectory(driveFolder);
            SimulatedDpmDevice device = new SimulatedDpmDevice(driveFolder, deviceType);
            lock (s_plugged)
            {
                s_plugged.Add(device);
                device.IsPlugged = true;
            }
            PlugStateChanged?.Invoke(device);
            return device;
        }

        /// <summary>
        /// Pulls the device out; a file operation running on it fails.
        /// </summary>
        public void Unplug()
        {
            lock (s_plugged)
            {
                if (!s_plugged.Remove(this)) return;
                IsPlugged = false;
            }
            PlugStateChanged?.Invoke(this);
        }
    }
}
