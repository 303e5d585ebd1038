/*
 * Ties the filter view model to the platform configuration message bus while the view is loaded.
 * The DataContext, taken as a RowFilterVM, is subscribed on Loaded and unsubscribed on Unloaded,
 * so it gets OnSelectedTypeIDChanged messages only while the view is shown.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationMessages;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.TreeNVItemControl.GridView.SecondaryToolBars.Filter
{
    /// <summary>
    /// Interaction logic for RowFilterView.xaml
    /// </summary>
    public partial class RowFilterView : QUserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RowFilterView()
        {
            InitializeComponent();

            // Each Loaded subscription is matched by an unsubscription when the control is
            // unloaded.
            this.Loaded += RowFilterView_Loaded;
            this.Unloaded += RowFilterView_Unloaded;
        }

        private void RowFilterView_Unloaded(object sender, RoutedEventArgs e)
        {
            RowFilterVM dc = this.DataContext as RowFilterVM;

            /// Unsubscribe the messages
            ///
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.UnsubscribeMessages(dc);
        }

        private void RowFilterView_Loaded(object sender, RoutedEventArgs e)
        {
            RowFilterVM dc = this.DataContext as RowFilterVM;

            /// Subscribe the messages
            ///
            PlatformConfigurationMessageBusFactory.PlatformConfigurationMessageBus.SubscribeMessages(dc);
        }
    }
}
