/*
 * Window code-behind that creates its view model in the constructor and sets it as DataContext for
 * the window's bindings. The cancel button asks the window to close, while the closing handler
 * cancels any close and collapses the window instead.
 */
using System.Windows;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.PowerScalingHelper
{
    /// <summary>
    /// Interaction logic for PowerScalingHelper.xaml
    /// </summary>
    public partial class PowerScalingHelper : WPF.Controls.CustomControls.QWindow
    {
        public PowerScalingHelperViewModel _powerScalingHelperViewModel { get; set; }

        public PowerScalingHelper()
        {
            InitializeComponent();
            _powerScalingHelperViewModel = new PowerScalingHelperViewModel();
            this.DataContext = _powerScalingHelperViewModel;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps this window object and its view model alive, so showing it again
            // brings back its earlier values rather than a new view model.
            e.Cancel = true;
            this.Visibility = Visibility.Collapsed;
        }

    }
}
