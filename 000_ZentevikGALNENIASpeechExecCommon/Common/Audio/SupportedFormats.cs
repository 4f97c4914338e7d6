using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.Common.Audio
{
    /// <summary>
    /// The audio formats the program converts dictations into.
    /// </summary>
    public static partial class SupportedFormats
    {
        public static partial class SupportedAudioFormats
        {
            /// <summary>GSM 6.10 (format tag 0x31), 11025 Hz, mono: blocks of 65 bytes holding 320 samples.</summary>
            public static readonly SupportedAudioFormat GSM610_11025HzMono = new SupportedAudioFormat(new WAVEFORMATEX
            {
                wFormatTag = 0x31,
                nChannels = 1,
                nSamplesPerSec = 11025,
                nAvgBytesPerSec = 11025 * 65 / 320,
                nBlockAlign = 65,
                wBitsPerSample = 0,
                extraInfoSize = 2
            });
        }
    }

    /// <summary>
    /// One audio format, as Windows describes it.
    /// </summary>
    public partial class SupportedAudioFormat
    {
        public SupportedAudioFormat(WAVEFORMATEX waveFormatEx)
        {
            WaveFormatEx = waveFormatEx;
        }

        public WAVEFORMATEX WaveFormatEx { get; private set; }
    }
}
