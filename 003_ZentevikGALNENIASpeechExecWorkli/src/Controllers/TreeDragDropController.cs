using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Drag and drop onto the folder trees: dictation files dropped on a folder node are copied or
    /// moved into that folder. Nothing can be dropped on other nodes or on folders of the types
    /// that take no drop.
    /// </summary>
    internal sealed class TreeDragDropController : DragDropController
    {
        private static readonly TreeDragDropController m_Instance = new TreeDragDropController();
        internal static new TreeDragDropController I { get { return m_Instance; } }

        private readonly Dictionary<UltraTree, Type[]> m_disabledDropFolderTypes = new Dictionary<UltraTree, Type[]>();

        internal void attachControl(UltraTree tree)
        {
            Trace.LogEnter();

            base.attachControl(tree);
            // Runs after the base handler has chosen copy or move.
            tree.DragOver += new DragEventHandler(onTreeDragOver);
            AttachDisabledDragDropFolderTypes(tree);
        }

        /// <summary>
        /// Takes the folder types that take no drop as they are now (they depend on the cloud
        /// connection).
        /// </summary>
        internal void AttachDisabledDragDropFolderTypes(UltraTree tree)
        {
            Trace.LogEnter();

            m_disabledDropFolderTypes[tree] = GetDisabledDropFolderTypes();
        }

        private void onTreeDragOver(object sender, DragEventArgs e)
        {
            if (getDropTargetFolder(sender, e) == null) e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The folder of the node under the mouse, or null where nothing can be dropped.
        /// </summary>
        protected override string getDropTargetFolder(object sender, DragEventArgs e)
        {
            UltraTree tree = sender as UltraTree;
            if ((tree == null) || (e == null)) return null;

            PhysFolderNode folderNode = tree.GetNodeAt(tree.PointToClient(new Point(e.X, e.Y))) as PhysFolderNode;
            Type[] disabledTypes;
            if ((folderNode == null) || (m_disabledDropFolderTypes.TryGetValue(tree, out disabledTypes) && disabledTypes.Any(t => t.IsInstanceOfType(folderNode)))) return null;

            return folderNode.FolderPath;
        }
    }
}
