/*
 * Forwards cut, copy and paste to CopyPasteController. Cut and copy hand over the file specs
 * selected in the active grid, paste uses the controller's own paste target folder, and the hotkey
 * variants only run the matching menu functionalities.
 */
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// Cut, copy and paste of the selected dictations. The hotkeys run the menu commands, so they
    /// do nothing while those are disabled.
    /// </summary>
    internal sealed partial class FunctionalityHandlers
    {
        internal static void clipboardCutSelectedDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCutSelectedDictation");
            // The selection is read from whichever grid is active at the moment of the call.
            CopyPasteController.I.Cut(GridDragDropController.getSelectedFileSpecs(MainGridController.ActiveGrid));
        }

        internal static void clipboardCopySelectedDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "clipboardCopySelectedDictation");
            CopyPasteController.I.Copy(GridDragDropController.getSelectedFileSpecs(MainGridController.ActiveGrid));
        }

        internal static void clipboardPasteSelectedDictation()
        {
            Trace.LogEnter("FunctionalityHandlers", "clipboardPasteSelectedDictation");
            string targetFolder = CopyPasteController.I.PasteTargetFolder;
            // Without a target folder (null) paste does nothing.
            if (targetFolder != null) CopyPasteController.I.Paste(targetFolder);
        }

        internal static void clipboardCutSelectedDictationByHotkey()
        {
            // The cut, copy and paste menu commands are run by their FunctionalityID instead of
            // calling the handlers above directly.
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_CUT);
        }

        internal static void clipboardCopySelectedDictationByHotkey()
        {
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_COPY);
        }

        internal static void clipboardPasteSelectedDictationByHotkey()
        {
            FunctionalityController.executeFunctionality(FunctionalityID.MNU_EDIT_PASTE);
        }
    }
}
