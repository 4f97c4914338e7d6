using System;
using System.IO;
using System.Text;
using Stubs.SoundDevice;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation.Exceptions;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;

namespace Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording
{
    /// <summary>
    /// The player/recorder of one dictation's sound file, over the sound device. Positions are in
    /// milliseconds. After recording into a RIFF/WAVE file its header is set to the new length.
    /// </summary>
    public partial class SpeechExecDictation : IDisposable
    {
        private SoundDeviceStandIn m_device;
        private bool m_bRecorded;
        private int m_speed;
        private int m_volume = 50;
        private int m_recordingVolume = 50;
        private int m_tone;

        /// <summary>Opened as the simple player (play only, no workflow buttons).</summary>
        public bool SimplePlayer { get; set; }

        /// <summary>Several dictations are recorded one after the other in one session.</summary>
        public bool SequencedRecording { get; set; }

        public string FileName { get; private set; }

        /// <summary>The playback speed in percent (-50..50), handed to the sound device.</summary>
        public int PlaybackSpeed
        {
            get { return m_speed; }
            set
            {
                m_speed = value;
                if (m_device != null)
                    m_device.Speed = value;
            }
        }

        /// <summary>The playback volume (0..100), handed to the sound device.</summary>
        public int PlaybackVolume
        {
            get { return m_volume; }
            set
            {
                m_volume = value;
                if (m_device != null)
                    m_device.Volume = value;
            }
        }

        /// <summary>The recording volume (0..100), handed to the sound device.</summary>
        public int RecordingVolume
        {
            get { return m_recordingVolume; }
            set
            {
                m_recordingVolume = value;
                if (m_device != null)
                    m_device.RecordingVolume = value;
            }
        }

        /// <summary>The tone (-50..50), handed to the sound device.</summary>
        public int Tone
        {
            get { return m_tone; }
            set
            {
                m_tone = value;
                if (m_device != null)
                    m_device.Tone = value;
            }
        }

        public bool IsOpen
        {
            get { return m_device != null; }
        }

        public event EventHandler Stopped;

        /// <summary>
        /// Opens the sound file; a missing or locked file throws ExAudioComException.
        /// </summary>
        public void Open(string sSoundFile, bool bReadOnly)
        {
            Close();
            if (!File.Exists(sSoundFile))
                throw new ExAudioComException("Sound file not found: " + sSoundFile, enError.AUDIO_E_FILE_NOT_FOUND);
            try
            {
                DictationFileAudioInformation info = DictationFileAudioInformation.Read(sSoundFile);
                m_device = new SoundDeviceStandIn(sSoundFile, bReadOnly, info.DataOffset, info.AvgBytesPerSec, info.BlockAlign);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new ExAudioComException("Sound file cannot be opened: " + sSoundFile + " (" + ex.Message + ")", enError.AUDIO_E_FILE_ACCESS_DENIED);
            }
            m_device.Stopped += (s, e) => { if (Stopped != null) Stopped(this, e); };
            m_device.Speed = m_speed;
            m_device.Volume = m_volume;
            m_device.RecordingVolume = m_recordingVolume;
            m_device.Tone = m_tone;
            FileName = sSoundFile;
            m_bRecorded = false;
        }

        public int Length
        {
            get { return m_device == null ? 0 : m_device.LengthMs; }
        }

        public int Position
        {
            get { return m_device == null ? 0 : m_device.PositionMs; }
            set { if (m_device != null) m_device.PositionMs = value; }
        }

        public bool IsPlaying
        {
            get { return m_device != null && m_device.IsPlaying; }
        }

        public bool IsRecording
        {
            get { return m_device != null && m_device.IsRecording; }
        }

        public void Play()
        {
            if (m_device != null) m_device.Play();
        }

        public void Record()
        {
            if (m_device == null || SimplePlayer)
                return;
            m_bRecorded = true;
            m_device.Record();
        }

        public void Stop()
        {
            if (m_device != null) m_device.Stop();
        }

        /// <summary>Stops and closes the file; a recorded RIFF/WAVE file gets its new length in the header.</summary>
        public void Close()
        {
            if (m_device == null)
                return;
            m_device.Dispose();
            m_device = null;
            if (m_bRecorded)
                RepairSoundFile(FileName);
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Sets the RIFF and data sizes of a RIFF/WAVE file to what the file holds, e.g. after a
        /// recording was cut off. Other files are left as they are.
        /// </summary>
        public static void RepairSoundFile(string sSoundFile)
        {
            DictationFileAudioInformation info = DictationFileAudioInformation.Read(sSoundFile);
            if (info.FormatTag == 0 || info.DataOffset < 12)
                return;
            using (FileStream fs = new FileStream(sSoundFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
            {
                BinaryWriter bw = new BinaryWriter(fs, Encoding.ASCII);
                long dataLength = fs.Length - info.DataOffset;
                fs.Position = 4;
                bw.Write((uint)(fs.Length - 8));
                fs.Position = info.DataOffset - 4;
                bw.Write((uint)dataLength);
                bw.Flush();
            }
        }

        /// <summary>The program's licensing controller (LicenseController.I); callers cast it.</summary>
        public object EnterpriseLicensing
        {
            get { return LicenseController.I; }
        }
    }
}
