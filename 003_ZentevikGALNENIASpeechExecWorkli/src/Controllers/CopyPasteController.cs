using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.FunctionalityManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Cut, copy and paste of dictations through the clipboard in the file manager's form: a file
    /// list and the preferred drop effect (copy or move). Dictations cut or copied here can be
    /// pasted into another folder or into the file manager, and files copied there can be pasted
    /// here. Only files of the accepted formats are pasted; folders of the types that give or take
    /// no dictations offer no cut and copy, or no paste.
    /// </summary>
    internal sealed class CopyPasteController : DragDropController
    {
        private static readonly CopyPasteController m_Instance = new CopyPasteController();
        internal static new CopyPasteController I { get { return m_Instance; } }

        private string[] m_formats = new string[0];
        private Type[] m_disabledCopyFolderTypes = new Type[0];
        private Type[] m_disabledPasteFolderTypes = new Type[0];

        /// <summary>
        /// formats: the extensions (with the dot) of the files that can be pasted.
        /// </summary>
        internal void Initialize(string[] formats)
        {
            Trace.LogEnter();

            m_formats = formats.Select(format => format.ToLowerInvariant()).ToArray();
            AttachDisabledFolderTypes();
        }

        /// <summary>
        /// Takes the folder types that give or take no dictations as they are now (they depend on
        /// the cloud connection).
        /// </summary>
        internal void AttachDisabledFolderTypes()
        {
            Trace.LogEnter();

            m_disabledCopyFolderTypes = GetDisabledDragFolderTypes();
            m_disabledPasteFolderTypes = GetDisabledDropFolderTypes();
        }

        /// <summary>
        /// Enables cut and copy when dictations are selected in a folder that gives dictations, and
        /// paste when the selected folder takes dictations and the clipboard holds files to paste.
        /// </summary>
        internal void UpdateTreeRelatedOperations()
        {
            Trace.LogEnter();

            bool canTake = getSelectedFolderNode(m_disabledCopyFolderTypes) != null &&
                (GridDragDropController.getSelectedFileSpecs(MainGridController.ActiveGrid).Length > 0);
            setEnabled(FunctionalityID.MNU_EDIT_CUT, canTake);
            setEnabled(FunctionalityID.MNU_EDIT_COPY, canTake);
            setEnabled(FunctionalityID.MNU_EDIT_PASTE, (PasteTargetFolder != null) && (getPastableFiles(getClipboardData()).Length > 0));
        }

        internal void Copy(string[] fileSpecs)
        {
            Trace.LogEnter();
            putOnClipboard(fileSpecs, DragDropEffects.Copy);
        }

        internal void Cut(string[] fileSpecs)
        {
            Trace.LogEnter();
            putOnClipboard(fileSpecs, DragDropEffects.Move);
        }

        /// <summary>
        /// The folder selected in the tree, or null when it takes no dictations.
        /// </summary>
        internal string PasteTargetFolder
        {
            get { return getSelectedFolderNode(m_disabledPasteFolderTypes)?.FolderPath; }
        }

        /// <summary>
        /// Copies the files on the clipboard into targetFolder, or moves them when they were cut;
        /// cut files are pasted once, so the clipboard is emptied after moving them.
        /// </summary>
        internal void Paste(string targetFolder)
        {
            Trace.LogEnter();

            DataObject dataObj = getClipboardData();
            string[] dictationFiles = excludeSpecialInstructionFiles(getPastableFiles(dataObj));
            if (dictationFiles.Length == 0) return;

            bool move = (getSourceClipboardOperation(dataObj) == DragDropEffects.Move);
            DictCopyHelper.copyDictations(targetFolder, dictationFiles, move, true);
            if (move)
            {
                Clipboard.Clear();
                UpdateTreeRelatedOperations();
            }
        }

        /// <summary>
        /// Puts the dictations with their property files (file name plus ".xml") on the clipboard.
        /// </summary>
        private void putOnClipboard(string[] fileSpecs, DragDropEffects operation)
        {
            if (fileSpecs.Length == 0) return;

            StringCollection files = new StringCollection();
            foreach (string fileSpec in fileSpecs)
            {
                files.Add(fileSpec);
                if (File.Exists(fileSpec + XML_EXTENSION)) files.Add(fileSpec + XML_EXTENSION);
            }

            DataObject dataObj = new DataObject();
            dataObj.SetFileDropList(files);
            dataObj.SetData(CFSTR_PREFERREDDROPEFFECT, new MemoryStream(BitConverter.GetBytes((int)operation)));
            try { Clipboard.SetDataObject(dataObj, true); }
            catch (Exception ex) { Trace.LogError(StringConstants.ERR_CLIPBOARD_OPERATION_FAILED); Trace.LogError(ex); }

            UpdateTreeRelatedOperations();
        }

        /// <summary>
        /// The files on the clipboard of the accepted formats, without the property files of the
        /// dictations that are there too (they go with their dictation).
        /// </summary>
        private string[] getPastableFiles(DataObject dataObj)
        {
            string[] files = (dataObj != null) ? getDroppedFileNames(dataObj) : null;
            if (files == null) return new string[0];

            return excludePropertyFiles(files).Where(file => m_formats.Contains(Path.GetExtension(file).ToLowerInvariant())).ToArray();
        }

        /// <summary>
        /// Null when the clipboard cannot be read, e.g. while another program holds it open.
        /// </summary>
        private static DataObject getClipboardData()
        {
            try { return Clipboard.GetDataObject() as DataObject; }
            catch (Exception ex) { Trace.LogError(StringConstants.ERR_CLIPBOARD_OPERATION_FAILED); Trace.LogError(ex); }
            return null;
        }

        private static void setEnabled(FunctionalityID funcID, bool enabled)
        {
            if (enabled) FunctionalityController.enableFunctionality(funcID);
            else FunctionalityController.disableFunctionality(funcID);
        }
    }
}
