using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The player keys (hotkeys, device buttons) on the open dictation: winding, recording in
    /// insert or overwrite mode, spoken instructions in the dictation and the special instruction
    /// file beside it, index marks, marking and deleting a part (with undo), the workflow buttons,
    /// and the audio settings of the session. Marks, instructions and settings hold for the
    /// dictation while it is open. Insert mode keeps the sound after the recording position.
    /// </summary>
    internal partial class PlayRecController
    {
        /// <summary>Fast forward and rewind move by this much (milliseconds).</summary>
        internal const int WindStepMs = 3000;

        private string m_sSessionFile;
        private int? m_selectionStart;
        private int? m_selectionEnd;
        private byte[] m_deletedSound;
        private int m_deletedAt;
        private byte[] m_insertTail;
        private int? m_spokenInstrStart;
        private string m_sMainFile;
        private int m_mainFilePosition;

        /// <summary>Recording inserts the new sound instead of overwriting the sound after the position.</summary>
        internal bool InsertMode { get; private set; }

        /// <summary>The index marks set in the dictation (milliseconds, in order).</summary>
        internal List<int> IndexMarks { get; } = new List<int>();

        /// <summary>The spoken instructions recorded in the dictation: start and end (milliseconds).</summary>
        internal List<KeyValuePair<int, int>> SpokenInstructions { get; } = new List<KeyValuePair<int, int>>();

        /// <summary>A special instruction is being recorded (the special instruction file is open).</summary>
        internal bool IsRecordingSpecialInstruction
        {
            get { return m_sMainFile != null; }
        }

        /// <summary>The dictation's editing functions work in the player and the recorder, not in the simple player.</summary>
        private bool CanEdit
        {
            get { return IsFileOpen && !Dictation.SimplePlayer; }
        }

        /// <summary>A dictation opened anew starts without marks, instructions or pending edits.</summary>
        private void ensureSession()
        {
            string sFile = m_sMainFile ?? OpenedFileName;
            if (sFile == m_sSessionFile)
                return;
            m_sSessionFile = sFile;
            m_selectionStart = m_selectionEnd = null;
            m_deletedSound = m_insertTail = null;
            m_spokenInstrStart = null;
            m_sMainFile = null;
            IndexMarks.Clear();
            SpokenInstructions.Clear();
        }

        internal void Play()
        {
            if (IsFileOpen)
                Dictation.Play();
        }

        /// <summary>Stops playing or recording; a recording is finished as the keys started it.</summary>
        internal void Stop()
        {
            if (Dictation.IsRecording)
                stopRecording();
            else
                Dictation.Stop();
        }

        internal void Wind(int ms)
        {
            if (IsFileOpen)
                Dictation.Position = Math.Max(0, Math.Min(Dictation.Length, Dictation.Position + ms));
        }

        internal void GoToBeginning()
        {
            if (IsFileOpen)
                Dictation.Position = 0;
        }

        internal void GoToEnd()
        {
            if (IsFileOpen)
                Dictation.Position = Dictation.Length;
        }

        /// <summary>Plays again the last seconds before the position.</summary>
        internal void PlayBack(int seconds)
        {
            if (!IsFileOpen)
                return;
            Dictation.Position = Math.Max(0, Dictation.Position - seconds * 1000);
            Dictation.Play();
        }

        internal void ToggleInsertMode()
        {
            InsertMode = !InsertMode;
        }

        /// <summary>Starts recording at the position, or stops the recording.</summary>
        internal void ToggleRecording()
        {
            if (Dictation.IsRecording)
                stopRecording();
            else
                startRecording();
        }

        /// <summary>
        /// Starts recording a spoken instruction at the position (inserted into the dictation), or
        /// stops it and keeps where it is.
        /// </summary>
        internal void ToggleSpokenInstruction()
        {
            if (!CanEdit || IsRecordingSpecialInstruction)
                return;
            ensureSession();
            if (m_spokenInstrStart.HasValue)
            {
                stopRecording();
                return;
            }
            bool bInsertMode = InsertMode;
            InsertMode = true;
            m_spokenInstrStart = Dictation.Position;
            startRecording();
            InsertMode = bInsertMode;
        }

        /// <summary>Goes to the start of the next (or previous) spoken instruction.</summary>
        internal void GoToSpokenInstruction(bool bNext)
        {
            if (!IsFileOpen)
                return;
            ensureSession();
            int position = Dictation.Position;
            IEnumerable<int> starts = SpokenInstructions.Select(i => i.Key);
            int? target = bNext ? starts.Where(s => s > position).Cast<int?>().Min() : starts.Where(s => s < position).Cast<int?>().Max();
            if (target.HasValue)
                Dictation.Position = target.Value;
        }

        /// <summary>
        /// Starts recording the special instruction (the file "namei.ext" beside the dictation,
        /// made when there is none) at its end, or stops it and goes back to the dictation where it
        /// was left.
        /// </summary>
        internal void ToggleSpecialInstruction()
        {
            if (!CanEdit)
                return;
            ensureSession();
            if (IsRecordingSpecialInstruction)
            {
                Dictation.Stop();
                string sMainFile = m_sMainFile;
                m_sMainFile = null;
                Dictation.Open(sMainFile, false);
                Dictation.Position = m_mainFilePosition;
                return;
            }

            stopRecording();
            m_sMainFile = Dictation.FileName;
            m_mainFilePosition = Dictation.Position;
            string sInstrFile = WorkflowManager.createSpecInstrFileNameFromDictFileName(m_sMainFile);
            if (!File.Exists(sInstrFile))
                createEmptySoundFile(m_sMainFile, sInstrFile);
            Dictation.Open(sInstrFile, false);
            Dictation.Position = Dictation.Length;
            Dictation.Record();
        }

        internal void AddIndexMark()
        {
            if (!IsFileOpen)
                return;
            ensureSession();
            if (!IndexMarks.Contains(Dictation.Position))
            {
                IndexMarks.Add(Dictation.Position);
                IndexMarks.Sort();
            }
        }

        internal void MarkSelectionStart()
        {
            if (!IsFileOpen)
                return;
            ensureSession();
            m_selectionStart = Dictation.Position;
        }

        internal void MarkSelectionEnd()
        {
            if (!IsFileOpen)
                return;
            ensureSession();
            m_selectionEnd = Dictation.Position;
        }

        internal void ClearSelectionMarks()
        {
            m_selectionStart = m_selectionEnd = null;
        }

        /// <summary>The marked part (start and end, in order), or null while it is not marked at both ends.</summary>
        internal KeyValuePair<int, int>? Selection
        {
            get
            {
                ensureSession();
                if (!m_selectionStart.HasValue || !m_selectionEnd.HasValue)
                    return null;
                return new KeyValuePair<int, int>(Math.Min(m_selectionStart.Value, m_selectionEnd.Value), Math.Max(m_selectionStart.Value, m_selectionEnd.Value));
            }
        }

        /// <summary>Cuts the marked part out of the sound; UndoDelete puts it back.</summary>
        internal void DeleteSelection()
        {
            KeyValuePair<int, int>? selection = Selection;
            if (!CanEdit || selection == null || selection.Value.Key == selection.Value.Value)
                return;
            Dictation.Stop();
            int from = selection.Value.Key, to = selection.Value.Value;
            editSoundFile((fs, info) =>
            {
                long start = byteOffset(info, from), end = Math.Min(fs.Length, byteOffset(info, to));
                m_deletedSound = readBytes(fs, start, end);
                byte[] tail = readBytes(fs, end, fs.Length);
                fs.Position = start;
                fs.Write(tail, 0, tail.Length);
                fs.SetLength(start + tail.Length);
            }, from);
            m_deletedAt = from;
            ClearSelectionMarks();
        }

        /// <summary>Puts the part deleted last back where it was.</summary>
        internal void UndoDelete()
        {
            ensureSession();
            if (!CanEdit || m_deletedSound == null)
                return;
            Dictation.Stop();
            byte[] sound = m_deletedSound;
            m_deletedSound = null;
            editSoundFile((fs, info) => insertBytes(fs, byteOffset(info, m_deletedAt), sound), m_deletedAt);
        }

        /// <summary>Finish: closes the player when the workflow accepts it.</summary>
        internal void FinishByKey()
        {
            closeWindowIf(OnFinish);
        }

        /// <summary>Suspend: closes the player when the workflow accepts it.</summary>
        internal void SuspendByKey()
        {
            closeWindowIf(OnSuspend);
        }

        /// <summary>Cancel: closes the player, which the workflow may veto.</summary>
        internal void CancelByKey()
        {
            closeWindowIf(() => true);
        }

        /// <summary>
        /// The audio settings, kept by the dictation and handed to the sound device: volumes
        /// 0..100, speed and tone -50..50.
        /// </summary>
        internal int GetAudioFeature(enFunctionalityType type)
        {
            switch (type)
            {
                case enFunctionalityType.Volume: return Dictation.PlaybackVolume;
                case enFunctionalityType.RecordingVolume: return Dictation.RecordingVolume;
                case enFunctionalityType.Tone: return Dictation.Tone;
                default: return Dictation.PlaybackSpeed;
            }
        }

        internal void AdjustAudioFeature(enFunctionalityType type, int changeBy)
        {
            bool bVolume = type == enFunctionalityType.Volume || type == enFunctionalityType.RecordingVolume;
            int value = Math.Max(bVolume ? 0 : -50, Math.Min(bVolume ? 100 : 50, GetAudioFeature(type) + changeBy));
            if (type == enFunctionalityType.Speed)
                Dictation.PlaybackSpeed = value;
            else if (type == enFunctionalityType.Volume)
                Dictation.PlaybackVolume = value;
            else if (type == enFunctionalityType.RecordingVolume)
                Dictation.RecordingVolume = value;
            else if (type == enFunctionalityType.Tone)
                Dictation.Tone = value;
        }

        private void closeWindowIf(Func<bool> accept)
        {
            if (m_window == null)
                return;
            if (m_window.InvokeRequired)
            {
                m_window.Invoke(new Action(() => closeWindowIf(accept)));
                return;
            }
            if (IsRecordingSpecialInstruction)
                ToggleSpecialInstruction();
            else
                stopRecording();
            if (accept())
                m_window.Close();
        }

        /// <summary>Records at the position; in insert mode the sound after it is kept to be put back after the recording.</summary>
        private void startRecording()
        {
            if (!CanEdit || Dictation.IsRecording)
                return;
            ensureSession();
            Dictation.Stop();
            m_insertTail = null;
            if (InsertMode && Dictation.Position < Dictation.Length)
            {
                DictationFileAudioInformation info = DictationFileAudioInformation.Read(Dictation.FileName);
                using (FileStream fs = new FileStream(Dictation.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    m_insertTail = readBytes(fs, byteOffset(info, Dictation.Position), fs.Length);
            }
            Dictation.Record();
        }

        /// <summary>Stops a recording; the kept sound follows the recording, a spoken instruction is noted.</summary>
        private void stopRecording()
        {
            if (!Dictation.IsRecording)
                return;
            Dictation.Stop();
            int end = Dictation.Position;
            if (m_insertTail != null)
            {
                byte[] tail = m_insertTail;
                m_insertTail = null;
                editSoundFile((fs, info) =>
                {
                    fs.SetLength(Math.Min(fs.Length, byteOffset(info, end)));
                    fs.Position = fs.Length;
                    fs.Write(tail, 0, tail.Length);
                }, end);
            }
            if (m_spokenInstrStart.HasValue)
            {
                SpokenInstructions.Add(new KeyValuePair<int, int>(m_spokenInstrStart.Value, end));
                m_spokenInstrStart = null;
            }
        }

        /// <summary>
        /// Changes the open sound file: it is closed, changed, its header set to its new length and
        /// opened again at the position.
        /// </summary>
        private void editSoundFile(Action<FileStream, DictationFileAudioInformation> edit, int position)
        {
            string sFile = Dictation.FileName;
            bool bReadOnly = Dictation.SimplePlayer;
            Dictation.Close();
            try
            {
                DictationFileAudioInformation info = DictationFileAudioInformation.Read(sFile);
                using (FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                    edit(fs, info);
                SpeechExecDictation.RepairSoundFile(sFile);
            }
            finally
            {
                Dictation.Open(sFile, bReadOnly);
                Dictation.Position = position;
            }
        }

        /// <summary>The byte where the sound at the time (milliseconds) starts.</summary>
        private static long byteOffset(DictationFileAudioInformation info, int ms)
        {
            int blockAlign = Math.Max(1, info.BlockAlign);
            return info.DataOffset + (long)ms * Math.Max(1, info.AvgBytesPerSec) / 1000 / blockAlign * blockAlign;
        }

        private static byte[] readBytes(FileStream fs, long from, long to)
        {
            byte[] bytes = new byte[Math.Max(0, to - from)];
            fs.Position = from;
            int read = 0;
            while (read < bytes.Length)
            {
                int n = fs.Read(bytes, read, bytes.Length - read);
                if (n == 0)
                    break;
                read += n;
            }
            return bytes;
        }

        private static void insertBytes(FileStream fs, long at, byte[] bytes)
        {
            at = Math.Min(at, fs.Length);
            byte[] tail = readBytes(fs, at, fs.Length);
            fs.Position = at;
            fs.Write(bytes, 0, bytes.Length);
            fs.Write(tail, 0, tail.Length);
        }

        /// <summary>A sound file of the format of the dictation, without sound.</summary>
        private static void createEmptySoundFile(string sFormatFile, string sNewFile)
        {
            DictationFileAudioInformation info = DictationFileAudioInformation.Read(sFormatFile);
            using (FileStream source = new FileStream(sFormatFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream target = new FileStream(sNewFile, FileMode.CreateNew))
            {
                byte[] header = readBytes(source, 0, info.DataOffset);
                target.Write(header, 0, header.Length);
            }
            SpeechExecDictation.RepairSoundFile(sNewFile);
        }
    }
}
