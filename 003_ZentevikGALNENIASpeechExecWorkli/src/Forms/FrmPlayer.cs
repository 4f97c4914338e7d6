/*
 * Drives a PlayRecController from a tool window: each button forwards to a controller method, and
 * a 200 ms timer polls the controller's Dictation to update the track bar and time label. The
 * track bar both shows and sets the position; dragging it writes Position, and the next tick sets
 * the bar from Position again. Finish and Suspend close the window only when the controller
 * returns true, and every close passes through OnClose, which can cancel it. ApplyMode hides the
 * file label and track bar outside the standard UI mode.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Recorder.Types;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The player/recorder window: position bar and time, Play, Stop, Rewind, Record (recorder
    /// only), Properties, and Finish/Suspend (not in the simple player) and Close. The compact mode
    /// shows the buttons only.
    /// </summary>
    internal partial class FrmPlayer : Form
    {
        /// <summary>
        /// Shared by all handlers; the window keeps no playback state of its own.
        /// </summary>
        private readonly PlayRecController m_controller;
        private readonly TrackBar m_track = new TrackBar { TickStyle = TickStyle.None, Width = 420 };
        private readonly Label m_lblTime = new Label { AutoSize = true };
        private readonly Label m_lblFile = new Label { AutoSize = true };
        /// <summary>
        /// Ticks every 200 ms until OnFormClosed stops it.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 200 };

        internal FrmPlayer(PlayRecController controller, PlayRecStartingInfo info, bool bRecorder)
        {
            m_controller = controller;
            bool bSimple = controller.Dictation.SimplePlayer;
            // Example: with OriginalDictationFileSpec "" the title uses DictationFileSpec, so
            // "C:\work\note1.wav" in recorder mode gives "Recorder - note1.wav".
            Text = (bRecorder ? "Recorder" : "Player") + " - " + Path.GetFileName(info.OriginalDictationFileSpec == "" ? info.DictationFileSpec : info.OriginalDictationFileSpec);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // KeyPreview lets the form see key presses before the focused button does, so the
            // KeyDown handler below can pass them to the controller.
            KeyPreview = true;
            m_lblFile.Text = info.DictationFileSpec;

            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            addButton(buttons, "Play", (s, e) => m_controller.Play());
            addButton(buttons, "Stop", (s, e) => m_controller.Stop());
            addButton(buttons, "Rewind", (s, e) => m_controller.GoToBeginning());
            if (bRecorder)
                addButton(buttons, "Record", (s, e) => m_controller.ToggleRecording());
            addButton(buttons, "Properties", (s, e) => m_controller.OnProperties());
            if (!bSimple)
            {
                // Closes only when the controller accepts; that Close then still goes through
                // OnFormClosing and OnClose.
                addButton(buttons, "Finish", (s, e) => { if (m_controller.OnFinish()) Close(); });
                addButton(buttons, "Suspend", (s, e) => { if (m_controller.OnSuspend()) Close(); });
            }
            addButton(buttons, "Close", (s, e) => Close());

            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(6) };
            panel.Controls.AddRange(new Control[] { m_lblFile, m_track, m_lblTime, buttons });
            Controls.Add(panel);

            // Scroll fires on user moves only; the value written is on the same scale as
            // Dictation.Length, which sets the bar's Maximum.
            m_track.Scroll += (s, e) => m_controller.Dictation.Position = m_track.Value;
            m_timer.Tick += (s, e) => RefreshState();
            // Handled takes the controller's answer, so keys it does not handle go on to the
            // focused control.
            KeyDown += (s, e) => e.Handled = m_controller.OnKey(e.KeyData);
            ApplyMode();
            RefreshState();
            m_timer.Start();
        }

        private static void addButton(FlowLayoutPanel panel, string sText, EventHandler onClick)
        {
            // Named "btn" plus the text, e.g. "btnPlay".
            Button b = new Button { Text = sText, Name = "btn" + sText, AutoSize = true };
            b.Click += onClick;
            panel.Controls.Add(b);
        }

        internal void ApplyMode()
        {
            bool bStandard = m_controller.UIMode == enUIMode.Standard;
            m_lblFile.Visible = m_track.Visible = bStandard;
        }

        /// <summary>Shows the position and length of the sound.</summary>
        internal void RefreshState()
        {
            int length = m_controller.Dictation.Length, pos = m_controller.Dictation.Position;
            // At least 1, so a zero-length dictation still gives the bar a usable range.
            m_track.Maximum = Math.Max(1, length);
            // Clamped because TrackBar.Value throws when set above Maximum.
            m_track.Value = Math.Min(pos, m_track.Maximum);
            // Both values are treated as milliseconds and cut by integer division, so 61999 shows
            // as 00:01:01.
            m_lblTime.Text = TimeSpan.FromSeconds(pos / 1000).ToString() + " / " + TimeSpan.FromSeconds(length / 1000).ToString() +
                (m_controller.Dictation.IsRecording ? "  REC" : m_controller.Dictation.IsPlaying ? "  PLAY" : "");
        }

        /// <summary>Closing the window any other way than an accepted Finish/Suspend is the Close button, which a handler may veto.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A false answer cancels the close; the base handler still runs with Cancel set.
            if (!m_controller.OnClose())
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stops polling, so Tick no longer reaches the controller after the window is gone.
            m_timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
