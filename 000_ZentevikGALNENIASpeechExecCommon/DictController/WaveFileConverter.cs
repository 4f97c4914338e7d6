/*
 * Resamples the PCM samples of a wave file to another rate, mixes or duplicates channels, and
 * writes a new wave file. Convert reads the whole data block into memory. sample widens each
 * source sample to a signed 16-bit value, write narrows it to the target width, and writeWave puts
 * a 44-byte header before the result.
 */
using System;
using System.IO;
using System.Text;
using Zentevik.GALNENIA.SpeechExec.Shared.Exceptions;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Converts PCM RIFF/WAVE sound to another PCM format: sample rate (nearest sample), mono or
    /// stereo, 8 or 16 bits. Other formats need codecs outside this program (ExNotSupported).
    /// </summary>
    public static partial class WaveFileConverter
    {
        /// <summary>Writes sDestFile in the target format; WAVEFORMATEX.Empty keeps the source's format.</summary>
        public static void Convert(string sSourceFile, string sDestFile, WAVEFORMATEX target)
        {
            DictationFileAudioInformation info = DictationFileAudioInformation.Read(sSourceFile);
            if (info.FormatTag != WAVEFORMATEX.FORMAT_PCM)
                throw new ExNotSupported("Only PCM sound can be converted here: " + sSourceFile);
            // An empty target copies the source format, so the output keeps its samples and gets a
            // rebuilt header.
            if (target == WAVEFORMATEX.Empty)
                target = WAVEFORMATEX.Pcm(info.SamplesPerSec, (short)info.BitsPerSample, (short)info.Channels);
            // Runs after the Empty substitution, so a copied source format with unsupported bits
            // is refused as well.
            if (target.wFormatTag != WAVEFORMATEX.FORMAT_PCM || (target.wBitsPerSample != 8 && target.wBitsPerSample != 16) ||
                target.nChannels < 1 || target.nChannels > 2 || (info.BitsPerSample != 8 && info.BitsPerSample != 16))
                throw new ExNotSupported("The sound format cannot be converted here.");

            byte[] src = new byte[info.DataLength];
            using (FileStream fs = new FileStream(sSourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Position = info.DataOffset;
                fs.Read(src, 0, src.Length);
            }
            int srcFrames = src.Length / info.BlockAlign;
            // The long cast keeps the product within range. For example, 44100 frames going from
            // 44100 to 8000 Hz give 8000 frames.
            int dstFrames = (int)((long)srcFrames * target.nSamplesPerSec / info.SamplesPerSec);
            using (MemoryStream data = new MemoryStream())
            {
                BinaryWriter w = new BinaryWriter(data);
                for (int i = 0; i < dstFrames; i++)
                {
                    // Truncating division picks the source frame at or before the output time:
                    // from 44100 to 8000 Hz, output frame 1 reads source frame 5.
                    int frame = (int)((long)i * info.SamplesPerSec / target.nSamplesPerSec);
                    // For a mono source both reads hit channel 0, so the two stereo channels carry
                    // the same sample.
                    int left = sample(src, info, frame, 0), right = sample(src, info, frame, info.Channels - 1);
                    if (target.nChannels == 1)
                        write(w, target, (left + right) / 2);
                    else
                    {
                        write(w, target, left);
                        write(w, target, right);
                    }
                }
                w.Flush();
                writeWave(sDestFile, target, data.ToArray());
            }
        }

        /// <summary>A sample as 16 bits.</summary>
        private static int sample(byte[] src, DictationFileAudioInformation info, int frame, int channel)
        {
            int pos = frame * info.BlockAlign + channel * info.BitsPerSample / 8;
            // 8-bit samples are unsigned around 128, so byte 200 becomes (200 - 128) << 8 = 18432.
            // write reverses this with 18432 >> 8 + 128 = 200.
            return info.BitsPerSample == 8 ? (src[pos] - 128) << 8 : BitConverter.ToInt16(src, pos);
        }

        private static void write(BinaryWriter w, WAVEFORMATEX f, int value)
        {
            if (f.wBitsPerSample == 8)
                w.Write((byte)((value >> 8) + 128));
            else
                w.Write((short)value);
        }

        private static void writeWave(string sFile, WAVEFORMATEX f, byte[] data)
        {
            using (FileStream fs = new FileStream(sFile, FileMode.Create, FileAccess.Write))
            {
                BinaryWriter w = new BinaryWriter(fs, Encoding.ASCII);
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // Counts what follows the first 8 bytes: the 36 remaining header bytes plus the
                // data.
                w.Write(36 + data.Length);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write(f.wFormatTag);
                w.Write(f.nChannels);
                w.Write(f.nSamplesPerSec);
                w.Write(f.nAvgBytesPerSec);
                w.Write(f.nBlockAlign);
                w.Write(f.wBitsPerSample);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(data.Length);
                w.Write(data);
            }
        }
    }
}
