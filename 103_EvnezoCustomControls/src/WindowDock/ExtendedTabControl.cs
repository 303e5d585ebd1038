/*
 * A tab control that keeps a second, name-sorted list of its TabPages for a documents combo box.
 * When the template is applied, the list is built from ItemsSource and then kept in step by
 * listening to ItemsSource change notifications. Picking an entry in the combo box selects the
 * matching tab and stamps its LastLoadedTime.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Evnezo.CustomControls.WindowDock
{
    public class ExtendedTabControl : TabControl
    {
        public static readonly DependencyProperty DockedTabsProperty = DependencyProperty.Register("DockedTabs", typeof(ObservableCollection<DockedTabItem>), typeof(ExtendedTabControl));
        private FrameworkElement _tabControlHeader;

        public ObservableCollection<DockedTabItem> DockedTabs
        {
            get => (ObservableCollection<DockedTabItem>)GetValue(DockedTabsProperty);
            set => SetValue(DockedTabsProperty, value);
        }
        /// <summary>
        /// Lazily fetches the template's "TabScrollViewer" part and caches it; before the template
        /// is applied this returns null and nothing is cached, so a later call tries again.
        /// </summary>
        public FrameworkElement TabControlHeader
        {
            get
            {
                if (_tabControlHeader == null)
                {
                    _tabControlHeader = GetTemplateChild("TabScrollViewer") as FrameworkElement;
                }

                return _tabControlHeader;
            }
        }

        static ExtendedTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedTabControl), new FrameworkPropertyMetadata(typeof(ExtendedTabControl)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // ItemsSource must be non-null and raise collection changes by now, or this line or
            // the cast below throws; entries start sorted by header text.
            DockedTabs = new ObservableCollection<DockedTabItem>(ItemsSource.OfType<TabPage>().Select(a => new DockedTabItem(a.Header.ToString(), a)).OrderBy(a => a.DisplayMember));
            ((System.Collections.Specialized.INotifyCollectionChanged)ItemsSource).CollectionChanged += TabControlEx_CollectionChanged;
            if (GetTemplateChild("PART_DocumentsComboBox") is ComboBox comboBox)
            {
                // Sorting the combo box view keeps later additions, which are appended unsorted to
                // DockedTabs, in name order on screen.
                comboBox.Items.SortDescriptions.Add(new SortDescription("DisplayMember", ListSortDirection.Ascending));
                comboBox.SelectionChanged += DocumentsComboBox_SelectionChanged;
            }
        }

        internal void ScrollToSelected()
        {
            (TabControlHeader as ScrollViewer)?.ScrollToRightEnd();
        }

        /// <summary>
        /// Reset clears the list first; added pages are appended using their converted header
        /// label, and removed pages are matched by reference.
        /// </summary>
        private void TabControlEx_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                DockedTabs.Clear();
            }

            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems.OfType<TabPage>())
                {
                    DockedTabs.Add(new DockedTabItem(newItem.HeaderSource.HeaderLabel, newItem));
                }
            }

            if (e.OldItems != null)
            {
                foreach (var tab in e.OldItems.OfType<TabPage>())
                {
                    var item = DockedTabs.FirstOrDefault(a => a.Reference == tab);
                    DockedTabs.Remove(item);
                }
            }
        }

        private void DocumentsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectTab(e.AddedItems.OfType<DockedTabItem>().Select(a => a.Reference).FirstOrDefault());
        }

        /// <summary>
        /// Matches by reference against Items; a null page or one not in Items leaves the selection
        /// unchanged.
        /// </summary>
        internal void SelectTab(TabPage tabHeader)
        {
            if (tabHeader != null)
            {
                foreach (var tab in Items)
                {
                    if (tabHeader == tab)
                    {
                        SelectedItem = tab;
                        tabHeader.LastLoadedTime = System.DateTime.Now;
                    }
                }
            }
        }
    }
}
