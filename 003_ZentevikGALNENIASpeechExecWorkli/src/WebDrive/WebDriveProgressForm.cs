/*
 * A small fixed progress window that the cloud operations report to. It starts with a marquee bar,
 * which turns continuous once a range is set. Each change to the label or the bar goes through
 * onWindowThread. IsAborting is only a flag: Begin clears it and
 * InterruptBackgroundSynchronization sets it, and End does nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive
{
    /// <summary>
    /// The small window a cloud process shows while it runs: what it does, and how far. It can be
    /// called from any thread.
    /// </summary>
    internal sealed class WebDriveProgressForm : Form, IProgressCallback
    {
        private readonly Label m_label = new Label { Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ProgressBar m_progressBar = new ProgressBar { Dock = DockStyle.Top, Style = ProgressBarStyle.Marquee };

        internal WebDriveProgressForm(string sText)
        {
            Text = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 72);
            Padding = new Padding(10, 4, 10, 10);
            // With DockStyle.Top the control added last docks topmost, so adding the bar before
            // the label puts the label above the bar.
            Controls.Add(m_progressBar);
            Controls.Add(m_label);
            m_label.Text = sText;
        }

        public bool IsAborting { get; private set; }

        public int ProgressValue
        {
            get { return m_progressBar.Value; }
        }

        public void Begin()
        {
            IsAborting = false;
        }

        public void Begin(int minimum, int maximum)
        {
            Begin();
            SetRange(minimum, maximum);
        }

        public void End()
        {
        }

        public void SetRange(int minimum, int maximum)
        {
            onWindowThread(() =>
            {
                // Until a range is set, the marquee shows activity without a position. The
                // continuous style lets Value show how far the operation has got, for example 2 of
                // 5 folders.
                m_progressBar.Style = ProgressBarStyle.Continuous;
                m_progressBar.Minimum = minimum;
                m_progressBar.Maximum = maximum;
            });
        }

        public void StepTo(int val)
        {
            onWindowThread(() => m_progressBar.Value = val);
        }

        public void StepToMax()
        {
            onWindowThread(() => m_progressBar.Value = m_progressBar.Maximum);
        }

        public void Increment(int val)
        {
            onWindowThread(() => m_progressBar.Increment(val));
        }

        public void SetProgressLabel(string progressLabel)
        {
            onWindowThread(() => m_label.Text = progressLabel);
        }

        public void InterruptBackgroundSynchronization()
        {
            IsAborting = true;
        }

        private void onWindowThread(Action action)
        {
            // Once the window is disposed, late calls from an operation's thread are dropped.
            if (IsDisposed)
                return;

            // From another thread the change is posted with BeginInvoke without waiting, so it is
            // applied later on the window's thread, in the order it was posted.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
