/*
 * DataGrid that takes its default style from its own type key and adds two behaviours wired when
 * the template is applied. With IsHorizontalGrid set, the mouse wheel scrolls sideways by one line
 * per event. Sorting gains a third state: a click on a column already sorted descending removes
 * its sort instead of letting the grid sort it ascending again. Shift widens that removal to every
 * sort description.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QDataGrid : DataGrid
    {
        #region Fields

        /// <summary>
        /// Defaults to false, which leaves vertical wheel scrolling to the ScrollViewer.
        /// </summary>
        public static readonly DependencyProperty IsHorizontalGridProperty =
           DependencyProperty.Register("IsHorizontalGrid", typeof(bool), typeof(QDataGrid), new FrameworkPropertyMetadata(false));

        #endregion Fields

        #region Constructors

        static QDataGrid()
        {
            // Override DefaultStyleProperty
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QDataGrid), new FrameworkPropertyMetadata(typeof(QDataGrid)));
        }

        #endregion


        #region Properties

        public bool IsHorizontalGrid
        {
            get
            {
                return (bool)GetValue(IsHorizontalGridProperty);
            }

            set
            {
                SetValue(IsHorizontalGridProperty, value);
            }
        }

        #endregion

        #region Override Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a ScrollViewer named DG_ScrollViewer; otherwise
            // scrollViewer is null and the next line throws NullReferenceException.
            ScrollViewer scrollViewer = GetTemplateChild("DG_ScrollViewer") as ScrollViewer;

            // The tunnelling preview event runs before the ScrollViewer handles the wheel itself.
            scrollViewer.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
            this.Sorting += QDataGrid_Sorting;
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (scrollViewer != null && IsHorizontalGrid)
            {
                // Positive Delta scrolls left; zero or negative Delta scrolls right. The step is
                // one line whatever the magnitude, so both 120 and 360 give one LineLeft.
                if (e.Delta > 0)
                {
                    scrollViewer.LineLeft();
                }
                else
                {
                    scrollViewer.LineRight();
                }

                // Marking the event handled stops the ScrollViewer from also scrolling vertically.
                e.Handled = true;
            }
        }

        private void ClearSortingFromDataSourceProperty(string propertyName)
        {
            // ToList copies the matches first, because removing items while enumerating the live
            // collection would throw.
            foreach (SortDescription sd in this.Items.SortDescriptions.Where(sd => sd.PropertyName == propertyName).ToList())
            {
                this.Items.SortDescriptions.Remove(sd);
            }
        }

        private void QDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            string propertyName = e.Column.SortMemberPath;

            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            // Only a column currently sorted descending is changed here; in every other case, the
            // grid's built-in sorting proceeds.
            if (e.Column.SortDirection != null)
            {
                if (e.Column.SortDirection == ListSortDirection.Descending)
                {
                    e.Column.SortDirection = null;
                    // Without Shift, only this column's descriptions are removed; with Shift,
                    // every sort description is cleared.
                    if ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                    {
                        ClearSortingFromDataSourceProperty(propertyName);
                    }
                    else
                    {
                        this.Items.SortDescriptions.Clear();
                    }

                    this.Items.Refresh();
                    // Handled stops the DataGrid from applying its own sort, which would set this
                    // column back to ascending.
                    e.Handled = true;

                }
            }
        }

        #endregion
    }
}
