using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Input;

using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI.Controls.Shared
{
    /// <summary>
    /// A QComboBox that attached the keyup event and auto-filters the dropdown list based upon the text in the box
    /// </summary>
    /// <seealso cref="RALNOZA.WPF.Controls.CustomControls.QComboBox" />
    public class ComboBoxWithSearchFilter : QComboBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxWithSearchFilter"/> class.
        /// </summary>
        public ComboBoxWithSearchFilter()
        {
            // Text search is case sensitive, but the KeyUp filter lowercases both sides, so the
            // filter is case insensitive.
            this.IsEditable = true;
            this.IsTextSearchEnabled = true;
            this.StaysOpenOnEdit = true;
            this.IsTextSearchCaseSensitive = true;

            this.KeyUp += new KeyEventHandler(ComboBoxWithSearchFilter_KeyUp);
        }

        /// <summary>
        /// Handles the KeyUp event of the ComboBoxWithSearchFilter control.
        /// When the key is up, it filters the list with the search text.
        /// This will be a case insensive filter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void ComboBoxWithSearchFilter_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key press replaces the filter on the shared default view, so other controls
            // bound to the same source see the filtered list too. A null ItemsSource gives a null
            // view and is skipped.
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(ItemsSource);
            
            if (collectionView != null)
            {
                collectionView.Filter = (o) =>
                {
                    // Empty text shows everything. A null item would throw when ToString is called
                    // on it.
                    if (string.IsNullOrEmpty(Text)) return true;
                    if (o.ToString().ToLower().Contains(Text.ToLower())) return true;
                    return false;
                };

                collectionView.Refresh();
            }
        }
    }

}
