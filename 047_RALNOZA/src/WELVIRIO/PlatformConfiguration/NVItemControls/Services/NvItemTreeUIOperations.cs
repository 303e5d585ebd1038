/*
 * Walks the node view models of an NV item tree to select a member, filter by a set of members,
 * and expand or collapse all or part of the tree. Every walk is iterative: an explicit stack is
 * seeded with the root nodes or one start node and children are pushed as each node is popped, so
 * visiting order does not matter. Each operation first calls UI.SetBusy, then sets IsExpanded,
 * IsSelected or IsVisible flags directly on the nodes held by the tree passed in at construction.
 */
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.PlatformConfiguration.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.Services
{
    public class NvItemTreeUIOperations
    {
        private INvItemTreeVM _tree;

        public NvItemTreeUIOperations(INvItemTreeVM tree)
        {
            _tree = tree;
        }

        /// <summary>
        /// Locates the node for a member by following the member's Parent chain and then descending
        /// the view-model tree from the matching root node.
        /// </summary>
        public void SelectNode(NVItemMember member)
        {
            Stack<NVItemMember> memberStack = new Stack<NVItemMember>();
            // The member is pushed first and its topmost ancestor last, so pops come out root
            // first; for a member C under B under A, pops give A, then B, then C.
            for (NVItemMember current = member; current != null; current = current.Parent)
            {
                memberStack.Push(current);
            }

            NVItemMember rootMember = memberStack.Pop();
            INvItemTreeNodeVM node = _tree.Root.FirstOrDefault(_root => _root.Member == rootMember);

            UI.SetBusy();
            // Each ancestor on the way down is expanded and marked selected before moving to the
            // child whose Member matches the next popped entry.
            while (memberStack.Count != 0)
            {
                node.IsExpanded = true;
                node.IsSelected = true;

                NVItemMember childMember = memberStack.Pop();
                node = node.Children.FirstOrDefault(_childVM => _childVM.Member == childMember);
            }
            // The last node reached is the requested member's node, which is selected whether or
            // not it has children.
            node.IsSelected = true;
        }

        /// <summary>
        /// Shows only nodes whose Member is in the given set, together with their ancestors.
        /// </summary>
        public void ApplyFilter(IEnumerable<NVItemMember> members)
        {
            List<NVItemMember> handlers = new List<NVItemMember>(members);
            List<INvItemTreeNodeVM> nodesToKeep = new List<INvItemTreeNodeVM>();
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>(_tree.Root);

            UI.SetBusy();
            // Every visited node is expanded and hidden. A matching node is recorded and its
            // children are not pushed, so its descendants keep whatever visibility they already
            // had.
            while (treeWalker.Count != 0)   // hide all nodes
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsExpanded = true;
                current.IsVisible = false;

                if (handlers.Contains(current.Member))
                {
                    nodesToKeep.Add(current);
                }
                else
                {
                    foreach (INvItemTreeNodeVM child in current.Children)
                    {
                        treeWalker.Push(child);
                    }
                }
            }

            UI.SetBusy();
            foreach (INvItemTreeNodeVM node in nodesToKeep)
            {
                INvItemTreeNodeVM current = node;
                // A matching node is collapsed, and then it and each node up its Parent chain is
                // made visible, so a match three levels deep shows its two ancestors as well.
                current.IsExpanded = false;
                while (current != null)
                {
                    current.IsVisible = true;
                    current = current.Parent;
                }
            }
        }

        /// <summary>
        /// Makes every node visible again without changing any expansion state.
        /// </summary>
        public void ClearFilter()
        {
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>(_tree.Root);

            UI.SetBusy();
            while (treeWalker.Count != 0)
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsVisible = true;
                foreach (INvItemTreeNodeVM child in current.Children)
                {
                    treeWalker.Push(child);
                }
            }
        }

        public void ExpandTree()
        {
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>(_tree.Root);

            UI.SetBusy();
            while (treeWalker.Count != 0)
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsExpanded = true;
                foreach (INvItemTreeNodeVM child in current.Children)
                {
                    treeWalker.Push(child);
                }
            }
        }

        public void CollapseTree()
        {
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>(_tree.Root);

            UI.SetBusy();
            while (treeWalker.Count != 0)
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsExpanded = false;
                foreach (INvItemTreeNodeVM child in current.Children)
                {
                    treeWalker.Push(child);
                }
            }
        }

        /// <summary>
        /// Applies to the given node and every node below it, while ExpandTree covers all root
        /// subtrees.
        /// </summary>
        public void ExpandNode(INvItemTreeNodeVM node)
        {
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>();

            treeWalker.Push(node);
            UI.SetBusy();
            while (treeWalker.Count != 0)
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsExpanded = true;
                foreach (INvItemTreeNodeVM child in current.Children)
                {
                    treeWalker.Push(child);
                }
            }
        }

        public void CollapseNode(INvItemTreeNodeVM node)
        {
            Stack<INvItemTreeNodeVM> treeWalker = new Stack<INvItemTreeNodeVM>();

            treeWalker.Push(node);
            UI.SetBusy();
            while (treeWalker.Count != 0)
            {
                INvItemTreeNodeVM current = treeWalker.Pop();
                current.IsExpanded = false;
                foreach (INvItemTreeNodeVM child in current.Children)
                {
                    treeWalker.Push(child);
                }
            }
        }
    }
}
