using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager
{
    /// <summary>
    /// What the driver reports about one connected device.
    /// </summary>
    public partial class SpeechMikeDeviceInfo
    {
        /// <summary>
        /// The model number.
        /// </summary>
        public int LFHNumber { get; internal set; }

        /// <summary>
        /// The id of the device while it is connected.
        /// </summary>
        public int InstanceID { get; internal set; }

        /// <summary>
        /// The firmware version in the older one-number form.
        /// </summary>
        public string FirmwareVersion { get; internal set; }
        public int FirmwareVersionMajor { get; internal set; }
        public int FirmwareVersionMinor { get; internal set; }
        public string SerialNumber { get; internal set; }
        public bool SerialNumberEncrypted { get; internal set; }
        public SpeechMikeRemoteControlStatus RemoteControlStatus { get; internal set; }
    }
}
