/*
 * Holds one device's settings as name-to-integer pairs and shows each pair as a typed property
 * whose own name is the key. Getters and setters work only on this object's copy of the values.
 * UploadConfiguration passes the whole dictionary, changed or not, back to SpeechMikeManager,
 * which overwrites the device's values under the same names.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager
{
    /// <summary>
    /// The configuration of one device as read from it. Changes stay here until
    /// UploadConfiguration writes them all to the device.
    /// </summary>
    public partial class SpeechMikeDeviceConfiguration
    {
        /// <summary>
        /// The instance id given back to the manager on upload; if that device is no longer
        /// connected, the upload throws the manager's COMException.
        /// </summary>
        private readonly int m_deviceId;
        private readonly Dictionary<string, int> m_values;

        internal SpeechMikeDeviceConfiguration(int deviceId, IDictionary<string, int> deviceValues)
        {
            m_deviceId = deviceId;
            // Copied, so setters leave the device's own dictionary untouched until
            // UploadConfiguration.
            m_values = new Dictionary<string, int>(deviceValues);
        }

        /// <summary>
        /// Booleans are stored as 1 or 0, and any non-zero value reads as true. The key is the
        /// property name via CallerMemberName, so renaming a property makes it miss the value read
        /// from the device.
        /// </summary>
        public bool ScrollWheel { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool ScrollWheelVolume { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool Trackball { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool DynamicTrackball { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool SwitchClicks { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool LowPowerMode { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool Lock { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool Haptical { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }
        public bool AcousticalWarning { get { return GetValue() != 0; } set { SetValue(value ? 1 : 0); } }

        /// <summary>
        /// Delay before a held button drags, 0 for off.
        /// </summary>
        public int PickAndDrop { get { return GetValue(); } set { SetValue(value); } }
        public int SleepModeTime { get { return GetValue(); } set { SetValue(value); } }
        public int SwitchOffTime { get { return GetValue(); } set { SetValue(value); } }
        public int OORDisconnectTimeoutSec { get { return GetValue(); } set { SetValue(value); } }

        /// <summary>
        /// The casts are unchecked: a stored 7 comes back as an undefined TrackballSpeed rather
        /// than failing.
        /// </summary>
        public SpeechMikeTrackballSpeed TrackballSpeed { get { return (SpeechMikeTrackballSpeed)GetValue(); } set { SetValue((int)value); } }
        public SpeechMikeBarcodeMode BarcodeMode { get { return (SpeechMikeBarcodeMode)GetValue(); } set { SetValue((int)value); } }
        public SpeechMikeMotionControl MotionControl { get { return (SpeechMikeMotionControl)GetValue(); } set { SetValue((int)value); } }
        public SpeechMikeVoicePromptLanguage VoicePromptLanguage { get { return (SpeechMikeVoicePromptLanguage)GetValue(); } set { SetValue((int)value); } }

        /// <summary>
        /// Writes every value to the device.
        /// </summary>
        public void UploadConfiguration()
        {
            SpeechMikeManager.I.UploadConfiguration(m_deviceId, m_values);
        }

        private int GetValue([CallerMemberName] string name = null)
        {
            int value;
            // A name the device did not report reads as 0: false, zero, or the first enum member
            // such as Slow or English.
            return m_values.TryGetValue(name, out value) ? value : 0;
        }

        private void SetValue(int value, [CallerMemberName] string name = null)
        {
            // The indexer adds or replaces, so setting a name the device did not report adds it
            // and it is uploaded too.
            m_values[name] = value;
        }
    }
}
