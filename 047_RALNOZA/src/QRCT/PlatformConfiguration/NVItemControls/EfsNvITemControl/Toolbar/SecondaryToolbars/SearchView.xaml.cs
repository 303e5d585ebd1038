/*
 * Code-behind for a WPF user control whose only logic is loading the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.EfsNvItemControl.Toolbar.SecondaryToolbars
{
    /// <summary>
    /// Interaction logic for SEarchView.xaml
    /// </summary>
    public partial class SearchView : RALNOZA.WPF.Controls.CustomControls.QUserControl
    {
        public SearchView()
        {
            // Without this call, the markup content and named elements would not be created.
            InitializeComponent();
        }
    }
}
