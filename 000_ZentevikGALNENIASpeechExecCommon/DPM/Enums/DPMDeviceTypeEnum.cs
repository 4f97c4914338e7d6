using System;

namespace Zentevik.GALNENIA.SpeechExec.DPM.Enums
{
    /// <summary>
    /// Display texts of the device types.
    /// </summary>
    public static partial class DPMDeviceTypeEnum
    {
        /// <summary>
        /// The model as shown to the user: the family without its generation digit and the model
        /// number, e.g. "DPM 9370" for DPM3_9370 and "DPM 9350" for DPM_9350_52; empty for
        /// DPM_UNKNOWN.
        /// </summary>
        public static string getItemText(enDpmDeviceType deviceType)
        {
            if (deviceType == enDpmDeviceType.DPM_UNKNOWN) return string.Empty;

            string[] parts = deviceType.ToString().Split('_');
            return parts[0].TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9') + " " + parts[1];
        }
    }
}
