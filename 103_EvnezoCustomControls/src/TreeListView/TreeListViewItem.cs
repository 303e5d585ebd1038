/*
 * A tree row container that works out its depth from its parent container and creates its children
 * as the same type, so depth keeps counting down the tree.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evnezo.CustomControls.TreeListView
{
    public class TreeListViewItem : TreeViewItem
    {
        /// <summary>
        /// -1 means the depth has not been worked out yet.
        /// </summary>
        private int _level = -1;

        public int Level
        {
            get
            {
                // Worked out once and then cached. A root item's owner is the tree, not a
                // TreeListViewItem, so it gets 0. A grandchild gets 0, then 1, then 2.
                if (_level == -1)
                {
                    var itemsControl = ItemsControl.ItemsControlFromItemContainer(this) as TreeListViewItem;
                    _level = (itemsControl != null) ? itemsControl.Level + 1 : 0;
                }
                return _level;
            }
        }

        static TreeListViewItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewItem),
                new FrameworkPropertyMetadata(typeof(TreeListViewItem)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }
}
