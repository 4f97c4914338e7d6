using System;
using System.IO;
using System.Text;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// Reads the format and length of a sound file. RIFF/WAVE files are read from their header.
    /// The compressed dictation formats (DSS, DS2, MP3, M4A, Dragon's DRA...) are decoded by codecs
    /// outside this program: for them the format is unknown (FormatTag 0) and the whole file is
    /// taken as sound at a nominal 1000 bytes a second (8 kbit/s).
    /// </summary>
    public partial class DictationFileAudioInformation : IDictationFileAudioInformation
    {
        /// <summary>Bytes a second assumed for formats that are not read here.</summary>
        public const int NominalBytesPerSecond = 1000;

        public int FormatTag { get; private set; }
        public int Channels { get; private set; }
        public int SamplesPerSec { get; private set; }
        public int AvgBytesPerSec { get; private set; }
        public int BlockAlign { get; private set; }
        public int BitsPerSample { get; private set; }
        public int Size { get; private set; }
        public long DataOffset { get; private set; }
        public long DataLength { get; private set; }

        public int LengthMilliseconds
        {
            get { return AvgBytesPerSec <= 0 ? 0 : (int)(DataLength * 1000 / AvgBytesPerSec); }
        }

        /// <summary>
        /// Reads the file's header; the file may be open for writing elsewhere.
        /// </summary>
        public static DictationFileAudioInformation Read(string sSoundFile)
        {
            using (FileStream fs = new FileStream(sSoundFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                DictationFileAudioInformation info = new DictationFileAudioInformation();
                if (!info.readWave(fs))
                {
                    info = new DictationFileAudioInformation();
                    info.AvgBytesPerSec = NominalBytesPerSecond;
                    info.DataLength = fs.Length;
                }
                return info;
            }
        }

        /// <summary>
        /// Length in milliseconds of a Dragon dictation's sound.
        /// </summary>
        public static int GetDRADictationAudioLength(string sSoundFile)
        {
            return Read(sSoundFile).LengthMilliseconds;
        }

        private bool readWave(FileStream fs)
        {
            BinaryReader br = new BinaryReader(fs);
            if (fs.Length < 12 || Encoding.ASCII.GetString(br.ReadBytes(4)) != "RIFF")
                return false;
            br.ReadInt32();
            if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "WAVE")
                return false;
            bool bFormat = false;
            while (fs.Position + 8 <= fs.Length)
            {
                string id = Encoding.ASCII.GetString(br.ReadBytes(4));
                long size = br.ReadUInt32();
                long next = fs.Position + size + (size & 1);
                if (id == "fmt ")
                {
                    FormatTag = br.ReadInt16();
                    Channels = br.ReadInt16();
                    SamplesPerSec = br.ReadInt32();
                    AvgBytesPerSec = br.ReadInt32();
                    BlockAlign = br.ReadInt16();
                    BitsPerSample = br.ReadInt16();
                    Size = size >= 18 ? br.ReadInt16() : 0;
                    bFormat = true;
                }
                else if (id == "data")
                {
                    DataOffset = fs.Position;
                    // A header whose size was never written (a recording cut off) counts up to the end.
                    DataLength = Math.Min(size, fs.Length - DataOffset);
                    if (size == 0 || size == uint.MaxValue) DataLength = fs.Length - DataOffset;
                    return bFormat;
                }
                fs.Position = next;
            }
            return false;
        }
    }
}
