using System.IO;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.SR;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.Workflow
{
    /// <summary>What opening a dictation does.</summary>
    internal enum WorkflowAction
    {
        /// <summary>Nothing: the dictation cannot be opened.</summary>
        None,
        /// <summary>Nothing: another user has it.</summary>
        None_DictationUsedBySomeoneElse,
        /// <summary>Play it only, its state unchanged.</summary>
        SimplePlayer,
        /// <summary>Transcribe it in the player.</summary>
        Player,
        /// <summary>Transcribe it in the player, with its functions limited.</summary>
        PlayerLimited,
        /// <summary>Record (edit) it.</summary>
        Recorder,
        /// <summary>Record it with online speech recognition.</summary>
        OnlineRecognizer,
        /// <summary>Correct the text speech recognition made of it.</summary>
        CorrectionWindow,
    }

    /// <summary>The action for a dictation and, where it cannot be opened, the warning to show.</summary>
    internal partial class WorkflowDetails
    {
        internal WorkflowAction Action = WorkflowAction.None;
        internal string WarningMessage = "";

        internal bool HasWarningMessage
        {
            get { return !string.IsNullOrEmpty(WarningMessage); }
        }
    }

    /// <summary>
    /// Decides what opening a dictation does, from its state, who has it, whether it is a speech
    /// recognition dictation and the user's role.
    /// </summary>
    internal static partial class WorkflowHelper
    {
        internal static WorkflowDetails GetWorkflowDetails(DSFILELIST.DICTATIONRow dictRow)
        {
            return GetWorkflowDetails(DictContWrapper.getDictationPropertyObject(dictRow.FILESPEC));
        }

        /// <summary>
        /// Another user's dictation: none, with a warning. A transcribed one: the simple player.
        /// An author records, with online recognition for a speech recognition dictation when an
        /// engine is there. A transcriptionist corrects a recognized one (with an engine), only plays
        /// one the author has not finished, and transcribes the others.
        /// </summary>
        internal static WorkflowDetails GetWorkflowDetails(IDictationProperty dict)
        {
            Trace.LogEnter("WorkflowHelper", "GetWorkflowDetails");
            WorkflowDetails details = new WorkflowDetails();
            if (dict == null)
                return details;
            if (DictContWrapper.isLockedForCurrentUser(dict.Locked, dict.State, dict.LastUserName))
            {
                details.Action = WorkflowAction.None_DictationUsedBySomeoneElse;
                details.WarningMessage = string.Format(WLStrings.MESSAGE_ERROR_DICTATION_OPERATION_FAILED_BECAUSE_IT_IS_LOCKED,
                    Path.GetFileName(DictationProperty.GetSoundFileName(dict.XMLFileName)));
                return details;
            }
            bool bSR = dict.IsSrDictation && SRController.I.IsAnySREnabled;
            enDictationState state = dict.State;
            if (state == enDictationState.READY_TRANSCRIBING)
                details.Action = WorkflowAction.SimplePlayer;
            else if (RoleInfo.IsAuthor)
                details.Action = bSR ? WorkflowAction.OnlineRecognizer : WorkflowAction.Recorder;
            else if (bSR && (state == enDictationState.DEF_TRANSCRIBING || state == enDictationState.DEF_TRANSCRIBING_PAUSING))
                details.Action = WorkflowAction.CorrectionWindow;
            else if (state == enDictationState.DICTATING || state == enDictationState.READY_PAUSING)
                details.Action = WorkflowAction.SimplePlayer;
            else
                details.Action = WorkflowAction.Player;
            return details;
        }
    }
}
