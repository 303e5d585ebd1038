/*
 * Walks up from a Button inside a TreeViewItem's header template to the items controls that hold
 * it, and searches a TreeViewItem's data items for the entry that refers to a given schema object.
 * The navigation helpers depend on the Button's TemplatedParent being a ContentPresenter whose
 * TemplatedParent is the TreeViewItem; any other arrangement makes a cast throw
 * InvalidCastException. Each search returns the first matching data item, not its container, or
 * null when nothing matches.
 */
using QSEQ_TestRecord_Schema;
using System.Linq;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.Utils
{
    public class WindowUtils
    {
        public static ItemsControl GetButtonItemsControl(Button button)
        {
            // Equivalent to GetButtonParent followed by an owner lookup: the result is the
            // TreeView or TreeViewItem whose items include the button's row.
            return GetItemsControl((ContentPresenter)button.TemplatedParent);
        }

        /// <summary>
        /// Get the items control that holds the button's parent tree view item
        /// </summary>
        public static ItemsControl GetParentButtonItemsControl(Button button)
        {
            // Climbs two levels, and the owner of the button's TreeViewItem is cast to
            // TreeViewItem, so a button in a top-level item, whose owner is the TreeView itself,
            // makes this throw InvalidCastException.
            return ItemsControl.ItemsControlFromItemContainer(
                   (TreeViewItem)ItemsControl.ItemsControlFromItemContainer(
                   (TreeViewItem)((ContentPresenter)button.TemplatedParent).TemplatedParent));
        }
        /// <summary>
        /// Get the parent button's flat tree view item
        /// </summary>
        public static TreeViewItem GetButtonParent(Button button)
        {
            return (TreeViewItem)((ContentPresenter)button.TemplatedParent).TemplatedParent;
        }

        /// <summary>
        /// Get the items control
        /// </summary>
        private static ItemsControl GetItemsControl(ContentPresenter contentPresenter)
        {
            return ItemsControl.ItemsControlFromItemContainer((TreeViewItem)contentPresenter.TemplatedParent);
        }

        /// <summary>
        /// Search the abstract loop
        /// </summary>
        public static object SearchAbstractLoop(TreeViewItem sectionTreeViewItem, SectionsSectionAbstractLoop abstractLoop)
        {
            // Every data item under this node must be a SectionTreeViewModel, since any other type
            // makes the as cast yield null and the ObjectItem access throw; items with a null
            // ObjectItem are skipped.
            return sectionTreeViewItem.ItemContainerGenerator.Items.Where(segmentSectionTreeViewModel => (segmentSectionTreeViewModel as QSEQCtrl.Models.SectionTreeViewModel).ObjectItem != null && (segmentSectionTreeViewModel as QSEQCtrl.Models.SectionTreeViewModel).ObjectItem.Equals(abstractLoop)).FirstOrDefault();
        }

        /// <summary>
        /// Search the abstract loop child
        /// </summary>
        public static object SearchAbstractLoopChild(TreeViewItem abstractLoopTreeViewItem, SectionsSection section)
        {
            // Items here are tuples of a string, a list and an object; the match is the first
            // tuple whose list contains section, as List.Contains judges equality.
            return abstractLoopTreeViewItem.ItemContainerGenerator.Items.Where
                                   (tupleItem => (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item2 != null && (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item2.Contains(section)).FirstOrDefault();
        }

        /// <summary>
        /// Search the hand over abstract section
        /// </summary>
        public static object SearchHandoverAbstractSection(TreeViewItem abstractLoopTreeViewItem, SectionsSectionAbstractLoopHandoverAbstractSection handover)
        {
            // Only tuples with a non-null list take part; among them the first whose third element
            // equals handover is returned.
            return abstractLoopTreeViewItem.ItemContainerGenerator.Items.Where
                                   (tupleItem => (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item2 != null && (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item3.Equals(handover)).FirstOrDefault();
        }

        /// <summary>
        /// Search the measure abstract section
        /// </summary>
        public static object SearchMeasureAbstractSection(TreeViewItem abstractLoopTreeViewItem, SectionsSectionAbstractLoopMeasureAbstractSection measure)
        {
            return abstractLoopTreeViewItem.ItemContainerGenerator.Items.Where
                                   (tupleItem => (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item2 != null && (tupleItem as System.Tuple<string, System.Collections.Generic.List<object>, object>).Item3.Equals(measure)).FirstOrDefault();

        }

        /// <summary>
        /// Search the attribute tree view item list
        /// </summary>
        public static object SearchAttributeTreeViewItemList(TreeViewItem algorithmTreeViewItem, QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute[] attribute)
        {
            // SequenceEqual matches only when Items holds the same attributes in the same order
            // and count as the array, so Items [a, b] matches [a, b] but not [b, a] or [a].
            return algorithmTreeViewItem.ItemContainerGenerator.Items.Where(algorithmTreeViewModelItem => (algorithmTreeViewModelItem as QSEQCtrl.Models.AlgorithmTreeViewModel).Items != null && (algorithmTreeViewModelItem as QSEQCtrl.Models.AlgorithmTreeViewModel).Items.SequenceEqual(attribute)).FirstOrDefault();
        }
    }
}
