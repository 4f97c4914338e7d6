using System;
using Zentevik.GALNENIA.SpeechExec.Worklist.Constants;

namespace Zentevik.GALNENIA.SpeechExec.Worklist
{
    /// <summary>
    /// The switches the program was started with (see CommandLineConsts).
    /// </summary>
    internal sealed class CommandLineInfo
    {
        internal CommandLineInfo(string[] args)
        {
            // The switch constants carry their surrounding spaces, so the arguments are joined
            // with spaces and framed by one on each side.
            string commandLine = " " + string.Join(" ", args) + " ";

            Hidden = has(commandLine, CommandLineConsts.HIDDENMODE);
            ForcedHiddenMode = has(commandLine, CommandLineConsts.FORCED_HIDDEN_MODE);
            ViewProtected = has(commandLine, CommandLineConsts.VIEW_PROTECTED);
            DPMProtected = has(commandLine, CommandLineConsts.DPM_PROTECTED);
        }

        private static bool has(string commandLine, string commandLineSwitch)
        {
            return commandLine.IndexOf(commandLineSwitch, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Start minimized to the tray.
        /// </summary>
        internal bool Hidden { get; }

        /// <summary>
        /// Stay in the tray: the window is not shown.
        /// </summary>
        internal bool ForcedHiddenMode { get; }

        /// <summary>
        /// The view (folders, columns) cannot be changed.
        /// </summary>
        internal bool ViewProtected { get; }

        /// <summary>
        /// The pocket dictation device is protected (switch /p).
        /// </summary>
        internal bool DPMProtected { get; }
    }
}
