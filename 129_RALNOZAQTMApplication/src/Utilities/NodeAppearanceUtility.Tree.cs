using Infragistics.Win.UltraWinTree;

namespace RALNOZA.QTMApplication.Utilities
{
    /// <summary>The same colouring on the nodes of this version's UltraTree test tree.</summary>
    public static partial class NodeAppearanceUtility
    {
        public static void SetNodeColorRecursiveUp(UltraTreeNode node, System.Drawing.Color color)
        {
            node.Override.NodeAppearance.BackColor = color;
            if (node.Parent != null)
            {
                SetNodeColorRecursiveUp(node.Parent, color);
            }
        }

        public static void SetNodeColorRecursive(UltraTreeNode node, System.Drawing.Color color)
        {
            node.Override.NodeAppearance.BackColor = color;
            foreach (UltraTreeNode child in node.Nodes)
            {
                SetNodeColorRecursive(child, color);
            }
        }
    }
}
