using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// A tree of the worklist, with one selected node. It remembers the key of the node selected last.
    /// </summary>
    internal partial class WorklistTree : UltraTree
    {
        internal new TreeNodeBase SelectedNode
        {
            get { return base.SelectedNode as TreeNodeBase; }
            set { base.SelectedNode = value; }
        }

        /// <summary>The selected node when it is a folder, else null.</summary>
        internal FolderNodeBase SelectedFolderNode
        {
            get { return SelectedNode as FolderNodeBase; }
        }

        internal string LastSelectedNodeKey { get; private set; }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            UltraTreeNode node = e.Node as UltraTreeNode;
            LastSelectedNodeKey = (node != null) ? node.Key : null;
        }
    }
}
