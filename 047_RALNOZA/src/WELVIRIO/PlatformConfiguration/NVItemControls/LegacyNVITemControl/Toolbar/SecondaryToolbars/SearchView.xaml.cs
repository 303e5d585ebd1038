/*
 * Search toolbar view that derives from QUserControl rather than UserControl. Its constructor only
 * loads the XAML, and the class holds no state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RALNOZA.QRCT.ImageLibrary.Icons;
using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.Legacy;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.LegacyNvItemControl.Toolbar.SecondaryToolbars
{
    /// <summary>
    /// Interaction logic for SearchView.xaml
    /// </summary>
    public partial class SearchView : QUserControl
    {
        public SearchView()
        {
            InitializeComponent();
        }
    }
}
