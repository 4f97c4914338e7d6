/*
 * Gives the worklist file drag-and-drop and Ctrl+V paste of dictations into the folder selected in
 * the tree. Attached controls set the effect while files are dragged over them: Move, or Copy
 * while Alt is held. On drop, the effect, the dropped file paths and the target folder go to
 * doDrop. A paste reads the same three values from the clipboard, taking the effect from the
 * shell's Preferred DropEffect entry. doDrop removes property and special-instruction files from
 * the list, because they travel with their dictation, and hands the rest to DictCopyHelper. The
 * class also supplies the folder node types that may not be dragged or dropped on, which grow
 * while the client is not online.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;

using SpExec.WebDrive.Client.Activation.ClientState;
using SpExec.WebDrive.Client.Folders.Controls.Treenodes;



namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    internal class DragDropController
    {
        #region Constants

        /// <summary>
        /// Clipboard format name under which the Windows shell records whether a cut or a copy put
        /// the files there.
        /// </summary>
        internal const string CFSTR_PREFERREDDROPEFFECT = "Preferred DropEffect";
        protected const string XML_EXTENSION = ".xml";

        #endregion

        #region Singleton, Constructor, Destructor, Initialize

        static DragDropController() { initialize(); }


        internal DragDropController() { Trace.LogEnter(); }


        private static DragDropController m_Instance;
        internal static DragDropController I { get { return m_Instance; } }


        private static void initialize()
        {
            if (m_Instance == null) m_Instance = new DragDropController();
        }

        #endregion

        #region Main

        internal void attachControl(Control c)
        {
            Trace.LogEnter();

            // AllowDrop is set here but detachControl leaves it set; it only removes the two
            // handlers.
            c.AllowDrop = true;
            c.DragDrop += new DragEventHandler(onControlDragDrop);
            c.DragOver += new DragEventHandler(onControlDragOver);
        }


        internal void detachControl(Control c)
        {
            Trace.LogEnter();

            c.DragDrop -= new DragEventHandler(onControlDragDrop);
            c.DragOver -= new DragEventHandler(onControlDragOver);
        }


        internal void attachForm(Form f)
        {
            Trace.LogEnter();

            f.KeyDown += new KeyEventHandler(onFormKeyDown);
        }


        private void onControlDragDrop(object sender, DragEventArgs e)
        {
            Trace.LogEnter();

            doDrop(getSimpleDragOperation(e.Effect), getDroppedFileNames(e.Data as DataObject), getDropTargetFolder(sender, e));
        }


        private void onControlDragOver(object sender, DragEventArgs e)
        {
            Trace.LogEnter();

            Console.WriteLine(e.AllowedEffect);
            // The key state is compared exactly, so Alt together with Shift or Ctrl still gives
            // Move. AllowedEffect is only written to the console and does not limit the result.
            e.Effect = (Control.ModifierKeys == Keys.Alt) ? DragDropEffects.Copy : DragDropEffects.Move;
        }


        private void onFormKeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter();

            // e.Control is true whenever Ctrl is down, so Ctrl+Shift+V also pastes.
            if ((e.KeyCode == Keys.V) && (e.Control)) performPaste(sender as Form);
        }


        private DragDropEffects getSimpleDragOperation(DragDropEffects origOperation)
        {
            Trace.LogEnter();

            DragDropEffects dataOperation = DragDropEffects.None;
            // Copy wins when both bits are present. Example: Copy|Move gives Copy, Move|Link gives
            // Move, and Link alone gives None.
            if ((origOperation & DragDropEffects.Copy) != 0) return DragDropEffects.Copy;
            if ((origOperation & DragDropEffects.Move) != 0) return DragDropEffects.Move;

            return dataOperation;
        }


        internal static string[] getDroppedFileNames(DataObject dataObj)
        {
            Trace.LogEnter();

            string[] dataStrings = null;
            // Any failure, including a null data object, is caught and gives null, which makes
            // doDrop do nothing.
            try
            {
                if (!dataObj.GetDataPresent(DataFormats.FileDrop)) return null;

                dataStrings = dataObj.GetData(DataFormats.FileDrop) as string[];
            }
            catch { }
            return dataStrings;
        }


        /// <summary>
        /// The folder that dropped or pasted files go to: the folder selected in the tree, or null
        /// when no folder is selected.
        /// </summary>
        protected virtual string getDropTargetFolder(object sender, DragEventArgs e)
        {
            // Sender and the event arguments are not used, which lets performPaste pass null for
            // the event.
            return getSelectedFolderNode(Type.EmptyTypes)?.FolderPath;
        }

        /// <summary>The folder selected in the tree, or null when none is or it is of one of the types given.</summary>
        protected static PhysFolderNode getSelectedFolderNode(Type[] disabledFolderTypes)
        {
            PhysFolderNode folderNode = (FolderTreeController.SelectedTree != null) ? FolderTreeController.SelectedTree.SelectedNode as PhysFolderNode : null;
            // IsInstanceOfType also matches interfaces, so a node that implements
            // IOnlineOfflineTreenode is excluded when that type is in the list.
            return ((folderNode == null) || disabledFolderTypes.Any(t => t.IsInstanceOfType(folderNode))) ? null : folderNode;
        }


        /// <summary>The files without the property files of the dictations among them (they go with their dictation).</summary>
        protected static string[] excludePropertyFiles(string[] files)
        {
            // Example: from "a.dss", "a.dss.xml" and "b.xml", only "a.dss.xml" is removed. The
            // extension test ignores case, but the partner file must appear in the list with
            // exactly the same spelling.
            return files.Where(file => !(file.EndsWith(XML_EXTENSION, StringComparison.OrdinalIgnoreCase) &&
                files.Contains(file.Substring(0, file.Length - XML_EXTENSION.Length)))).ToArray();
        }

        /// <summary>
        /// Copies or moves the dropped dictations into the target folder; their instruction files
        /// go with them.
        /// </summary>
        private void doDrop(DragDropEffects dataOperation, String[] files, string targetFolder)
        {
            Trace.LogEnter();

            // Nothing happens when there are no files, no usable effect or no target folder.
            if ((files == null) || (dataOperation == DragDropEffects.None) || string.IsNullOrEmpty(targetFolder)) return;

            string[] dictationFiles = excludeSpecialInstructionFiles(excludePropertyFiles(files));
            // A Move effect makes the helper move the files instead of copying them.
            if (dictationFiles.Length > 0) DictCopyHelper.copyDictations(targetFolder, dictationFiles, (dataOperation == DragDropEffects.Move), true);
        }


        internal DragDropEffects getSourceClipboardOperation(DataObject dataObj)
        {
            Trace.LogEnter();

            DragDropEffects dataOperation = DragDropEffects.None;
            if ((dataObj != null) && (dataObj.GetDataPresent(DragDropController.CFSTR_PREFERREDDROPEFFECT)))
            {
                MemoryStream effectData = dataObj.GetData(DragDropController.CFSTR_PREFERREDDROPEFFECT) as MemoryStream;
                if (effectData != null)
                {
                    // Only the first byte of the stored value is read; it holds the Copy and Move
                    // bits. Example: 2 gives Move, 5 gives Copy. A missing entry or an empty
                    // stream gives None, and then the paste does nothing.
                    int readData = effectData.ReadByte();
                    if (readData != -1)
                    {
                        DragDropEffects fullDragOperation = (DragDropEffects)readData;
                        return getSimpleDragOperation(fullDragOperation);
                    }
                }
            }
            return dataOperation;
        }


        internal void performPaste(Form f)
        {
            Trace.LogEnter();

            DataObject dataObj = null;
            try { dataObj = Clipboard.GetDataObject() as DataObject; }
            catch (Exception ex) { Trace.LogError(StringConstants.ERR_CLIPBOARD_OPERATION_FAILED); Trace.LogError(ex); }

            if (dataObj == null) return;
            doDrop(this.getSourceClipboardOperation(dataObj), getDroppedFileNames(dataObj), getDropTargetFolder(f, null));
        }


        internal Type[] GetDisabledDragFolderTypes()
        {
            List<Type> disableTypes = new List<Type>() { typeof(OutboxFolderNode) };

            // While the client is not online, online/offline folder nodes also cannot be dragged.
            if (ObjectFactory.GetInstance<ClientStateController>(false).ClientState != AggregatedClientState.Online)
                disableTypes.Add(typeof(IOnlineOfflineTreenode));

            return disableTypes.ToArray();
        }


        internal Type[] GetDisabledDropFolderTypes()
        {
            // Virtual, outbox and sent-items folders never accept drops, and online/offline
            // folders are added to them while the client is not online.
            List<Type> disableTypes = new List<Type>() { typeof(VirtualFolderNode), typeof(OutboxFolderNode), typeof(SentItemsFolderNode) };

            if (ObjectFactory.GetInstance<ClientStateController>(false).ClientState != AggregatedClientState.Online)
                disableTypes.Add(typeof(IOnlineOfflineTreenode));

            return disableTypes.ToArray();
        }


        protected string[] excludeSpecialInstructionFiles(string[] filePaths)
        {
            Trace.LogEnter();

            ArrayList tmpFilePaths = new ArrayList();
            tmpFilePaths.AddRange(filePaths);
            // The paths are sorted first because an instruction file is skipped only when its
            // dictation comes before it in the loop.
            tmpFilePaths.Sort();

            ArrayList ret = new ArrayList();
            ArrayList siFilePaths = new ArrayList();
            foreach (string filePath in tmpFilePaths)
            {
                // The file named as a dictation's special instruction file is recorded. A later
                // path with exactly that text is then skipped.
                if (!siFilePaths.Contains(filePath))
                {
                    Zentevik.GALNENIA.SpeechExec.DictController.IDictationProperty dictProp = DictContWrapper.getDictationPropertyObject(filePath);
                    // Paths that give no dictation property object are dropped as well, so only
                    // recognised dictations are returned.
                    if (dictProp != null)
                    {
                        if (dictProp.SpecialInstructionFileName != null && dictProp.SpecialInstructionFileName != "")
                            siFilePaths.Add(dictProp.SpecialInstructionFileName);
                        ret.Add(filePath);
                    }
                }
            }

            return (string[])ret.ToArray(typeof(string));
        }

        #endregion
    }
}
