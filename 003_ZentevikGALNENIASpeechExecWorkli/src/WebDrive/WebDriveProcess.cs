using System;
using System.IO;
using System.Threading;
using SpExec.WebDrive.Client.ThreadParams;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive
{
    /// <summary>
    /// Runs a cloud operation (the thread parameter tells it what to do) while a progress window
    /// shows; it returns when the operation has ended. An error the operation lets through is
    /// shown, and the operation counts as aborted.
    /// </summary>
    internal sealed class WebDriveProcess
    {
        internal void Start(Action<object> action, WebDriveThreadParamBase threadParam)
        {
            Start(action, threadParam, true, true);
        }

        /// <summary>Runs the operation on the dictation, whose name the progress window shows.</summary>
        internal void Start(string sDictFileSpec, Action<object> action, WebDriveThreadParamBase threadParam)
        {
            start(Path.GetFileName(sDictFileSpec), action, threadParam, true, true);
        }

        /// <summary>
        /// Without bRunInNewThread the operation runs on the calling thread (with the progress
        /// window open, if bShowProgress); otherwise the calling thread waits in the progress
        /// window, or without one.
        /// </summary>
        internal void Start(Action<object> action, WebDriveThreadParamBase threadParam, bool bRunInNewThread, bool bShowProgress)
        {
            start("", action, threadParam, bRunInNewThread, bShowProgress);
        }

        private void start(string sText, Action<object> action, WebDriveThreadParamBase threadParam, bool bRunInNewThread, bool bShowProgress)
        {
            Trace.LogEnter("WebDriveProcess", "start", "{0}, {1}, {2}", sText, bRunInNewThread, bShowProgress);

            using (var progressForm = new WebDriveProgressForm(sText))
            {
                threadParam.ProgressForm = progressForm;
                // The window exists before the operation may close it.
                IntPtr handle = progressForm.Handle;

                if (!bRunInNewThread)
                {
                    if (bShowProgress)
                        progressForm.Show();
                    run(action, threadParam);
                    return;
                }

                var thread = new Thread(() =>
                {
                    run(action, threadParam);
                    progressForm.BeginInvoke(new Action(progressForm.Close));
                }) { IsBackground = true, Name = "WebDriveProcess" };
                thread.Start();

                if (bShowProgress)
                    progressForm.ShowDialog();
                thread.Join();
            }
        }

        private static void run(Action<object> action, WebDriveThreadParamBase threadParam)
        {
            try
            {
                action(threadParam);
            }
            catch (Exception ex)
            {
                threadParam.IsAborted = true;
                ErrorHelper.ShowErrorMessage(ex);
            }
        }
    }
}
