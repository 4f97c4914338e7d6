using System;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// One registered function of the program: its ID, its handler and its state.
    /// </summary>
    internal class Functionality
    {
        internal Functionality(FunctionalityID funcID, bool bEnabled, bool bEnablingAllowed, Delegate handler)
        {
            FuncID = funcID;
            Enabled = bEnabled && bEnablingAllowed;
            EnablingAllowed = bEnablingAllowed;
            FunctionalityExecutorHandler = handler;
            SingleExecute = true;
        }

        internal FunctionalityID FuncID { get; }

        internal Delegate FunctionalityExecutorHandler { get; }

        internal bool Enabled { get; set; }

        /// <summary>
        /// False where the function is not available in this start (e.g. view protected): it then
        /// stays disabled whatever is asked.
        /// </summary>
        internal bool EnablingAllowed { get; }

        /// <summary>
        /// A single-execute function does not run again while it is being executed.
        /// </summary>
        internal bool SingleExecute { get; }

        internal bool BeingExecuted { get; set; }
    }
}
