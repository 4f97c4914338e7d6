// Stand-in for Infragistics.Win.UltraWinTree (UltraTree, UltraTreeNode and the node event arguments), on WinForms TreeView/TreeNode.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A tree with one selected node (the active node). Its selection, expand and collapse events
    /// carry the Infragistics argument types; a BeforeSelect or BeforeExpand handler may cancel.
    /// </summary>
    public partial class UltraTree : TreeView
    {
        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event AfterNodeChangedEventHandler AfterCollapse;

        public UltraTree()
        {
            // The active node stays marked when the tree loses the focus.
            HideSelection = false;
        }

        /// <summary>The node that has the focus, which is the selected node.</summary>
        public UltraTreeNode ActiveNode
        {
            get { return SelectedNode as UltraTreeNode; }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            BeforeSelectEventArgs args = new BeforeSelectEventArgs(new SelectedNodesCollection(e.Node as UltraTreeNode));
            BeforeSelect?.Invoke(this, args);
            e.Cancel |= args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            CancelableNodeEventArgs args = new CancelableNodeEventArgs(e.Node as UltraTreeNode);
            BeforeExpand?.Invoke(this, args);
            e.Cancel |= args.Cancel;
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            AfterCollapse?.Invoke(this, new NodeEventArgs(e.Node as UltraTreeNode));
        }
    }

    /// <summary>A node of an UltraTree; its Key is the TreeNode's Name.</summary>
    public partial class UltraTreeNode : TreeNode
    {
        public UltraTreeNode(string key, string text) : base(text)
        {
            Name = key;
        }

        public string Key
        {
            get { return Name; }
        }

        /// <summary>Whether the node is the selected node of its tree; setting true selects it.</summary>
        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null)
                    return;
                if (value)
                    TreeView.SelectedNode = this;
                else if (Selected)
                    TreeView.SelectedNode = null;
            }
        }
    }

    /// <summary>A list of selected nodes.</summary>
    public partial class SelectedNodesCollection : ReadOnlyCollection<UltraTreeNode>
    {
        internal SelectedNodesCollection(UltraTreeNode node)
            : base(node == null ? new UltraTreeNode[0] : new[] { node })
        {
        }
    }

    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public partial class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }

    public partial class CancelableNodeEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }

    /// <summary>Arguments of BeforeSelect: the nodes about to be selected; Cancel keeps the old selection.</summary>
    public partial class BeforeSelectEventArgs : System.ComponentModel.CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }

        public SelectedNodesCollection NewSelections { get; }
    }

    /// <summary>Arguments of AfterSelect.</summary>
    public partial class SelectEventArgs : EventArgs
    {
    }
}
