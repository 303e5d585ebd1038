// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Win.UltraWinTree.
// UltraTree is a TreeView and UltraTreeNode a TreeNode: node keys are the TreeNode names, the active
// node is the TreeView's selected node, and a node's appearance image index sets its ImageIndex.
// Only the members the project uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    #region Enums

    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }
    public enum SortType { Default, None, Ascending, Descending }
    public enum NodeConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset }
    public enum AllowAutoDragExpand { Default, ExpandOnDragHover, ExpandOnDragHoverWhenExpansionIndicatorVisible, Select }
    public enum NodePosition { First, Last, Next, Previous }
    public enum UltraTreeAction { FirstNode, LastNode, NextNode, PrevNode, ExpandNode, CollapseNode }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

    #endregion

    #region Events

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public class BeforeSelectEventArgs : System.ComponentModel.CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class CancelableNodeEventArgs : System.ComponentModel.CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class BeforeCheckEventArgs : CancelableNodeEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node) : base(node) { }
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);

    #endregion

    #region Settings

    /// <summary>Per-tree or per-node settings; the node appearances drive the node's image and colours.</summary>
    public class Override
    {
        public Override()
        {
            NodeAppearance = new Appearance();
            ExpandedNodeAppearance = new Appearance();
            HotTrackingNodeAppearance = new Appearance();
        }

        public Appearance NodeAppearance { get; set; }
        public Appearance ExpandedNodeAppearance { get; set; }
        public Appearance HotTrackingNodeAppearance { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
        public DefaultableBoolean LabelEdit { get; set; }
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
        public AllowAutoDragExpand AllowAutoDragExpand { get; set; }
        public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
        public int ItemHeight { get; set; }
        public NodeStyle NodeStyle { get; set; }
        public SelectType SelectionType { get; set; }
        private SortType sort;

        /// <summary>The order of the nodes; a tree orders its nodes when its sort is set.</summary>
        public SortType Sort { get { return sort; } set { sort = value; SortChanged?.Invoke(this, EventArgs.Empty); } }
        internal event EventHandler SortChanged;
    }

    #endregion

    #region Collections

    /// <summary>The child nodes of a tree or node, typed as UltraTreeNode, over the TreeNodeCollection.</summary>
    public class TreeNodesCollection : IEnumerable
    {
        private readonly TreeNodeCollection nodes;

        internal TreeNodesCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        public int Count { get { return nodes.Count; } }
        public UltraTreeNode this[int index] { get { return (UltraTreeNode)nodes[index]; } }
        public UltraTreeNode this[string key] { get { return (UltraTreeNode)nodes[key]; } }

        public UltraTreeNode Add(UltraTreeNode node) { nodes.Add(node); return node; }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key, key)); }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public void AddRange(UltraTreeNode[] newNodes) { nodes.AddRange(newNodes); }
        public void Insert(int index, UltraTreeNode node) { nodes.Insert(index, node); }
        public void Remove(UltraTreeNode node) { nodes.Remove(node); }
        public void RemoveAt(int index) { nodes.RemoveAt(index); }
        public void Clear() { nodes.Clear(); }
        public bool Contains(UltraTreeNode node) { return nodes.Contains(node); }
        public bool Exists(string key) { return nodes.ContainsKey(key); }
        public int IndexOf(UltraTreeNode node) { return nodes.IndexOf(node); }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public class SelectedNodesCollection : IEnumerable
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();

        public int Count { get { return nodes.Count; } }
        public UltraTreeNode this[int index] { get { return nodes[index]; } }
        public void Add(UltraTreeNode node) { if (!nodes.Contains(node)) nodes.Add(node); }
        public void AddRange(UltraTreeNode[] newNodes) { foreach (UltraTreeNode node in newNodes) Add(node); }
        public void AddRange(UltraTreeNode[] newNodes, bool clearExistingSelection) { if (clearExistingSelection) Clear(); AddRange(newNodes); }
        public void Remove(UltraTreeNode node) { nodes.Remove(node); }
        public void Clear() { nodes.Clear(); }
        public bool Contains(UltraTreeNode node) { return nodes.Contains(node); }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    #endregion

    public class UltraTreeNode : TreeNode, Infragistics.Shared.SubObjectBase
    {
        private Override nodeOverride;
        private readonly List<object> leftImages = new List<object>();

        public UltraTreeNode() { }
        public UltraTreeNode(string key) : this(key, key) { }
        public UltraTreeNode(string key, string text) : base(text) { Name = key; }

        public string Key { get { return Name; } set { Name = value; } }
        public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }
        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
        public UltraTree Control { get { return TreeView as UltraTree; } }
        public bool HasNodes { get { return base.Nodes.Count > 0; } }
        public bool Visible { get; set; } = true;
        public List<object> LeftImages { get { return leftImages; } }
        /// <summary>The path of texts from the root; a node in no tree gives it from its parents.</summary>
        public new string FullPath { get { return TreeView != null ? base.FullPath : Parent == null ? Text : Parent.FullPath + "\\" + Text; } }

        public UltraTreeNode RootNode
        {
            get
            {
                UltraTreeNode node = this;
                while (node.Parent != null) node = node.Parent;
                return node;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(true); }
        }

        public bool Selected
        {
            get { return Control != null && Control.SelectedNodes.Contains(this); }
            set
            {
                UltraTree tree = Control;
                if (tree == null) return;
                if (value) tree.Select(this);
                else tree.SelectedNodes.Remove(this);
            }
        }

        public CheckState CheckedState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value != CheckState.Unchecked; }
        }

        /// <summary>The node's own settings; an image index set on its appearance becomes the node's ImageIndex.</summary>
        public Override Override
        {
            get
            {
                if (nodeOverride == null)
                {
                    nodeOverride = new Override();
                    nodeOverride.NodeAppearance.Changed += delegate { ApplyAppearance(nodeOverride.NodeAppearance); };
                }
                return nodeOverride;
            }
        }

        private void ApplyAppearance(Appearance appearance)
        {
            if (appearance.Image is int)
            {
                ImageIndex = (int)appearance.Image;
                SelectedImageIndex = ImageIndex;
            }
            if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
        }

        public void BringIntoView() { EnsureVisible(); }
        public void CollapseAll() { Collapse(false); }

        public UltraTreeNode GetSibling(NodePosition position)
        {
            switch (position)
            {
                case NodePosition.Next: return NextNode as UltraTreeNode;
                case NodePosition.Previous: return PrevNode as UltraTreeNode;
                case NodePosition.First: return (Parent != null ? Parent.FirstNode : TreeView?.Nodes.Count > 0 ? TreeView.Nodes[0] : null) as UltraTreeNode;
                default: return (Parent != null ? Parent.LastNode : TreeView?.Nodes.Count > 0 ? TreeView.Nodes[TreeView.Nodes.Count - 1] : null) as UltraTreeNode;
            }
        }
    }

    /// <summary>
    /// A TreeView of UltraTreeNodes. The active node is the TreeView's selected node; the selected
    /// nodes collection follows it, and the Infragistics select events are raised around it.
    /// </summary>
    public partial class UltraTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        private readonly SelectedNodesCollection selectedNodes = new SelectedNodesCollection();
        private readonly ArrayList clipboard = new ArrayList();

        private Override treeOverride;

        public UltraTree()
        {
            Override = new Override();
            HideSelection = false;
        }

        /// <summary>Raised when the mouse drags the selected nodes (the dragged node is selected first).</summary>
        public event EventHandler SelectionDragStart;

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (!(e.Item is UltraTreeNode)) return;
            Select((UltraTreeNode)e.Item);
            SelectionDragStart?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A right-click selects the node under the mouse before the context menu opens.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            UltraTreeNode node = e.Button == MouseButtons.Right ? GetNodeFromPoint(e.Location) : null;
            if (node != null) Select(node);
            base.OnMouseDown(e);
        }

        /// <summary>Ascending or descending sorts the nodes by their text (and those added later); None and Default leave them in their order.</summary>
        private void ApplySort()
        {
            SortType sort = treeOverride.Sort;
            TreeViewNodeSorter = sort == SortType.Ascending || sort == SortType.Descending ? new TextOrder(sort == SortType.Descending) : null;
            if (TreeViewNodeSorter != null) Sort();
        }

        private class TextOrder : IComparer
        {
            private readonly int sign;
            public TextOrder(bool descending) { sign = descending ? -1 : 1; }
            public int Compare(object x, object y) { return sign * string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text, StringComparison.CurrentCultureIgnoreCase); }
        }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event AfterNodeChangedEventHandler AfterLabelEdit;
        public new event BeforeCheckEventHandler BeforeCheck;
        public new event BeforeNodeChangedEventHandler BeforeLabelEdit;

        // The TreeView's own events are raised again with the node as an UltraTreeNode.
        protected override void OnAfterCheck(TreeViewEventArgs e) { base.OnAfterCheck(e); if (e.Node is UltraTreeNode) AfterCheck?.Invoke(this, new NodeEventArgs((UltraTreeNode)e.Node)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (e.Node is UltraTreeNode) AfterCollapse?.Invoke(this, new NodeEventArgs((UltraTreeNode)e.Node)); }
        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (e.Node is UltraTreeNode) AfterExpand?.Invoke(this, new NodeEventArgs((UltraTreeNode)e.Node)); }
        // The node holds its edited text when AfterLabelEdit is raised.
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (!(e.Node is UltraTreeNode)) return;
            if (e.Label != null && !e.CancelEdit) e.Node.Text = e.Label;
            AfterLabelEdit?.Invoke(this, new NodeEventArgs((UltraTreeNode)e.Node));
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (!(e.Node is UltraTreeNode)) return;
            BeforeCheckEventArgs args = new BeforeCheckEventArgs((UltraTreeNode)e.Node);
            BeforeCheck?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            if (!(e.Node is UltraTreeNode)) return;
            CancelableNodeEventArgs args = new CancelableNodeEventArgs((UltraTreeNode)e.Node);
            BeforeLabelEdit?.Invoke(this, args);
            e.CancelEdit = args.Cancel;
        }

        public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }
        public SelectedNodesCollection SelectedNodes { get { return selectedNodes; } }
        public Override Override
        {
            get { return treeOverride; }
            set { treeOverride = value; value.SortChanged += delegate { ApplySort(); }; }
        }
        public int AutoDragExpandDelay { get; set; }
        public int ImagePadding { get; set; }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get; set; }
        public NodeConnectorStyle NodeConnectorStyle { get; set; }
        public UIElement UIElement { get; } = new UIElement();

        public UltraTreeNode ActiveNode
        {
            get { return SelectedNode as UltraTreeNode; }
            set { SelectedNode = value; }
        }

        public UltraTreeNode GetNodeFromPoint(Point point) { return GetNodeAt(point) as UltraTreeNode; }
        public UltraTreeNode GetNodeFromPoint(int x, int y) { return GetNodeAt(x, y) as UltraTreeNode; }

        internal void Select(UltraTreeNode node)
        {
            if (selectedNodes.Count == 1 && selectedNodes[0] == node) return;
            SelectedNodesCollection newSelections = new SelectedNodesCollection();
            newSelections.Add(node);
            BeforeSelectEventArgs before = new BeforeSelectEventArgs(newSelections);
            BeforeSelect?.Invoke(this, before);
            if (before.Cancel) return;
            selectedNodes.Clear();
            selectedNodes.Add(node);
            if (SelectedNode != node) SelectedNode = node;
            AfterSelect?.Invoke(this, new SelectEventArgs(newSelections));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Node is UltraTreeNode) Select((UltraTreeNode)e.Node);
        }

        public void PerformAction(UltraTreeAction action, bool shift, bool ctrl) { PerformAction(action); }

        public void PerformAction(UltraTreeAction action)
        {
            if (action == UltraTreeAction.FirstNode && base.Nodes.Count > 0) ActiveNode = (UltraTreeNode)base.Nodes[0];
            else if (action == UltraTreeAction.LastNode && base.Nodes.Count > 0) ActiveNode = (UltraTreeNode)base.Nodes[base.Nodes.Count - 1];
            else if (action == UltraTreeAction.NextNode && SelectedNode != null) ActiveNode = (UltraTreeNode)SelectedNode.NextVisibleNode ?? ActiveNode;
            else if (action == UltraTreeAction.PrevNode && SelectedNode != null) ActiveNode = (UltraTreeNode)SelectedNode.PrevVisibleNode ?? ActiveNode;
            else if (action == UltraTreeAction.ExpandNode) SelectedNode?.Expand();
            else if (action == UltraTreeAction.CollapseNode) SelectedNode?.Collapse();
        }

        /// <summary>Keeps copies of the selected nodes (the tree's own clipboard).</summary>
        public void CopySelectedNodes()
        {
            clipboard.Clear();
            foreach (UltraTreeNode node in selectedNodes) clipboard.Add(node.Clone());
        }

        /// <summary>Keeps the selected nodes and takes them out of the tree; they stay the selected nodes until another is selected.</summary>
        public void CutSelectedNodes()
        {
            clipboard.Clear();
            foreach (UltraTreeNode node in selectedNodes) clipboard.Add(node);
            // No other node is selected as the cut ones leave the tree.
            SelectedNode = null;
            foreach (UltraTreeNode node in clipboard) node.Remove();
        }
    }

    /// <summary>The part of a node that selects it when clicked (built by no stand-in).</summary>
    public class NodeSelectableAreaUIElement : Infragistics.Win.UIElement
    {
        public NodeSelectableAreaUIElement(Infragistics.Win.UIElement parent) : base(parent) { }
    }
}
