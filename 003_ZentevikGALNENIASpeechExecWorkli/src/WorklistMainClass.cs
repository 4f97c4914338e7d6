using System;
using System.Windows.Forms;
using SpExec.Controls.Wpf.Toolbar;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist
{
    /// <summary>
    /// The running worklist program: the command line it was started with, its main window and the
    /// view model of the main window's toolbar.
    /// </summary>
    internal sealed class WorklistMainClass
    {
        internal static WorklistMainClass I { get; } = new WorklistMainClass();

        internal static CommandLineInfo CommandLineInfo { get; set; } = new CommandLineInfo(new string[0]);

        /// <summary>
        /// Set when Windows shuts down while the program runs.
        /// </summary>
        internal static bool IsShuttingDown { get; set; }

        internal static bool IsOSWin2000
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT &&
                       Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 0;
            }
        }

        internal FrmWorkListMain NormalMainForm { get; set; }

        internal Form MainForm
        {
            get { return NormalMainForm; }
        }

        internal ToolbarVM MainToolbarVM { get; } = new ToolbarVM();

        /// <summary>
        /// Set by the main window when it closes because the user logs off.
        /// </summary>
        internal bool LoggedOffApplication { get; set; }

        /// <summary>
        /// The program shows no splash screen of its own while it starts, so there is none to hide
        /// when the main window loads.
        /// </summary>
        internal void hideSplashScreen()
        {
        }
    }
}
