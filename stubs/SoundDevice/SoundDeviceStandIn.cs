// Stand-in for the sound card and the dictation device's audio: no sound is played or recorded.
// Play moves the position through the file's sound data in real time (faster or slower by the
// playback speed) and stops at its end; the volumes and the tone are kept as set, not applied;
// record writes silence (zero bytes) at the position, extending the file, and moves the position
// likewise. Events come from a timer thread.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Stubs.SoundDevice
{
    public partial class SoundDeviceStandIn : IDisposable
    {
        private readonly FileStream m_stream;
        private readonly long m_dataOffset;
        private readonly int m_bytesPerSecond;
        private readonly int m_blockAlign;
        private readonly object m_lock = new object();
        private readonly Stopwatch m_clock = new Stopwatch();
        private Timer m_timer;
        private double m_positionMs;

        /// <summary>
        /// Opens the sound file (for recording when not read-only; others may still read it), whose
        /// sound data starts at dataOffset and runs at bytesPerSecond.
        /// </summary>
        public SoundDeviceStandIn(string file, bool readOnly, long dataOffset, int bytesPerSecond, int blockAlign)
        {
            m_stream = readOnly ? new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                                : new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            m_dataOffset = dataOffset;
            m_bytesPerSecond = Math.Max(1, bytesPerSecond);
            m_blockAlign = Math.Max(1, blockAlign);
        }

        public event EventHandler Stopped;

        /// <summary>The playback speed in percent more (or less, when negative) than real time.</summary>
        public int Speed { get; set; }

        /// <summary>The playback and recording volume (0..100) and the tone (-50..50).</summary>
        public int Volume { get; set; }
        public int RecordingVolume { get; set; }
        public int Tone { get; set; }

        public bool IsPlaying { get; private set; }
        public bool IsRecording { get; private set; }

        public int LengthMs
        {
            get { lock (m_lock) return (int)(Math.Max(0, m_stream.Length - m_dataOffset) * 1000L / m_bytesPerSecond); }
        }

        public int PositionMs
        {
            get { lock (m_lock) return (int)m_positionMs; }
            set { lock (m_lock) m_positionMs = Math.Max(0, Math.Min(value, LengthMs)); }
        }

        public void Play()
        {
            start(false);
        }

        public void Record()
        {
            if (!m_stream.CanWrite)
                throw new UnauthorizedAccessException("The sound file is open read-only.");
            start(true);
        }

        private void start(bool record)
        {
            lock (m_lock)
            {
                stopInner();
                IsRecording = record;
                IsPlaying = !record;
                m_clock.Restart();
                m_timer = new Timer(onTick, null, 50, 50);
            }
        }

        public void Stop()
        {
            bool wasRunning;
            lock (m_lock)
            {
                wasRunning = IsPlaying || IsRecording;
                if (wasRunning) advance();
                stopInner();
            }
            if (wasRunning && Stopped != null)
                Stopped(this, EventArgs.Empty);
        }

        private void stopInner()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
            IsPlaying = IsRecording = false;
            m_clock.Reset();
        }

        private void onTick(object state)
        {
            bool ended = false;
            lock (m_lock)
            {
                if (m_timer == null)
                    return;
                advance();
                if (IsPlaying && m_positionMs >= LengthMs)
                {
                    m_positionMs = LengthMs;
                    stopInner();
                    ended = true;
                }
            }
            if (ended && Stopped != null)
                Stopped(this, EventArgs.Empty);
        }

        /// <summary>Moves the position by the time passed since the last step; recording writes that much silence.</summary>
        private void advance()
        {
            double elapsed = m_clock.Elapsed.TotalMilliseconds;
            m_clock.Restart();
            if (IsRecording)
            {
                long start = m_dataOffset + (long)(m_positionMs * m_bytesPerSecond / 1000) / m_blockAlign * m_blockAlign;
                int bytes = (int)(elapsed * m_bytesPerSecond / 1000) / m_blockAlign * m_blockAlign;
                m_stream.Position = start;
                m_stream.Write(new byte[bytes], 0, bytes);
                m_stream.Flush();
                m_positionMs = (start - m_dataOffset + bytes) * 1000.0 / m_bytesPerSecond;
            }
            else if (IsPlaying)
                m_positionMs += elapsed * (100 + Speed) / 100.0;
        }

        public void Dispose()
        {
            Stop();
            lock (m_lock)
                m_stream.Dispose();
        }
    }
}
