namespace Zentevik.GALNENIA.SpeechExec.DPM.Enums
{
    /// <summary>
    /// The pocket device types the program knows, with the numbers the device control reports for
    /// them. DPM_UNKNOWN: no device, or one of a type the program does not know.
    /// </summary>
    public enum enDpmDeviceType
    {
        DPM_UNKNOWN = -1,
        DPM_9350_00 = 0,
        DPM_9350_52 = 1,
        DPM_9400_00 = 2,
        DPM_9400_52 = 3,
        DTS_9750 = 4,
        DPM_9250 = 5,
        DPM_9220 = 6,
        DPM_9450_00 = 7,
        DPM_9450_52 = 8,
        DPM_9360_00 = 9,
        DPM_9360_52 = 10,
        DPM_9850_00 = 11,
        DPM_9850_52 = 12,
        D_5610_00 = 13,
        D_5610_52 = 14,
        DPM3_9370 = 16,
        DPM3_9500 = 17,
        DPM3_9520 = 18,
        DPM3_9620 = 19,
        DPM3_9600 = 20,
        DPM3_955 = 21,
        DPM3_9380 = 22,
        DPM4_8000 = 26,
        DPM4_8200 = 27,
        DPM4_8500 = 28,
    }
}
