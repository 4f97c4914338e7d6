/*
 * Passes player commands on to the shared PlayRecController instance. Each handler writes a trace
 * entry under its command name and makes one controller call, except the new-sequence command,
 * which chains four. Two handlers are reached through readonly delegate fields and get the
 * FunctionalityID that fired them. They read the feature and step only when that ID is an
 * AudioFeatureHotkeyableFunctionalityID. The handlers keep no state of their own; position, marks
 * and recording state are all held by the controller.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// The player keys (hotkeys and the dictation device's buttons) on the dictation open in the
    /// player or recorder. Each does nothing while no dictation is open.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        /// <summary>
        /// Volume, speed, tone and recording volume: the ID carries the feature and its step.
        /// Both key kinds take the ID, so each handler is given as its own delegate type.
        /// </summary>
        internal static readonly DelAudioFunctionality adjustAudioFeature = onAdjustAudioFeature;

        /// <summary>
        /// Adaptive playback: plays again the last seconds the ID carries.
        /// </summary>
        internal static readonly DelAdaptivePBFunctionality prAdaptivePB = onAdaptivePlayback;

        /// <summary>
        /// The trace entry uses the field name adjustAudioFeature, so the log names the command as
        /// it is wired, not this method.
        /// </summary>
        private static void onAdjustAudioFeature(FunctionalityID funcID)
        {
            Trace.LogEnter("FunctionalityHandlers", "adjustAudioFeature", "{0}", funcID.LocalizationID);

            // An ID of any other type gives null through the as-cast, and nothing is adjusted.
            AudioFeatureHotkeyableFunctionalityID audioFuncID = funcID as AudioFeatureHotkeyableFunctionalityID;
            // The feature type and its ChangeBy step go to the controller unchanged; this method
            // does no range checking.
            if (audioFuncID != null)
                PlayRecController.I.AdjustAudioFeature(audioFuncID.FunctionType, audioFuncID.ChangeBy);
        }

        private static void onAdaptivePlayback(FunctionalityID funcID)
        {
            // The trace entry uses the field name prAdaptivePB rather than this method's name.
            Trace.LogEnter("FunctionalityHandlers", "prAdaptivePB", "{0}", funcID.LocalizationID);

            // This reuses the audio-feature ID type, and here ChangeBy is the playback amount. Any
            // other ID type does nothing.
            AudioFeatureHotkeyableFunctionalityID pbFuncID = funcID as AudioFeatureHotkeyableFunctionalityID;
            if (pbFuncID != null)
                PlayRecController.I.PlayBack(pbFuncID.ChangeBy);
        }

        internal static void prPlay()
        {
            Trace.LogEnter("FunctionalityHandlers", "prPlay");
            PlayRecController.I.Play();
        }

        internal static void prStop()
        {
            Trace.LogEnter("FunctionalityHandlers", "prStop");
            PlayRecController.I.Stop();
        }

        internal static void prFFWD()
        {
            Trace.LogEnter("FunctionalityHandlers", "prFFWD");
            // Forward and rewind share the WindStepMs constant. Rewind only negates it, so both
            // keys move by equal steps in opposite directions.
            PlayRecController.I.Wind(PlayRecController.WindStepMs);
        }

        internal static void prRew()
        {
            Trace.LogEnter("FunctionalityHandlers", "prRew");
            PlayRecController.I.Wind(-PlayRecController.WindStepMs);
        }

        internal static void prGoToBeginningOfDict()
        {
            Trace.LogEnter("FunctionalityHandlers", "prGoToBeginningOfDict");
            PlayRecController.I.GoToBeginning();
        }

        internal static void prGoToEndOfDict()
        {
            Trace.LogEnter("FunctionalityHandlers", "prGoToEndOfDict");
            PlayRecController.I.GoToEnd();
        }

        internal static void prInsOverwriteToggle()
        {
            Trace.LogEnter("FunctionalityHandlers", "prInsOverwriteToggle");
            PlayRecController.I.ToggleInsertMode();
        }

        internal static void prRecStopDictToggle()
        {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopDictToggle");
            PlayRecController.I.ToggleRecording();
        }

        internal static void prRecStopSpecInstrToggle()
        {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopSpecInstrToggle");
            PlayRecController.I.ToggleSpecialInstruction();
        }

        internal static void prRecStopSpokenInstrToggle()
        {
            Trace.LogEnter("FunctionalityHandlers", "prRecStopSpokenInstrToggle");
            PlayRecController.I.ToggleSpokenInstruction();
        }

        internal static void prGoToPrevSpokenInstr()
        {
            Trace.LogEnter("FunctionalityHandlers", "prGoToPrevSpokenInstr");
            // The bool sets the direction: false searches backwards from the position, true
            // searches forwards.
            PlayRecController.I.GoToSpokenInstruction(false);
        }

        internal static void prGoToNextSpokenInstr()
        {
            Trace.LogEnter("FunctionalityHandlers", "prGoToNextSpokenInstr");
            PlayRecController.I.GoToSpokenInstruction(true);
        }

        /// <summary>
        /// A new sequence of a dictation recorded in parts: the part recorded so far is finished
        /// and recording goes on at its end.
        /// </summary>
        internal static void prStartNewSequence()
        {
            Trace.LogEnter("FunctionalityHandlers", "prStartNewSequence");

            // Stopping first means the mark below goes in while nothing plays or records. It also
            // means the later toggle starts recording instead of ending it.
            PlayRecController.I.Stop();
            // The index mark separates the part that is finished from the part about to be
            // recorded.
            PlayRecController.I.AddIndexMark();
            // Moving to the end makes the new part start after everything recorded so far, instead
            // of at the current position.
            PlayRecController.I.GoToEnd();
            // Must come last. Once Stop has run this toggle starts recording; called while
            // recording was still on, it would stop it.
            PlayRecController.I.ToggleRecording();
        }

        internal static void prCreateNewIndexMarker()
        {
            Trace.LogEnter("FunctionalityHandlers", "prCreateNewIndexMarker");
            PlayRecController.I.AddIndexMark();
        }

        internal static void prMarkBeginningOfSelection()
        {
            Trace.LogEnter("FunctionalityHandlers", "prMarkBeginningOfSelection");
            // The start and end of a selection are marked by separate keys, so the user can mark
            // them in either order and at different times.
            PlayRecController.I.MarkSelectionStart();
        }

        internal static void prMarkEndOfSelection()
        {
            Trace.LogEnter("FunctionalityHandlers", "prMarkEndOfSelection");
            PlayRecController.I.MarkSelectionEnd();
        }

        internal static void prMarkUndoMark()
        {
            Trace.LogEnter("FunctionalityHandlers", "prMarkUndoMark");
            // Clears both selection marks at once.
            PlayRecController.I.ClearSelectionMarks();
        }

        internal static void prDeleteMarkedSelection()
        {
            Trace.LogEnter("FunctionalityHandlers", "prDeleteMarkedSelection");
            // Acts on the range between the two marks set by the keys above.
            PlayRecController.I.DeleteSelection();
        }

        internal static void prUndoDeleteSelection()
        {
            Trace.LogEnter("FunctionalityHandlers", "prUndoDeleteSelection");
            // Reverses the last DeleteSelection.
            PlayRecController.I.UndoDelete();
        }

        internal static void prFinish()
        {
            Trace.LogEnter("FunctionalityHandlers", "prFinish");
            // The finish, suspend and cancel keys call the controller's ByKey variants, the entry
            // points for key presses.
            PlayRecController.I.FinishByKey();
        }

        internal static void prSuspend()
        {
            Trace.LogEnter("FunctionalityHandlers", "prSuspend");
            PlayRecController.I.SuspendByKey();
        }

        internal static void prCancel()
        {
            Trace.LogEnter("FunctionalityHandlers", "prCancel");
            PlayRecController.I.CancelByKey();
        }
    }
}
