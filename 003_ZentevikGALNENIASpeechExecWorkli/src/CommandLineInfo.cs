using System;
using System.Linq;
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

            Guid.TryParse(value(args, CommandLineConsts.ACTIVATESELIVE_ACTIVATIONID), out Guid activationId);
            ActivationId = activationId;
            int.TryParse(value(args, CommandLineConsts.ACTIVATESELIVE_SUBSCRIPTIONID), out int subscriptionId);
            ActivationSubscriptionId = subscriptionId;
            ActivationUserInfo = value(args, CommandLineConsts.ACTIVATESELIVE_USERINFO);
        }

        private static bool has(string commandLine, string commandLineSwitch)
        {
            return commandLine.IndexOf(commandLineSwitch, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The text following a switch that takes a value (in the same argument), or null when the
        /// switch is not given.
        /// </summary>
        private static string value(string[] args, string commandLineSwitch)
        {
            string name = commandLineSwitch.Trim();
            return args.FirstOrDefault(arg => arg.StartsWith(name, StringComparison.OrdinalIgnoreCase))?.Substring(name.Length);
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

        /// <summary>
        /// The cloud account's activation id to activate at the start (/activateselive:), or
        /// Guid.Empty.
        /// </summary>
        internal Guid ActivationId { get; }

        /// <summary>The id of the account to activate (/subscription:).</summary>
        internal int ActivationSubscriptionId { get; }

        /// <summary>The user's password for the account to activate (/extra1:).</summary>
        internal string ActivationUserInfo { get; }
    }
}
