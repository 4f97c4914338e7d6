using Zentevik.GALNENIA.SpeechExec.DPM.Enums;

namespace Zentevik.GALNENIA.SpeechExec.DPM.Helpers
{
    /// <summary>
    /// Tells the device generations apart by their type names (DPM3_…, DPM4_…).
    /// </summary>
    public static partial class Dpm3Helper
    {
        public static bool IsDpm3Device(enDpmDeviceType deviceType)
        {
            return deviceType.ToString().StartsWith("DPM3_");
        }

        public static bool IsDpm4Device(enDpmDeviceType deviceType)
        {
            return deviceType.ToString().StartsWith("DPM4_");
        }
    }
}
