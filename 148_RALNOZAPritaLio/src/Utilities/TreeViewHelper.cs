using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RALNOZA.PritaLio.Utilities
{
    public static class TreeViewHelper
    {
        // Helper method that iterates through all of the containers
        // in a TreeView and sets the specified property.
        public static void ChangeState(TreeView treeView, bool state)
        {
            // Expands or collapses every generated container, going down through all levels.
            ExpandSubContainers(treeView, state);
        }

        // Use a depth-first traversal of the TreeView
        static void ExpandSubContainers(ItemsControl parentContainer, bool state)
        {
            foreach(object item in parentContainer.Items)
            {
                // This returns null if the currentContainer
                // is virtualized and therefore not in view.
                TreeViewItem currentContainer = 
                    parentContainer.ItemContainerGenerator.
                    ContainerFromItem(item) as TreeViewItem;

                // Items that are virtualized (null container) or have no children are skipped, so
                // their subtrees are left unchanged.
                if ((currentContainer != null) && (currentContainer.Items.Count > 0))
                {
                    currentContainer.IsExpanded = state;

                    // Child containers may not exist yet right after expanding, so recursion waits
                    // until the generator reports they are ready.
                    if (currentContainer.ItemContainerGenerator.Status !=
                        GeneratorStatus.ContainersGenerated)
                    {
                        // Expand container when it is generated.
                        EventHandler eh = null;
                        // The handler detaches itself once it has run, so each container is
                        // handled only once.
                        eh = (e, i) =>
                            {
                                if (currentContainer.ItemContainerGenerator.Status ==
                                    GeneratorStatus.ContainersGenerated)
                                {
                                    ExpandSubContainers(currentContainer, state);
                                    currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                                }
                            };

                        currentContainer.ItemContainerGenerator.StatusChanged += eh;
                    }
                    else
                    {
                        // Trigger the recursion immediately.
                        ExpandSubContainers(currentContainer, state);
                    }
                }
            }
        }

        /// <summary>
        /// Extension method; the result of the search is discarded, so a caller cannot tell whether
        /// the item was found.
        /// </summary>
        public static void SelectItem(this TreeView treeView, Object item)
        {
            ExpandAndSelectItem(treeView, item);
        }

        //This code snippet created to select a particular item in TreeView.
        //For this purpose we have to traverse through the tree items and should select the specified tree item.
        static bool ExpandAndSelectItem(ItemsControl parentContainer, Object itemToSelect)
        {
            //Searching for item among children
            foreach (Object item in parentContainer.Items)
            {
                TreeViewItem currentContainer =
                    parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

                // Reference equality is used, so the exact instance must be passed in.
                if (item == itemToSelect && currentContainer != null)
                {
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();

                    return true;
                }
            }

            foreach (Object item in parentContainer.Items)
            {
                TreeViewItem currentContainer = 
                    parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

                if ((currentContainer != null) && (currentContainer.Items.Count > 0))
                {
                    //Storing the current state
                    bool state = currentContainer.IsExpanded;
                    currentContainer.IsExpanded = true;

                    // If the children are not generated yet, the search continues later from the
                    // handler and this call goes on as if nothing was found, so the result can be
                    // false even when the item is later selected.
                    if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        // Searching for item when it is generated.
                        EventHandler eh = null;
                        eh = (e, i) =>
                        {
                            if (currentContainer.ItemContainerGenerator.Status ==
                                GeneratorStatus.ContainersGenerated)
                            {

                                // In the delayed path a branch is collapsed, not put back to its
                                // earlier state.
                                if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                                {
                                    //Restoring the previous state
                                    currentContainer.IsExpanded = false;
                                }

                                currentContainer.ItemContainerGenerator.StatusChanged -= eh;
                            }
                        };

                        currentContainer.ItemContainerGenerator.StatusChanged += eh;
                    }
                    else //Searching immediately 
                    if (!ExpandAndSelectItem(currentContainer, itemToSelect))
                    {
                        //Restoring the previous state 
                        currentContainer.IsExpanded = state;
                    }
                    else
                    {
                        // Stops at the first branch that contains the item, so later siblings stay
                        // as they are.
                        return true; 
                    }
                    
                }
            }

            return false;
        }

    }
}
