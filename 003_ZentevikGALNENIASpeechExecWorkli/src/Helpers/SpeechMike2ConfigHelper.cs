using System.Collections.Generic;
using System.Linq;

using Stubs.Dpm;

using Zentevik.GALNENIA.SpeechExec.AudioManager;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// What the device drivers report about the dictation devices plugged in: the SpeechMike
    /// family devices that the device configuration cannot serve, and the number of pocket
    /// devices.
    /// </summary>
    internal sealed class SpeechMike2ConfigHelper
    {
        private static readonly SpeechMike2ConfigHelper m_I = new SpeechMike2ConfigHelper();
        internal static SpeechMike2ConfigHelper I { get { return m_I; } }

        private bool m_unsupportedDeviceWarningShown;

        private SpeechMike2ConfigHelper() { }

        /// <summary>
        /// The pocket devices in the pocket device driver's list.
        /// </summary>
        internal int NumberOfDPMs
        {
            get { return SimulatedDpmDevice.Plugged.Length; }
        }

        /// <summary>
        /// The devices of the SpeechMike driver whose model (LFH number) is none of the
        /// SpeechMikes, foot controls and SpeechOne headsets the device configuration knows.
        /// </summary>
        internal SpeechMikeDeviceInfo[] GetUnsupportedDevices()
        {
            Trace.LogEnter();

            DCWizard wizard = new DCWizard();
            List<SpeechMikeDeviceInfo> unsupportedDevices = new List<SpeechMikeDeviceInfo>();
            int numberOfDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Any);
            for (int index = 0; index < numberOfDevices; index++)
            {
                SpeechMikeDeviceInfo deviceInfo = SpeechMikeManager.I.GetDeviceInfo(index);
                if ((deviceInfo != null) && !wizard.IsSpeechMikeDevice(deviceInfo.LFHNumber) &&
                    !wizard.IsFootControlDevice(deviceInfo.LFHNumber) && !wizard.IsSpeechOneDevice(deviceInfo.LFHNumber))
                {
                    unsupportedDevices.Add(deviceInfo);
                }
            }
            return unsupportedDevices.ToArray();
        }

        /// <summary>
        /// Names the unsupported devices to the user, once per program run.
        /// </summary>
        internal void ShowUnsupportedDeviceWarningIfNeeded(SpeechMikeDeviceInfo[] unsupportedDevices)
        {
            Trace.LogEnter();

            if (m_unsupportedDeviceWarningShown || (unsupportedDevices.Length == 0)) return;
            m_unsupportedDeviceWarningShown = true;

            FormManager.MsgBox(string.Format(WLStrings.MESSAGE_UNSUPPORTED_DEVICES_CONNECTED, string.Join(", ", unsupportedDevices.Select(d => "LFH" + d.LFHNumber))),
                WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
        }
    }
}
