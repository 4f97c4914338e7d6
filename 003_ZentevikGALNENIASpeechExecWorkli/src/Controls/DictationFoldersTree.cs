using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Treenodes;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    internal delegate void DelTreeNodeMouseEvent(object sender, MouseEventArgs e, TreeNodeBase node);

    /// <summary>
    /// A tree of dictation folders. A right click on a node makes it the active node and raises
    /// RightMouseUpOnNode (e.g. for its context menu); a right click beside the nodes raises
    /// RightMouseUpOnNonNode.
    /// </summary>
    internal partial class DictationFoldersTree : WorklistTree
    {
        internal event DelTreeNodeMouseEvent RightMouseUpOnNode;

        internal event MouseEventHandler RightMouseUpOnNonNode;

        /// <summary>The active node when it is a folder, else null.</summary>
        internal FolderNodeBase ActiveFolderNode
        {
            get { return ActiveNode as FolderNodeBase; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeNodeBase node = GetNodeAt(e.Location) as TreeNodeBase;

            if (node != null)
            {
                node.Selected = true;
                RightMouseUpOnNode?.Invoke(this, e, node);
            }
            else
            {
                RightMouseUpOnNonNode?.Invoke(this, e);
            }
        }
    }
}
