using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RALNOZA.WELVIRIO.ModuleLib;
using RALNOZA.WELVIRIO.ModuleLib.Constants;
using RALNOZA.WELVIRIO.ModuleLib.Helper;
using RALNOZA.WELVIRIO.PlatformConfiguration.NVItemControls.VisibleNVItemControl;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Catalog;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.ComplexType.ExecuteMethodOutput;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.ComplexType.InputArgs;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.DOSScript;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.LegacyElements;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.Register;
using RALNOZA.WELVIRIO.PlatformConfiguration.PlatformConfigurationDomain.Nodes.Remark;
using WPF.Common.Utilities;

namespace RALNOZA.WELVIRIO.PlatformConfiguration.NVItemControls.LegacyNvItemControl
{
    /// <summary>
    /// Interaction logic for LegacyNvItemTreeView.xaml
    /// </summary>
    public partial class LegacyNvItemTreeView : UserControl
    {
        /// <summary>
        /// The markup declares no content, so this control shows nothing by itself; the item tab
        /// places the tree view model in its own content host instead.
        /// </summary>
        public LegacyNvItemTreeView()
        {
            InitializeComponent();
        }
    }
}
