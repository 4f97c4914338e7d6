using Infragistics.Win.UltraWinTree;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls.Treenodes
{
    /// <summary>
    /// Base of the nodes of the program's trees. Its Key identifies the node in its tree.
    /// </summary>
    public partial class TreeNodeBase : UltraTreeNode
    {
        public TreeNodeBase(string key, string text) : base(key, text)
        {
        }

        /// <summary>Makes the node the selected node of its tree and gives the tree the focus.</summary>
        public virtual void activate()
        {
            if (TreeView == null)
            {
                return;
            }

            Selected = true;
            TreeView.Focus();
        }
    }
}
