using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl
{ 
    /// <summary>
    /// Interaction logic for PlatformConfigurationControlView.xaml.
    /// This is the control used for displaying platform configuration data in UI.
    /// </summary>
    public partial class PlatformConfigurationControlView : UserControl
    {     
        public PlatformConfigurationControlView()
        {
            InitializeComponent();
            // The Unloaded handler is attached here but its body is empty, so unloading the
            // control currently does nothing.
            Unloaded += PlatformConfigurationControlView_Unloaded;
        }

        private void PlatformConfigurationControlView_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
