/*
 * Writes a background color string onto a test node and then, by recursion, onto either all its
 * ancestors or its whole subtree.
 */
using RALNOZA.QsprTestObjects.Tests.Base;
using System.Windows.Media;

namespace RALNOZA.QTMApplication.Utilities
{
    public static partial class NodeAppearanceUtility
    {
        public static void SetNodeColorRecursiveUp(BaseTest node, Color color)
        {
            // Color.ToString gives the #AARRGGBB form, so opaque red is stored as "#FFFF0000".
            node.TestUserInterfaceProperties.BackColor = color.ToString();
            if (node.Parent != null)
            {
                SetNodeColorRecursiveUp(node.Parent, color);
            }
        }

        public static void SetNodeColorRecursive(BaseTest node, Color color)
        {
            node.TestUserInterfaceProperties.BackColor = color.ToString();
            // Only FolderTest nodes are descended into; any other node ends the recursion at that
            // node.
            if (node is FolderTest)
            {
                foreach (BaseTest child in (node as FolderTest).TestList)
                {
                    SetNodeColorRecursive(child, color);
                }
            }
        }
    }
}
