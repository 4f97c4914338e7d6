using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Dictation.Recording.Recording;
using Zentevik.GALNENIA.SpeechExec.Worklist.Workflow;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// What the player/recorder opens and how: the sound file (maybe a working copy of
    /// OriginalDictationFileSpec), its special instruction file, where to start, the password of
    /// an encrypted sound and the workflow step it is opened in.
    /// </summary>
    internal partial class PlayRecStartingInfo
    {
        internal string DictationFileSpec = "";
        internal string OriginalDictationFileSpec = "";
        internal string SpecialInstructionFileSpec = "";
        internal IDictationProperty DictationProperty;
        internal bool UseStartingFilePosition;
        /// <summary>Milliseconds.</summary>
        internal int StartingFilePosition;
        internal string DSSPassword = "";
        /// <summary>Write the data exchange file (which dictation is open, in which step) for other programs while it is open.</summary>
        internal bool CreateDataExchangeFileAtStart;
        internal WorkflowManager.UIWorkflowStep WorkflowStep;
    }

    /// <summary>
    /// How a player/recorder session ended.
    /// </summary>
    internal partial class PlayRecResult
    {
        /// <summary>The user cancelled the password question of an encrypted sound; nothing was opened.</summary>
        internal bool PasswordCanceled;
        /// <summary>The password the sound was opened with.</summary>
        internal string DSSPassword = "";
        /// <summary>Milliseconds.</summary>
        internal int FilePositionWhenStopped;
        /// <summary>The session was a recorder's (not a player's).</summary>
        internal bool Recording;
    }

    /// <summary>
    /// Finish, Suspend or Close was clicked in the player/recorder; a handler sets Cancel to keep it open.
    /// </summary>
    internal partial class PlayRecCancelEventArgs : System.EventArgs
    {
        internal PlayRecCancelEventArgs(SpeechExecDictation playerRecorder)
        {
            PlayerRecorder = playerRecorder;
        }

        internal bool Cancel;
        internal SpeechExecDictation PlayerRecorder { get; private set; }
    }

    internal delegate void PlayRecCancelEventHandler(PlayRecCancelEventArgs e);
}
