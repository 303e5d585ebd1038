using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RALNOZA.QRCT.UI.Mvvm;

namespace RALNOZA.QRCT.UI.Controls.Shared
{
    /// <summary>
    /// A custom list view for data <see cref="LoggingPanel"/> that automcatically scroll to
    /// the bottommost item when a new one is added. In addition, the column width will
    /// resize correctly to fit the cell content.
    /// </summary>
    public class AutoScrollingListView : ListView
    {
        /// <summary>
        /// These fields are filled in OnApplyTemplate; before the template applies, both stay null
        /// and the handler skips scrolling and resizing.
        /// </summary>
        private ScrollViewer _scrollViewer;
        private GridView _gridView;

        /// <summary>
        /// The handler moves from the old source to the new one, so a replaced collection no longer
        /// drives scrolling.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            if (oldValue is INotifyCollectionChanged)
                (oldValue as INotifyCollectionChanged).CollectionChanged -= ItemsCollectionChanged;
            if (newValue is INotifyCollectionChanged)
                (newValue as INotifyCollectionChanged).CollectionChanged += ItemsCollectionChanged;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _scrollViewer = ((DependencyObject)this).FindVisualChild<ScrollViewer>() as ScrollViewer;
            _gridView = View as GridView;
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_scrollViewer != null)
            {
                // This looks for a nested ScrollViewer inside the template's one. When there is
                // none, the null-propagated compare is never equal and the scroll still gets
                // queued.
                var scrollViewer = (_scrollViewer as DependencyObject).FindVisualChild<ScrollViewer>() as ScrollViewer;

                //scroll to bottom when a new item is added.
                //item is still being rendered when the event is occurred, so that the actual height of the view won't be
                //updated yet and so that the vertical offset can be at the bottom even scroll bar is not positioned at the bottom.
                //comparing to desired vertical offset after updating layout should address this issue.
                if (_scrollViewer.ScrollableHeight - scrollViewer?.ActualHeight != 0
                    && _scrollViewer.ScrollableHeight - scrollViewer?.ActualHeight != _scrollViewer.VerticalOffset)
                {
                    // Render priority lets the new item be measured first, so ScrollToBottom sees
                    // the grown height.
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        UpdateLayout();
                        _scrollViewer.ScrollToBottom();
                    }), DispatcherPriority.Render);
                }
            }

            if (_gridView != null)
            {
                foreach (var col in _gridView.Columns)
                {
                    // Setting a column to 0 and then NaN forces auto-size to re-measure; simply
                    // assigning NaN again would not recompute the width. Columns already at 0 are
                    // left hidden.
                    if (col.Width != 0)
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            col.Width = 0;
                            col.Width = double.NaN;
                        }), DispatcherPriority.Background);
                    }
                }
            }
        }
    }
}
