/*
 * Holds an audio format in the seven-field layout of the Windows WAVEFORMATEX record and compares
 * formats by value. Pcm derives the frame size and byte rate from rate, bits and channels, and
 * Empty with == lets callers such as WaveFileConverter test for "no format given".
 */
using System;
using System.Runtime.InteropServices;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// An audio format as Windows describes it. Empty (all zero) means "no format given".
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public partial struct WAVEFORMATEX : IEquatable<WAVEFORMATEX>
    {
        /// <summary>
        /// Pack = 2 puts these fields at offsets 0, 2, 4, 8, 12, 14 and 16, which is 18 bytes with
        /// no padding.
        /// </summary>
        public short wFormatTag;
        public short nChannels;
        public int nSamplesPerSec;
        public int nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short extraInfoSize;

        public static readonly WAVEFORMATEX Empty = new WAVEFORMATEX();

        /// <summary>WAVE_FORMAT_PCM.</summary>
        public const short FORMAT_PCM = 1;

        public static WAVEFORMATEX Pcm(int samplesPerSec, short bitsPerSample, short channels)
        {
            WAVEFORMATEX f = new WAVEFORMATEX();
            f.wFormatTag = FORMAT_PCM;
            f.nChannels = channels;
            f.nSamplesPerSec = samplesPerSec;
            f.wBitsPerSample = bitsPerSample;
            // Bytes per frame: stereo 16-bit gives 2 * 16 / 8 = 4, so at 44100 samples per second
            // the byte rate is 176400. extraInfoSize stays 0.
            f.nBlockAlign = (short)(channels * bitsPerSample / 8);
            f.nAvgBytesPerSec = samplesPerSec * f.nBlockAlign;
            return f;
        }

        public bool Equals(WAVEFORMATEX other)
        {
            return wFormatTag == other.wFormatTag && nChannels == other.nChannels && nSamplesPerSec == other.nSamplesPerSec &&
                nAvgBytesPerSec == other.nAvgBytesPerSec && nBlockAlign == other.nBlockAlign &&
                wBitsPerSample == other.wBitsPerSample && extraInfoSize == other.extraInfoSize;
        }

        public override bool Equals(object obj) { return obj is WAVEFORMATEX && Equals((WAVEFORMATEX)obj); }

        /// <summary>
        /// Hashes four of the seven fields. Formats that Equals calls equal still hash alike,
        /// because every hashed field is also compared.
        /// </summary>
        public override int GetHashCode() { return wFormatTag ^ (nChannels << 8) ^ nSamplesPerSec ^ (wBitsPerSample << 16); }

        public static bool operator ==(WAVEFORMATEX a, WAVEFORMATEX b) { return a.Equals(b); }

        public static bool operator !=(WAVEFORMATEX a, WAVEFORMATEX b) { return !a.Equals(b); }
    }
}
