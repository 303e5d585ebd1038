/*
 * Sets the Expanded flag on registry tree objects, recursively, to open or close the whole tree or
 * one branch. The levels run registry, targets, test containers and then their nested items, depth
 * first. Collapse and Expand on the registry change only that node, while the All variants walk
 * every child below it.
 */
using RALNOZA.QsprTestObjects.Registry;

namespace RALNOZA.QTMApplication
{
    public class RegistryTreeBrowser
    {
        /// <summary>
        /// Collapses all items in the testContainer.
        /// </summary>
        public static void CollapseAll(QTMTestContainer testContainer)
        {
            // Children are collapsed before the container itself, whereas the item overloads set
            // their own flag first; either order gives the same final flags.
            foreach (QTMTestContainerItem child in testContainer.UserInterfaceProperties.Items)
            { CollapseAll(child); }

            testContainer.Expanded = false;
        }

        /// <summary>
        /// Collapses all items in the testContainerItem
        /// </summary>
        public static void CollapseAll(QTMTestContainerItem testContainerItem)
        {
            testContainerItem.Expanded = false;

            foreach (QTMTestContainerItem child in testContainerItem.Items)
            { CollapseAll(child); }
        }

        public static void Collapse(QTMRegistry qtmRegistry)
        {
            qtmRegistry.Expanded = false;
        }

        public static void Expand(QTMRegistry qtmRegistry)
        {
            qtmRegistry.Expanded = true;
        }

        public static void ExpandAll(QTMRegistry qtmRegistry)
        {
            Expand(qtmRegistry);

            // Each overload calls the next level down, so one call on the registry reaches every
            // item under every target.
            foreach (QTMTarget target in qtmRegistry.Target)
            { ExpandAll(target); }
        }

        public static void ExpandAll(QTMTarget qtmTarget)
        {
            qtmTarget.Expanded = true;

            foreach (QTMTestContainer testContainer in qtmTarget.TestContainers)
            { ExpandAll(testContainer); }
        }

        public static void ExpandAll(QTMTestContainer testContainer)
        {
            foreach (QTMTestContainerItem child in testContainer.UserInterfaceProperties.Items)
            { ExpandAll(child); }

            testContainer.Expanded = true;
        }

        public static void ExpandAll(QTMTestContainerItem testContainerItem)
        {
            testContainerItem.Expanded = true;

            foreach (QTMTestContainerItem child in testContainerItem.Items)
            { ExpandAll(child); }
        }
    }
}
