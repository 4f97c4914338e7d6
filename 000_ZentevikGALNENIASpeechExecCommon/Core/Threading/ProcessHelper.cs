using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;

namespace Zentevik.GALNENIA.SpeechExec.Core.Threading
{
    /// <summary>
    /// Starts other programs and background work, and tells whether the program runs with
    /// administrator rights.
    /// </summary>
    public partial class ProcessHelper
    {
        /// <summary>True when the program runs as an administrator (elevated).</summary>
        public bool IsInAdminMode
        {
            get
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
        }

        /// <summary>Opens the file, program or web address as the shell does (a web address in the default browser).</summary>
        public Process Start(string fileNameOrUrl)
        {
            return Process.Start(new ProcessStartInfo(fileNameOrUrl) { UseShellExecute = true });
        }

        /// <summary>Runs the work on a background thread; completed runs afterwards on the calling (UI) thread.</summary>
        public BackgroundWorker StartActionInBackgroundWorker(DoWorkEventHandler work, RunWorkerCompletedEventHandler completed)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += work;
            worker.RunWorkerCompleted += completed;
            worker.RunWorkerCompleted += (s, e) => worker.Dispose();
            worker.RunWorkerAsync();
            return worker;
        }
    }
}
