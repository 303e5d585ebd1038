/*
 * A WPF TreeView that generates TreeListViewItem containers, offers a column collection, and adds
 * multi-selection through attached properties. Focus and mouse handlers on the tree find the
 * clicked item by walking up the visual tree, then choose single, Ctrl toggle, Shift range or
 * Ctrl+Shift additive range selection. Each item's IsItemSelected flag drives the selection, and
 * its change callback mirrors the item's Header into the tree's SelectedItems list when one is
 * set. A private StartItem value holds the anchor for ranges. Pressing an already-selected item
 * without Ctrl is deferred to mouse-up, so the press alone does not collapse an existing
 * multi-selection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evnezo.CustomControls.TreeListView
{
    public class TreeListView : TreeView
    {
        /// <summary>
        /// Created on first read of Columns.
        /// </summary>
        private GridViewColumnCollection _columns;
        /// <summary>
        /// Static, so shared by every TreeListView instance; holds the already-selected item
        /// pressed with the left button so mouse-up can finish the selection, and is cleared on
        /// each GotFocus.
        /// </summary>
        private static TreeListViewItem _selectTreeListViewItemOnMouseUp;

        /// <summary>
        /// While false (the default), SelectItems uses single selection whatever modifier keys are
        /// held.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectionEnabledProperty = DependencyProperty.RegisterAttached(
            "IsMultiSelectionEnabled", typeof(bool), typeof(TreeListView), new PropertyMetadata(false));

        /// <summary>
        /// Every actual change runs OnIsItemSelectedPropertyChanged, which keeps SelectedItems in
        /// step.
        /// </summary>
        public static readonly DependencyProperty IsItemSelectedProperty = DependencyProperty.RegisterAttached(
            "IsItemSelected", typeof(bool), typeof(TreeListView),
            new PropertyMetadata(false, OnIsItemSelectedPropertyChanged));

        /// <summary>
        /// Has no default list; until one is assigned, the change callback skips syncing.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.RegisterAttached("SelectedItems", typeof(IList), typeof(TreeListView));

        /// <summary>
        /// Anchor for Shift ranges; set by single selection and by Ctrl-selecting an item.
        /// </summary>
        private static readonly DependencyProperty StartItemProperty =
            DependencyProperty.RegisterAttached("StartItem", typeof(TreeListViewItem), typeof(TreeListView));

        static TreeListView()
        {
            // Makes the control look up a default style keyed by its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView),
                new FrameworkPropertyMetadata(typeof(TreeListView)));
        }

        public TreeListView()
        {
            GotFocus += OnTreeListViewItemGotFocus;
            // Preview events reach the tree before the clicked item handles them, so the tree sees
            // every press and release over its items.
            PreviewMouseLeftButtonDown += OnTreeListViewItemPreviewMouseDown;
            PreviewMouseLeftButtonUp += OnTreeListViewItemPreviewMouseUp;
        }

        public GridViewColumnCollection Columns
        {
            get { return _columns ?? (_columns = new GridViewColumnCollection()); }
        }

        /// <summary>
        /// Every root data item gets a TreeListViewItem, so Level and the selection handling apply
        /// to it.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }

        public static bool GetIsMultiSelectionEnabled(TreeView element)
        {
            return (bool) element.GetValue(IsMultiSelectionEnabledProperty);
        }

        public static void SetIsMultiSelectionEnabled(TreeView element, bool value)
        {
            // A null element is ignored here, while the getters have no such guard.
            element?.SetValue(IsMultiSelectionEnabledProperty, value);
        }

        public static bool GetIsItemSelected(TreeListViewItem element)
        {
            return (bool) element.GetValue(IsItemSelectedProperty);
        }

        public static void SetIsItemSelected(TreeListViewItem element, bool value)
        {
            element?.SetValue(IsItemSelectedProperty, value);
        }

        /// <summary>
        /// The tree is found by walking visual parents, so an item not yet in the visual tree is
        /// not synced. The callback fires only when the value changes, so setting true twice adds
        /// the Header once.
        /// </summary>
        private static void OnIsItemSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var treeListViewItem = d as TreeListViewItem;
            var treeView = FindTreeView(treeListViewItem);
            if (treeListViewItem != null && treeView != null)
            {
                var selectedItems = GetSelectedItems(treeView);
                if (selectedItems != null)
                {
                    if (GetIsItemSelected(treeListViewItem))
                    {
                        selectedItems.Add(treeListViewItem.Header);
                    }
                    else
                    {
                        selectedItems.Remove(treeListViewItem.Header);
                    }
                }
            }
        }

        public static IList GetSelectedItems(TreeView element)
        {
            return (IList) element.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(TreeView element, IList value)
        {
            element?.SetValue(SelectedItemsProperty, value);
        }

        private static TreeListViewItem GetStartItem(TreeView element)
        {
            return (TreeListViewItem) element.GetValue(StartItemProperty);
        }

        private static void SetStartItem(TreeView element, TreeListViewItem value)
        {
            element?.SetValue(StartItemProperty, value);
        }

        private static void OnTreeListViewItemGotFocus(object sender, RoutedEventArgs e)
        {
            _selectTreeListViewItemOnMouseUp = null;
            // Focus landing on the tree itself, not on an item, selects nothing.
            if (e.OriginalSource is TreeView)
            {
                return;
            }

            var treeListViewItem = FindTreeListViewItem(e.OriginalSource as DependencyObject);
            // A press on an item that is already selected, without exactly Ctrl (so Ctrl+Shift
            // also counts), is remembered and completed on mouse-up instead of changing the
            // selection now.
            if (treeListViewItem != null && Mouse.LeftButton == MouseButtonState.Pressed &&
                GetIsItemSelected(treeListViewItem) && Keyboard.Modifiers != ModifierKeys.Control)
            {
                _selectTreeListViewItemOnMouseUp = treeListViewItem;
                return;
            }

            // Keyboard focus moves also end here; with no item found, SelectItems does nothing.
            SelectItems(treeListViewItem, sender as TreeView);
        }

        private static void SelectItems(TreeListViewItem treeListViewItem, TreeView treeView)
        {
            if (treeListViewItem != null && treeView != null)
            {
                if (GetIsMultiSelectionEnabled(treeView))
                {
                    // The Ctrl+Shift test uses a mask and runs first; the later tests need an
                    // exact match, so for example Ctrl+Alt equals neither Control nor Shift and
                    // falls through to single selection.
                    if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) ==
                        (ModifierKeys.Control | ModifierKeys.Shift))
                    {
                        SelectMultipleItemsContinuously(treeView, treeListViewItem, shiftControl: true);
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        SelectMultipleItemsRandomly(treeView, treeListViewItem);
                    }
                    else if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        SelectMultipleItemsContinuously(treeView, treeListViewItem);
                    }
                    else
                    {
                        SelectSingleItem(treeView, treeListViewItem);
                    }
                }
                else
                {
                    SelectSingleItem(treeView, treeListViewItem);
                }
            }
        }

        /// <summary>
        /// Clicking an item that already has focus raises no GotFocus, so the press runs the focus
        /// logic itself.
        /// </summary>
        private static void OnTreeListViewItemPreviewMouseDown(object sender, MouseEventArgs e)
        {
            var treeListViewItem = FindTreeListViewItem(e.OriginalSource as DependencyObject);
            if (treeListViewItem != null && treeListViewItem.IsFocused)
            {
                OnTreeListViewItemGotFocus(sender, e);
            }
        }

        private static void OnTreeListViewItemPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            var treeListViewItem = FindTreeListViewItem(e.OriginalSource as DependencyObject);
            // Completes a deferred selection only when the release is over the same item; if
            // nothing is pending and the release is not over an item, both sides are null and
            // SelectItems does nothing.
            if (treeListViewItem == _selectTreeListViewItemOnMouseUp)
            {
                SelectItems(treeListViewItem, sender as TreeView);
            }
        }

        private static TreeListViewItem FindTreeListViewItem(DependencyObject dependencyObject)
        {
            // Stops at non-visual objects, including the null returned above the visual root.
            if (!(dependencyObject is Visual) && !(dependencyObject is Visual3D))
            {
                return null;
            }

            var treeListViewItem = dependencyObject as TreeListViewItem;
            if (treeListViewItem != null)
            {
                return treeListViewItem;
            }

            return FindTreeListViewItem(VisualTreeHelper.GetParent(dependencyObject));
        }

        /// <summary>
        /// Clears every generated container, selects the given item and makes it the range anchor.
        /// </summary>
        private static void SelectSingleItem(TreeView treeView, TreeListViewItem treeListViewItem)
        {
            DeSelectAllItems(treeView);
            SetIsItemSelected(treeListViewItem, true);
            SetStartItem(treeView, treeListViewItem);
        }

        /// <summary>
        /// With a tree it walks the root containers, otherwise the given item's children, recursing
        /// depth first. ContainerFromIndex returns null for items that have no generated container,
        /// and those are skipped.
        /// </summary>
        private static void DeSelectAllItems(TreeView treeView, TreeListViewItem treeListViewItem = null)
        {
            if (treeView != null)
            {
                for (var i = 0; i < treeView.Items.Count; i++)
                {
                    var childTreeListViewItem = treeView.ItemContainerGenerator.ContainerFromIndex(i) as TreeListViewItem;
                    if (childTreeListViewItem != null)
                    {
                        SetIsItemSelected(childTreeListViewItem, false);
                        DeSelectAllItems(null, childTreeListViewItem);
                    }
                }
            }
            else
            {
                for (var i = 0; i < treeListViewItem.Items.Count; i++)
                {
                    var childTreeListViewItem = treeListViewItem.ItemContainerGenerator.ContainerFromIndex(i) as TreeListViewItem;
                    if (childTreeListViewItem != null)
                    {
                        SetIsItemSelected(childTreeListViewItem, false);
                        DeSelectAllItems(null, childTreeListViewItem);
                    }
                }
            }
        }

        /// <summary>
        /// Walks visual parents until a TreeView (a TreeListView qualifies) or the top is reached.
        /// </summary>
        private static TreeView FindTreeView(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                return null;
            }

            return dependencyObject as TreeView ?? FindTreeView(VisualTreeHelper.GetParent(dependencyObject));
        }

        /// <summary>
        /// Ctrl-click toggles the item. A newly selected item becomes the anchor, and deselecting
        /// leaves the anchor as it was.
        /// </summary>
        private static void SelectMultipleItemsRandomly(TreeView treeView, TreeListViewItem treeListViewItem)
        {
            SetIsItemSelected(treeListViewItem, !GetIsItemSelected(treeListViewItem));

            if (GetStartItem(treeView) == null || Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (GetIsItemSelected(treeListViewItem))
                {
                    // set start item
                    SetStartItem(treeView, treeListViewItem);
                }
            }
            else if (GetSelectedItems(treeView).Count == 0)
            {
                // no selected items - no start item
                SetStartItem(treeView, null);
            }
        }

        /// <summary>
        /// Without an anchor nothing happens. The selection flag flips at both the anchor and the
        /// clicked item, so everything between them in display order is selected whichever comes
        /// first. Example with order A,B,C,D,E, anchor B, click D: A off, B on, C on, D on, E off.
        /// With shiftControl, items outside the range keep their state, which adds the range to the
        /// current selection. The anchor is not moved, so later Shift-clicks measure from the same
        /// item.
        /// </summary>
        private static void SelectMultipleItemsContinuously(TreeView treeView, TreeListViewItem treeListViewItem, bool shiftControl = false)
        {
            var startItem = GetStartItem(treeView);
            if (startItem != null)
            {
                // Shift-clicking the anchor itself reduces the selection to that item alone.
                if (startItem == treeListViewItem)
                {
                    // start item only
                    SelectSingleItem(treeView, treeListViewItem);
                }
                else
                {
                    var allItems = new List<TreeListViewItem>();
                    GetAllItems(treeView, null, allItems);

                    var startSelection = false;
                    foreach (var item in allItems)
                    {
                        if (item == treeListViewItem || item == startItem)
                        {
                            startSelection = !startSelection;
                            SetIsItemSelected(item, true);
                        }
                        else
                        {
                            if (startSelection)
                            {
                                SetIsItemSelected(item, true);
                            }
                            else
                            {
                                // deselect all items, if not shiftControl
                                if (!shiftControl)
                                {
                                    SetIsItemSelected(item, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects generated containers in pre-order, with each parent before its children, which
        /// matches top-to-bottom order for expanded nodes. Items without a container are skipped.
        /// </summary>
        private static void GetAllItems(TreeView treeView, TreeListViewItem treeListViewItem, ICollection<TreeListViewItem> allItems)
        {
            if (treeView != null)
            {
                for (var i = 0; i < treeView.Items.Count; i++)
                {
                    var childTreeListViewItem = treeView.ItemContainerGenerator.ContainerFromIndex(i) as TreeListViewItem;
                    if (childTreeListViewItem != null)
                    {
                        allItems.Add(childTreeListViewItem);
                        GetAllItems(null, childTreeListViewItem, allItems);
                    }
                }
            }
            else
            {
                for (var i = 0; i < treeListViewItem.Items.Count; i++)
                {
                    var childTreeListViewItem = treeListViewItem.ItemContainerGenerator.ContainerFromIndex(i) as TreeListViewItem;
                    if (childTreeListViewItem != null)
                    {
                        allItems.Add(childTreeListViewItem);
                        GetAllItems(null, childTreeListViewItem, allItems);
                    }
                }
            }
        }
    }
}
