/*
 * Loads the tree view's XAML through InitializeComponent and adds no state or behavior of its own.
 * Everything the view displays therefore comes from its markup and bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl
{
    /// <summary>
    /// Interaction logic for LegacyNvItemTreeView.xaml
    /// </summary>
    public partial class LegacyNvItemTreeView : UserControl
    {
        public LegacyNvItemTreeView()
        {
            InitializeComponent();
        }
    }
}
